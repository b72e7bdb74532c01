namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System.Drawing;
    using GongSolutions.Shell;
    using Mars.inPhoto.PhotoProcessor.Gui.Properties;

    public static class ThumbnailCreator
    {
        /// <summary>
        /// The item's picture scaled to size; a folder gets the folder picture.
        /// </summary>
        public static Image GetThumbNail(ShellItem item, Size size)
        {
            if (item.IsFolder)
            {
                return new Bitmap(Resources.Folder, size);
            }

            using (var image = Image.FromFile(item.FileSystemPath))
            {
                return new Bitmap(image, size);
            }
        }
    }
}
