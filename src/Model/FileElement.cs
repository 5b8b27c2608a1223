/*
 * Represents one file as a tree leaf, keeping its full path and its directory below a base path.
 */
using System.IO;

namespace OceanView.Model
{
    public class FileElement : CollectionElement
    {
        public string FilePath { get; private set; }
        public string RelativeDirectory { get; private set; }

        public FileElement(string filePath, string basePath)
        {
            FilePath = filePath;
            string directory = Path.GetDirectoryName(filePath);
            if (directory != null)
            {
                // Cuts by length alone: with base C:\data and file C:\data\a\b.txt the directory
                // is C:\data\a, giving \a.
                RelativeDirectory = directory.Substring(basePath.Length);
            }
        }
    }
}
