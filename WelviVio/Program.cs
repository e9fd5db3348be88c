/*
 * Entry point. It restricts outgoing connections to TLS 1.2, sets up logging, then runs the
 * toolbar application with two to four command-line arguments, passing empty strings for any
 * missing trailing ones. Any other count shows an error box and exits.
 */
using System;
using System.Windows.Forms;

namespace WelviVio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Assigning Tls12 replaces every other enabled protocol, so servers without TLS 1.2
            // cannot be reached.
            System.Net.ServicePointManager.SecurityProtocol =
              System.Net.SecurityProtocolType.Tls12;
            // Index 0 is the program path, so a length of 5 means four user arguments.
            string[] args = Environment.GetCommandLineArgs();
            Logger.Setup(typeof(Program));

            if (args.Length == 5)
            {
                // The fourth argument is URL-unescaped, so "a%20b" arrives as "a b".
                Application.Run(new Five9ToolbarApplication(args[1], args[2], args[3],
                  Uri.UnescapeDataString(args[4])));
            }
            else if (args.Length == 4)
            {
                Application.Run(new Five9ToolbarApplication(args[1], args[2], args[3], ""));
            }
            else if (args.Length == 3)
            {
                Application.Run(new Five9ToolbarApplication(args[1], args[2], "", ""));
            }
            else
            {
                // Reached with fewer than two or more than four user arguments.
                MessageBox.Show("Wrong number of parameters for Quavanor IE addon.\n " +
                  "Please contact Quavanor support", "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
