namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System.Drawing;
    using System.Windows.Forms;
    using GongSolutions.Shell;
    using Mars.inPhoto.PhotoProcessor.Gui.Properties;

    /// <summary>
    /// A shell item shown as a list view item; its thumbnail is keyed by its path.
    /// </summary>
    public class FileViewItem
    {
        public FileViewItem(ShellItem shellItem, ListViewItem listViewItem)
        {
            ShellItem = shellItem;
            ListViewItem = listViewItem;
            listViewItem.Tag = this;
            NeedThumbnail = true;
        }

        public ShellItem ShellItem { get; private set; }

        public ListViewItem ListViewItem { get; private set; }

        public bool NeedThumbnail { get; set; }

        public string ImagePath
        {
            get { return ShellItem.FileSystemPath; }
        }

        public int ImageIndex
        {
            get { return ListViewItem.ImageIndex; }
            set { ListViewItem.ImageIndex = value; }
        }

        /// <summary>
        /// The size of the picture the thumbnail is made from.
        /// </summary>
        public Size ImageSize
        {
            get
            {
                if (ShellItem.IsFolder)
                {
                    return Resources.Folder.Size;
                }

                using (var image = Image.FromFile(ImagePath))
                {
                    return image.Size;
                }
            }
        }
    }
}
