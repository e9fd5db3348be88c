# Stand-in for the integration web server that serves the agent pages (a server this project does not
# include): serves a placeholder page at /clients/integrations/<page> over HTTPS on 127.0.0.1.
# Usage: python3 server.py PORT CERT.pem KEY.pem
import http.server
import ssl
import sys

PREFIX = "/clients/integrations/"
PAGE = b"<!DOCTYPE html><html><head><title>Agent page</title></head><body>Placeholder agent page</body></html>"


class Handler(http.server.BaseHTTPRequestHandler):
    def send_page_headers(self):
        if not self.path.startswith(PREFIX) or len(self.path.split("?")[0]) == len(PREFIX):
            self.send_error(404)
            return False
        self.send_response(200)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(PAGE)))
        self.end_headers()
        return True

    def do_HEAD(self):
        self.send_page_headers()

    def do_GET(self):
        if self.send_page_headers():
            self.wfile.write(PAGE)


port, cert, key = int(sys.argv[1]), sys.argv[2], sys.argv[3]
server = http.server.HTTPServer(("127.0.0.1", port), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
