/*
 * Wraps a WinForms ImageList and provides a lock that callers take through Sync.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// An image list whose changes run one at a time through Sync.
    /// </summary>
    public class SyncedImageList
    {
        private readonly ImageList imageList;
        private readonly object syncRoot = new object();

        public SyncedImageList(ImageList imageList)
        {
            this.imageList = imageList;
        }

        public Size ImageSize
        {
            get { return imageList.ImageSize; }
        }

        /// <summary>
        /// AddImage and IndexOfKey do not lock on their own. Only work passed to Sync is
        /// serialised, so a lookup followed by an add must run inside one Sync call to stay
        /// consistent.
        /// </summary>
        public void Sync(Action action)
        {
            lock (syncRoot)
            {
                action();
            }
        }

        public void AddImage(string key, Image image)
        {
            imageList.Images.Add(key, image);
        }

        public int IndexOfKey(string key)
        {
            return imageList.Images.IndexOfKey(key);
        }
    }
}
