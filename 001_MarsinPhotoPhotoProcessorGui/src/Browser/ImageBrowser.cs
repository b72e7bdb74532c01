/*
 * Shows one folder as a large-icon list: hidden subfolders are skipped, the rest come first, then
 * the files FileItemFilter allows, each group sorted by path. Thumbnails come from a
 * ThumbnailRetriever fed one FileViewItem per entry. Navigate resets the retriever and clears the
 * list view and image list before queuing the new folder.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using GongSolutions.Shell;
    using Mars.Common.Tools;

    /// <summary>
    /// Lists a folder's subfolders and allowed images with thumbnails; a double-click opens a
    /// folder, and the selection is reported as paths. The shown folder is kept in the settings.
    /// </summary>
    public class ImageBrowser : Form, IFileBrowser
    {
        private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.LargeIcon };
        private readonly ImageList imageList = new ImageList { ImageSize = new Size(96, 96), ColorDepth = ColorDepth.Depth32Bit };
        private readonly ThumbnailRetriever retriever;

        public ImageBrowser()
        {
            Size = new Size(800, 600);
            listView.LargeImageList = imageList;
            listView.DoubleClick += (s, e) => OpenSelectedFolder();
            listView.SelectedIndexChanged += (s, e) => SelectionChanged(this, new EventArgs<string[]> { Data = SelectedPaths });
            Controls.Add(listView);

            // The retriever gets the image list wrapped in SyncedImageList, a delegate that posts
            // actions to the form's thread with BeginInvoke, and an empty action.
            retriever = new ThumbnailRetriever(new SyncedImageList(imageList), action => BeginInvoke(action), () => { });
            // Thumbnail loading starts only once the form is shown, and stops when it closes.
            Shown += (s, e) => retriever.Start();
            FormClosed += (s, e) => retriever.Stop();
        }

        /// <summary>
        /// Starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event EventHandler<EventArgs<string[]>> SelectionChanged = (s, e) => { };

        private string[] SelectedPaths
        {
            // FileViewItem's constructor sets each list item's Tag to itself, so this cast holds
            // for every item added in Navigate.
            get { return listView.SelectedItems.Cast<ListViewItem>().Select(x => ((FileViewItem)x.Tag).ImagePath).ToArray(); }
        }

        public void Navigate(string path)
        {
            // If the folder from the argument does not exist, the default value of the Path
            // setting is shown instead, and that folder is what gets saved.
            var folder = new ShellItem(path).FileSystemPath;
            if (!Directory.Exists(folder))
            {
                folder = new ShellItem((string)PhotoProcessor.Properties.Settings.Default.Properties["Path"].DefaultValue).FileSystemPath;
            }

            PhotoProcessor.Properties.Settings.Default.Path = folder;
            PhotoProcessor.Properties.Settings.Default.Save();
            Text = folder;

            // The retriever is reset before the items and images it was given for the previous
            // folder are cleared.
            retriever.Reset(false);
            listView.Items.Clear();
            imageList.Images.Clear();
            var filter = new FileItemFilter();
            var folders = new DirectoryInfo(folder).GetDirectories().Where(x => (x.Attributes & FileAttributes.Hidden) == 0);
            var files = Directory.GetFiles(folder).Where(filter.IsFileAllowed).OrderBy(x => x);
            // Example: subfolders b and a and files z.jpg and c.png are listed as a, b, c.png,
            // z.jpg.
            foreach (var entry in folders.Select(x => x.FullName).OrderBy(x => x).Concat(files))
            {
                retriever.Enqueue(new FileViewItem(new ShellItem(entry), listView.Items.Add(GetDisplayName(entry))));
            }

            if (!Visible)
            {
                Show();
            }
        }

        private static string GetDisplayName(string path)
        {
            // Folders always show their full name. Files lose their extension only when
            // ShowFileExtension is off, so photo.jpg shows as photo.
            return Directory.Exists(path) || Properties.Settings.Default.ShowFileExtension
                       ? Path.GetFileName(path)
                       : Path.GetFileNameWithoutExtension(path);
        }

        private void OpenSelectedFolder()
        {
            var paths = SelectedPaths;
            // Only a single selected folder is opened. A double-click on a file or on a multiple
            // selection does nothing.
            if (paths.Length == 1 && Directory.Exists(paths[0]))
            {
                Navigate(paths[0]);
            }
        }
    }
}
