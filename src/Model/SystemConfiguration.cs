/*
 * Builds a tree of a folder's XML files as FileElement and DirectoryElement nodes under a
 * SystemConfig root, and flattens that tree back into its files. A zip archive can be extracted
 * into a target folder after every entry is checked to resolve inside that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace OceanView.Model
{
    public sealed class SystemConfig : ElementCollection
    {
        public SystemConfig()
        {
            Children = new List<CollectionElement>();
        }

        /// <summary>
        /// Returns the leaves of the whole tree in depth-first order, keeping only those that are
        /// FileElement.
        /// </summary>
        public IEnumerable<FileElement> GetAllFiles()
        {
            var files = new List<FileElement>();
            foreach (var item in GetCollectionElements(this))
            {
                if (item is FileElement)
                {
                    files.Add(item as FileElement);
                }
            }
            return files;
        }

        /// <summary>
        /// Each ElementCollection is replaced by its own leaves, so the collection nodes themselves
        /// never appear in the result.
        /// </summary>
        private IEnumerable<CollectionElement> GetCollectionElements(ElementCollection element)
        {
            var elements = new List<CollectionElement>();
            foreach (var item in element.Children)
            {
                if (item is ElementCollection)
                {
                    var subitems = GetCollectionElements(item as ElementCollection);
                    elements.AddRange(subitems);
                }
                else
                {
                    elements.Add(item);
                }
            }
            return elements;
        }
    }

    public static class SystemConfigProvider
    {
        /// <summary>
        /// Matched by exact file name with case-sensitive string equality, in any subfolder.
        /// </summary>
        private static readonly List<string> FileBlacklist = new List<string>
                                                                 {
                                                                     "Connections.xml",
                                                                     "Watchdog.xml",
                                                                     "TriggeredResponses.xml"
                                                                 };

        public static SystemConfig Read(string folder)
        {
            // The top folder is passed as the base path, so every nested FileElement is created
            // relative to the same root.
            var myconfigs = GetElements(folder, folder);
            var systemconfig = new SystemConfig();
            systemconfig.Children.AddRange(myconfigs);
            return systemconfig;
        }

        private static IEnumerable<CollectionElement> GetElements(string folder, string basepath)
        {
            var elements = new List<CollectionElement>();
            foreach (var file in Directory.GetFiles(folder))
            {
                var extension = Path.GetExtension(file);
                var filename = Path.GetFileName(file);
                // The extension check is case-sensitive, so "a.XML" is skipped.
                if (extension == ".xml" && !FileBlacklist.Contains(filename))
                {
                    elements.Add(new FileElement(file, basepath));
                }
            }
            // Every subfolder becomes a DirectoryElement, even when it holds no matching files.
            foreach (var dir in Directory.GetDirectories(folder))
            {
                var directoryElement = new DirectoryElement(dir);
                var children = GetElements(dir, basepath);
                directoryElement.Children.AddRange(children);
                elements.Add(directoryElement);
            }
            return elements;
        }

        public static void Write(string fileName, string targetFolder)
        {
            using (var zip = new ZipFile(fileName))
            {
                // An empty or null target means the current directory.
                var basePath = Path.GetFullPath(string.IsNullOrEmpty(targetFolder) ? "." : targetFolder);
                // All entries are checked before anything is extracted, so one bad entry leaves
                // the target folder untouched.
                foreach (var entry in zip)
                {
                    if (!IsInsideFolder(basePath, entry.FileName))
                    {
                        throw new IOException(string.Format("Zip entry '{0}' lies outside the target folder.", entry.FileName));
                    }
                }
                zip.ExtractAll(targetFolder , ExtractExistingFileAction.OverwriteSilently);
            }
        }

        private static bool IsInsideFolder(string basePath, string entryName)
        {
            // Example: with root C:\data, the entry "..\x.xml" resolves to C:\x.xml and is
            // rejected, while "sub\a.xml" is accepted. The added separator stops C:\data2 from
            // passing as inside C:\data.
            var root = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(Path.Combine(root + Path.DirectorySeparatorChar, entryName))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(fullPath, root, StringComparison.OrdinalIgnoreCase)
                   || fullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
