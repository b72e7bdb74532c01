/*
 * Loads list-view thumbnails on a background thread and hands each finished image back through a
 * caller-supplied delegate. Enqueue adds items to a FIFO queue and signals an auto-reset event.
 * The thread started by Start takes one item at a time, builds a thumbnail or falls back to a
 * folder or picture resource, and passes an update action to invoke, which adds the image to the
 * shared image list. When the queue is empty it calls completed and waits for the next signal.
 * Stop sets a flag, wakes the thread and joins it, while Reset empties the queue and switches
 * thumbnail generation off or on.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System;
    using System.Collections.Concurrent;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Mars.Common.Logging;
    using Mars.Common.Tools;
    using Mars.inPhoto.PhotoProcessor.Gui.Properties;

    public class ThumbnailRetriever
    {
        /// <summary>
        /// Shared image list; every write to it goes through its Sync call in SetItemImage.
        /// </summary>
        private readonly SyncedImageList imageList;
        /// <summary>
        /// Called on the worker thread, not through invoke, every time the loop finds the queue
        /// empty, so it can fire more than once per batch.
        /// </summary>
        private readonly Action completed;

        /// <summary>
        /// Backed by a ConcurrentQueue, so items come out in the order Enqueue added them. Only the
        /// non-blocking TryTake and the Count-guarded Take are used on it.
        /// </summary>
        private readonly BlockingCollection<FileViewItem> pendingPreviews = new BlockingCollection<FileViewItem>(new ConcurrentQueue<FileViewItem>());

        // Needed for synchronizing access to pendingPreviews.
        private readonly object syncRoot = new object();
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne. A Set that arrives while the worker is
        /// busy stays signalled, so an Enqueue between TryTake and WaitOne still wakes the next
        /// wait at once.
        /// </summary>
        private readonly AutoResetEvent ready = new AutoResetEvent(false);
        /// <summary>
        /// The worker never touches the list view itself; each image update is passed to this
        /// delegate to run.
        /// </summary>
        private readonly Action<Action> invoke;

        /// <summary>
        /// Set by Stop and cleared by Start; read by the worker loop and by the update lambda.
        /// </summary>
        private bool shouldStop;
        private Thread thread;

        /// <summary>
        /// When true, GetItemImage is skipped and every item gets the folder or picture resource.
        /// </summary>
        private bool disableThumbnails;

        public ThumbnailRetriever(SyncedImageList imageList, Action<Action> invoke, Action completed)
        {
            this.completed = completed;
            this.imageList = imageList;
            this.invoke = invoke;
        }

        public Size ImageSize
        {
            get { return imageList.ImageSize; }
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive on exit.
        /// </summary>
        public void Start()
        {
            shouldStop = false;
            thread = new Thread(InitThumbnails) { IsBackground = true };
            thread.Start();
            Log.Info("ThumbnailRetriever started");
            PreviewLog.Instance.Info("Thumbnail Queue started");
        }

        /// <summary>
        /// The flag is set before Set so a worker blocked in WaitOne wakes, sees shouldStop and
        /// leaves the loop. Join then blocks until the item being processed is done.
        /// </summary>
        public void Stop()
        {
            shouldStop = true;
            ready.Set();

            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
            else
            {
                Log.Warn("ThumbnailRetriever.Stop() : thread is null. Possible re-enter or was not started.");
            }

            PreviewLog.Instance.Info("Thumbnail Queue stopped");
        }

        /// <summary>
        /// Adds item to queue of thumbnails to load.
        /// </summary>
        public void Enqueue(FileViewItem fileViewItem)
        {
            // Taking the same lock as Reset keeps an Add from landing in the middle of Reset's
            // drain loop.
            lock (syncRoot)
            {
                pendingPreviews.Add(fileViewItem);
                PreviewLog.Instance.Info("Item added to the queue: {0}", fileViewItem.ShellItem.FileSystemPath);
            }

            ready.Set();
        }

        /// <summary>
        /// Stops loading, purges queue, and prepares for new queue.
        /// </summary>
        /// <param name="disableThumbnails">Forces to show default images instead of thumbnails.</param>
        /// <remarks>
        /// This can be used for reducing memory consumption because all we need are just plain image icons.
        /// </remarks>
        public void Reset(bool disableThumbnails)
        {
            lock (syncRoot)
            {
                this.disableThumbnails = disableThumbnails;
                // The worker also takes syncRoot around TryTake, so Count cannot drop between the
                // check and Take. An item the worker has already taken is not cancelled.
                while (pendingPreviews.Count > 0)
                {
                    pendingPreviews.Take();
                }
                PreviewLog.Instance.Info("Queue is cleared");
            }
        }

        /// <summary>
        /// Thread method that reads queue and creates (or fetches from cache)
        /// thumbnails for shell items. Loaded image is updated.
        /// </summary>
        private void InitThumbnails()
        {
            while (!shouldStop)
            {
                FileViewItem item;

                bool queueIsEmpty;
                lock (syncRoot)
                {
                    // Non-blocking; an empty queue returns false at once instead of blocking
                    // inside the lock.
                    queueIsEmpty = !pendingPreviews.TryTake(out item);
                }

                if (queueIsEmpty)
                {
                    completed();
                    PreviewLog.Instance.Info("Queue is empty. Waiting...");
                    ready.WaitOne();
                    continue;
                }

                // Skips an item that was enqueued again after its thumbnail had already been set.
                if (!item.NeedThumbnail)
                {
                    PreviewLog.Instance.Info("Dequeued item already has thumbnail loaded. Key: {0}, Index: {1}", item.ImagePath, item.ImageIndex);
                    continue;
                }

                // disableThumbnails is read without the lock, so a Reset can change it between
                // items.
                var image = disableThumbnails ? null : GetItemImage(item);
                if (image == null)
                {
                    image = item.ShellItem.IsFolder ? Resources.Folder : Resources.Picture;
                }

                // The lambda captures this item and image; it runs wherever invoke runs it.
                Action update = () =>
                {
                    try
                    {
                        SetItemImage(item, image);
                    }
                    catch (Exception ex)
                    {
                        // Once Stop has been requested, a failed update is dropped without logging
                        // or fallback.
                        if (shouldStop)
                        {
                            return;
                        }
                        Log.ErrorFormat("ERROR: cann't set thumbnail for {0} :", item.ShellItem.DisplayName);
                        Log.ErrorFormat("\t{0}", ex.ToString());
                        try
                        {
                            // Second attempt with the inaccessible bitmap; a failure here is only
                            // logged.
                            SetItemImage(item, Resources.InaccessiblePicture);
                        }
                        catch (Exception ex2)
                        {
                            Log.ErrorFormat("ERROR: cann't set \"inaccessible\" bitmap for {0} :", item.ShellItem.DisplayName);
                            Log.ErrorFormat("\t{0}", ex2.ToString());
                        }

                    }
                    // Cleared even when both attempts failed, so the item is not retried if
                    // enqueued again.
                    item.NeedThumbnail = false;
                };

                invoke(update);
            }
        }

        /// <summary>
        /// Returns null on general failure, so the caller shows the default icon. An
        /// UnauthorizedAccessException instead yields the inaccessible picture.
        /// </summary>
        private Image GetItemImage(FileViewItem item)
        {
            Image shellImage = null;
            try
            {
                // Fits the item's image size into the list's ImageSize. The rectangle supplies the
                // requested thumbnail size and its placement offset.
                var placeAt = ResizingUtils.StretchTo(item.ImageSize, ImageSize);
                // The raw thumbnail is disposed once StretchImage has drawn it onto a new bitmap.
                using (Image image = ThumbnailCreator.GetThumbNail(item.ShellItem, placeAt.Size))
                {
                    shellImage = StretchImage(image, placeAt);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Log.ErrorFormat("ERROR: cann't get thumbnail for {0} :", item.ShellItem.DisplayName);
                Log.ErrorFormat("\t{0}", ex.ToString());
                shellImage = Resources.InaccessiblePicture;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ERROR: cann't get thumbnail for {0} :", item.ShellItem.DisplayName);
                Log.ErrorFormat("\t{0}", ex.ToString());
            }

            return shellImage;
        }

        /// <summary>
        /// Draws the image unscaled, with its top-left at rect.Location, on a new bitmap of the
        /// list's ImageSize. Every entry therefore has the same dimensions, and rect's size is not
        /// used here.
        /// </summary>
        private Image StretchImage(Image image, Rectangle rect)
        {
            var stretchedImage = new Bitmap(ImageSize.Width, ImageSize.Height);
            using (var graphics = Graphics.FromImage(stretchedImage))
            {
                graphics.DrawImage(image, rect.Location);
            }

            return stretchedImage;
        }

        /// <summary>
        /// Adds the image under the item's ImagePath key inside imageList.Sync, then looks the key
        /// up again. ImageIndex is assigned only when that index is within the list view's image
        /// count; otherwise the mismatch is logged.
        /// </summary>
        private void SetItemImage(FileViewItem item, Image image)
        {
            imageList.Sync(() =>
            {
                imageList.AddImage(item.ImagePath, image);
                var idx = imageList.IndexOfKey(item.ImagePath);

                var listView = item.ListViewItem.ListView;
                if (IsImageIndexValid(idx, listView))
                {
                    item.ImageIndex = idx;
                    PreviewLog.Instance.ThumbnailCached(item.ImagePath, item.ImageIndex, image);
                }
                else
                {
                    Log.WarnFormat("ERROR: thumbnail image index is out of bounds ({0} : [0..{1}]) for {2}\r\n\t(VirtualMode={3}, Items.Count={4})", idx, listView.VirtualListSize, item.ImagePath, listView.VirtualMode, listView.Items.Count);
                    PreviewLog.Instance.ThumbnailRejected(item.ImagePath, item.ImageIndex, image, idx);
                }
            });
        }

        /// <summary>
        /// True only for 0 &lt;= index &lt; the count of the list view's LargeImageList images.
        /// </summary>
        private static bool IsImageIndexValid(int index, ListView listView)
        {
            return index >= 0 && index < listView.LargeImageList.Images.Count;
        }
    }
}
