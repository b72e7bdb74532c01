/*
 * Writes the thumbnail loader's messages through the shared Log, each prefixed with "Preview:";
 * callers use the static instance.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Browser
{
    using System.Drawing;
    using Mars.Common.Logging;

    /// <summary>
    /// Log of the thumbnail loader.
    /// </summary>
    public class PreviewLog
    {
        public static readonly PreviewLog Instance = new PreviewLog();

        public void Info(string format, params object[] args)
        {
            Log.InfoFormat("Preview: " + format, args);
        }

        public void ThumbnailCached(string path, int index, Image image)
        {
            Log.InfoFormat("Preview: thumbnail of {0} at {1} ({2}x{3})", path, index, image.Width, image.Height);
        }

        /// <summary>
        /// Logs a warning with the index that was rejected and the index the item keeps.
        /// </summary>
        public void ThumbnailRejected(string path, int index, Image image, int rejectedIndex)
        {
            Log.WarnFormat("Preview: thumbnail of {0} rejected at {1}, item keeps {2}", path, rejectedIndex, index);
        }
    }
}
