/*
 * Turns a list of paths into a deduplicated array of existing files. Each path passes through as
 * it is or, when subfolder processing is on and it names a directory, expands recursively into
 * files matching a wildcard pattern. Results are then filtered by FileItemFilter, kept only if
 * File.Exists, deduplicated and counted in the log. Errors while listing a folder are logged as
 * warnings and skipped instead of stopping the scan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mars.Common.Logging;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
    public class SelectedFiles
    {
        public static string[] Collect(string[] items, string mask)
        {
            return Collect(items, null, mask);
        }

        public static string[] Collect(IEnumerable<string> items, bool? processSubfolders = null)
        {
            return Collect(items, processSubfolders, null);
        }

        private static string[] Collect(IEnumerable<string> items, bool? processSubfolders, string pattern)
        {
            var filter = new FileItemFilter();
            // A null value falls back to the saved ProcessSubfolders setting, whose default is
            // True; a null pattern becomes "*".
            processSubfolders = processSubfolders ?? Settings.Default.ProcessSubfolders;
            pattern = pattern ?? "*";
            var fileItems = items.SelectMany(item => Collect(item, processSubfolders.Value, pattern))
                .Where(filter.IsFileAllowed)
                .Where(File.Exists);

            // Uses the default case-sensitive string comparison, so "C:\a.jpg" and "c:\a.jpg"
            // would both be kept.
            var result = new HashSet<string>(fileItems);

            Log.InfoFormat("Found {0} file(s)", result.Count);

            return result.ToArray();
        }

        private static IEnumerable<string> Collect(string item, bool processSubfolders, string pattern)
        {
            // With subfolders off, a directory path is returned unchanged and later dropped by
            // File.Exists.
            if (processSubfolders && Directory.Exists(item))
                return Collect(new DirectoryInfo(item), pattern);

            return Enumerable.Repeat(item, 1);
        }

        private static IEnumerable<string> Collect(DirectoryInfo path, string pattern)
        {
            var result = new List<string>();
            try
            {
                result.AddRange(path.GetFiles(pattern).Select(fileInfo => fileInfo.FullName));
            }
            catch (Exception e)
            {
                Log.WarnFormat("Error while enumerating files: {0}", e.Message);
            }

            // Kept in a separate try block, so a failure listing files still lets subdirectories
            // be scanned, and the other way round.
            try
            {
                foreach (IEnumerable<string> files in path.GetDirectories().Select(directory => Collect(directory, pattern)))
                    result.AddRange(files);
            }
            catch (Exception e)
            {
                Log.WarnFormat("Error while enumerating directories: {0}", e.Message);
            }

            return result;
        }
    }
}
