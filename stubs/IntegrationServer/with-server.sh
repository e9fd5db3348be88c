#!/usr/bin/env bash
# Runs a program of this project (WelviVio.exe, or the browser stand-in that starts it) under Mono and
# Xvfb beside the stand-in integration server: makes a certificate for localhost that Mono trusts,
# serves the placeholder agent page on 127.0.0.1:$PORT and points the adapter's FreedomHost setting at
# it, then runs "mono PROGRAM.exe ARGS..." and waits while a side window it started is open.
# IDP_LOGIN_URL sets the IdpLoginUrl setting; with SERVER=down the server is not started.
# Build first (bash tests/run.sh or dotnet build Quavanor.sln).
set -e
cd "$(dirname "$0")/../.."
PORT=${PORT:-8443}
work=${XDG_CACHE_HOME:-$HOME/.cache}/quavanor-integration-stub
if [ ! -f "$work/cert.pem" ]; then
    mkdir -p "$work"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
        -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$work/key.pem" -out "$work/cert.pem" 2>/dev/null
fi
cert-sync --quiet --user "$work/cert.pem"
if [ "${SERVER:-up}" != down ]; then
    python3 stubs/IntegrationServer/server.py "$PORT" "$work/cert.pem" "$work/key.pem" &
    server=$!
    trap 'kill $server' EXIT
    sleep 1
fi
key='@"HKEY_CURRENT_USER\SOFTWARE\Quavanor\Adapter"'
csharp -e "Microsoft.Win32.Registry.SetValue($key, \"FreedomHost\", \"localhost:$PORT\");
    Microsoft.Win32.Registry.SetValue($key, \"IdpLoginUrl\", \"${IDP_LOGIN_URL:-}\");"
run='MONO_IOMAP=all mono "$@"; while pgrep -f WelviVio.exe >/dev/null; do sleep 1; done'
if [ -n "${DISPLAY:-}" ]; then
    bash -c "$run" run "$@"
else
    xvfb-run -a bash -c "$run" run "$@"
fi
