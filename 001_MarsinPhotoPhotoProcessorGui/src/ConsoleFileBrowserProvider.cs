/*
 * Supplies an IFileBrowser that is created as an ImageBrowser on first access to Browser and
 * reused after that; Lazy's default mode builds it only once across threads.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui
{
    using System;
    using Browser;

    public class ConsoleFileBrowserProvider : IFileBrowserProvider
    {
        private readonly Lazy<IFileBrowser> browser = new Lazy<IFileBrowser>(() => new ImageBrowser());

        public IFileBrowser Browser
        {
            get
            {
                return browser.Value;
            }
        }
    }
}
