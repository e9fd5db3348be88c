/*
 * Tests for the two local storage handler sets, the side-window one and the console one. They
 * register browser pages and then remove them by dialog name, by page id or all at once. Neither
 * handler exposes its page table, so a helper reads the private browserPages dictionary through
 * reflection and checks its keys.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using ConsoleStorage = Quavanor.RightNow.Freedom.Cti.ProxyMethods.LocalStorageHandlers;
using SideWindowStorage = WelviVio.LocalStorageHandlers;

namespace Quavanor.Tests
{
    /// <summary>
    /// Pages register by page id, with the dialog name from their address, and leave by either.
    /// Which pages are registered is only seen in the handlers' page table.
    /// </summary>
    public class LocalStorageTests
    {
        /// <summary>
        /// The binding flags include both Static and Instance. This lets one helper serve the
        /// instance-based side-window handlers, given their instance, and the static console
        /// handlers, given null.
        /// </summary>
        private static ICollection<string> Pages(System.Type handlers, object instance)
        {
            var field = handlers.GetField("browserPages", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            return ((IDictionary<string, object>)field.GetValue(instance)).Keys;
        }

        [Fact]
        public void SideWindowPagesLeaveByDialogNameOrPageId()
        {
            var storage = new SideWindowStorage();
            var add = storage.getAddLocalStorageHandler();
            add(new object(), "page1", "https://agent.example.test/a.html?dialogName=dialog1");
            // page2 has no dialogName in its address, so it can leave only by its page id.
            add(new object(), "page2", "https://agent.example.test/b.html");
            add(new object(), "page3", "https://agent.example.test/c.html?dialogName=dialog1");
            Assert.Equal(new[] { "page1", "page2", "page3" }, Pages(typeof(SideWindowStorage), storage));

            storage.getRemovePageFromBrowserPagesHandler()("dialog1");
            storage.getRemoveLocalStorageHandler()("page2");
            // The expected order follows registration, so the table is assumed to keep keys in the
            // order they were added.
            Assert.Equal(new[] { "page3" }, Pages(typeof(SideWindowStorage), storage));
        }

        [Fact]
        public void ConsolePagesLeaveByDialogNamePageIdOrLogout()
        {
            ConsoleStorage.AddStorageEventListenerInternal(new object(), "console1", "https://agent.example.test/a.html?dialogName=consoleDialog1");
            ConsoleStorage.AddStorageEventListenerInternal(new object(), "console2", "https://agent.example.test/b.html?dialogName=consoleDialog2");
            ConsoleStorage.AddStorageEventListenerInternal(new object(), "console3", "https://agent.example.test/c.html?dialogName=consoleDialog3");
            // A page registered with a null address has no dialog name, so logout is expected to
            // leave it in place.
            ConsoleStorage.AddStorageEventListenerInternal(new object(), "console4", null);

            ConsoleStorage.RemovePageFromBrowserPages("consoleDialog1");
            ConsoleStorage.RemoveLocalStorage("console2");
            // The same key collection is checked again after RemoveAllPages, so the test relies on
            // it following later changes to the table.
            var pages = Pages(typeof(ConsoleStorage), null);
            Assert.DoesNotContain("console1", pages);
            Assert.DoesNotContain("console2", pages);
            Assert.Contains("console3", pages);

            // Logout removes the pages that came with a dialog name.
            ConsoleStorage.RemoveAllPages();
            Assert.DoesNotContain("console3", pages);
            Assert.Contains("console4", pages);
            // The console handlers are static and keep their table across tests, so the last page
            // is removed here.
            ConsoleStorage.RemoveLocalStorage("console4");
        }
    }
}
