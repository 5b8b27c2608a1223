using System.IO;
using System.Linq;

namespace OceanView.Model.Helpers
{
    public static class FileComparer
    {
        /// <summary>
        /// True when both files hold the same bytes.
        /// </summary>
        public static bool CompareFiles(string file1, string file2)
        {
            return File.ReadAllBytes(file1).SequenceEqual(File.ReadAllBytes(file2));
        }
    }
}
