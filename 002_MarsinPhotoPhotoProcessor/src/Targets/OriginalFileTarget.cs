/*
 * File target whose target path is always the source file path, and the proposed file name is
 * ignored.
 */
using Mars.inPhoto.Core;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
    [ServiceMeta(RegisterSelf = true)]
    public class OriginalFileTarget : FileSystemFileTarget
    {
        protected override string GetTargetPath(string fileName, string sourceFile)
        {
            return sourceFile;
        }
    }
}
