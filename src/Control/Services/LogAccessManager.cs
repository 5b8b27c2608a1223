using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace OceanView.Control.Services
{
    /// <summary>
    /// Catalogues the log files LogsWriter writes into the current workspace's Logs folder, named
    /// "&lt;ID&gt;_&lt;yyyy-MM-dd-HH-mm-ss&gt;.txt", by sensor ID and the time each file was started.
    /// </summary>
    internal class LogAccessManager
    {
        private readonly ApplicationContext _context;

        public LogAccessManager(ApplicationContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Maps each sensor ID to its files, ordered by start time. The ID is everything before the
        /// last '_', so IDs containing '_' are kept whole. Files whose name doesn't parse are
        /// skipped. Without a loaded workspace or Logs folder the catalogue is empty.
        /// </summary>
        public Dictionary<string, SortedList<DateTime, string>> BuildCatalog()
        {
            var catalog = new Dictionary<string, SortedList<DateTime, string>>();
            var workspaceManagement = _context.GetService<WorkspaceManagement>();
            if (workspaceManagement == null || workspaceManagement.CurrentWorkspace == null)
            {
                return catalog;
            }

            string folder = workspaceManagement.GetLogsFolder();
            if (!Directory.Exists(folder))
            {
                return catalog;
            }

            foreach (string file in Directory.GetFiles(folder, "*.txt"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                int split = name.LastIndexOf('_');
                DateTime start;
                if (split < 1 || !DateTime.TryParseExact(name.Substring(split + 1), "yyyy-MM-dd-HH-mm-ss",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                {
                    continue;
                }

                string id = name.Substring(0, split);
                if (!catalog.ContainsKey(id))
                {
                    catalog.Add(id, new SortedList<DateTime, string>());
                }
                catalog[id][start] = file;
            }

            return catalog;
        }
    }
}
