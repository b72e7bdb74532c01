namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System;
    using Mars.Common.Tools;

    /// <summary>
    /// Shows a folder and reports the paths the user selects in it.
    /// </summary>
    public interface IFileBrowser
    {
        event EventHandler<EventArgs<string[]>> SelectionChanged;

        void Navigate(string path);
    }
}
