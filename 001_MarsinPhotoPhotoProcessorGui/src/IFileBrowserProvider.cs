/*
 * Supplies the IFileBrowser through which folders are shown and selections are reported.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui
{
    using Browser;

    public interface IFileBrowserProvider
    {
        IFileBrowser Browser { get; }
    }
}
