/*
 * Loads the log4net configuration from a log4net.config2 file in the directory of the assembly
 * that contains the given type.
 */
using System;
using System.IO;

namespace WelviVio
{
    public class Logger
    {
        public static void Setup(Type t) {
            string location = Path.GetDirectoryName(t.Assembly.Location);
            FileInfo fi = new FileInfo(location + @"\log4net.config2");
            log4net.Config.XmlConfigurator.Configure(fi);
        }
    }
}
