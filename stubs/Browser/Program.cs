// Stand-in for the browser (a host program, not rebuilt): creates the toolbar button of the variant
// ie_braranix as the browser would, gives it a site whose current page is the given address, asks its
// state and runs it. Usage: Browser.exe PAGE_ADDRESS
using System;
using Five9IEToolbar;

namespace Browser
{
    /// <summary>
    /// The browser window that the button gets as its site.
    /// </summary>
    public class StandInBrowserSite
    {
        public StandInBrowserSite(string locationUrl)
        {
            LocationURL = locationUrl;
        }

        public string LocationURL { get; private set; }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            var button = new EvviNor.BraranixToolbarButton();
            ((IObjectWithSite)button).SetSite(new StandInBrowserSite(args[0]));
            var commandGroup = Guid.Empty;
            var commands = new[] { new OLECMD() };
            ((IOleCommandTarget)button).QueryStatus(ref commandGroup, 1, commands, IntPtr.Zero);
            Console.WriteLine("Button state: " + commands[0].cmdf);
            return ((IOleCommandTarget)button).Exec(ref commandGroup, 0, 0, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
