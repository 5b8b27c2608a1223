/*
 * Appends time-stamped lines to one debug text file per process, inside a Debug folder under the
 * workspace folder. Calls to DropLogEntry are left out of builds that lack the DEBUG symbol. The
 * static lock serialises folder creation, choosing the name and writing, so concurrent callers add
 * whole lines one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using OceanView.Control;
using OceanView.Model.Helpers;


namespace OceanView.DebugHelpers
{
    public static class DebugLog
    {
        private static string _debugFile = string.Empty;
        private static readonly Object Key = new Object();

        [Conditional("DEBUG")]
        public static void DropLogEntry(string message)
        {
            lock (Key)
            {
                CreateDebugFolder();

                // The name is chosen on the first entry and stamped to the second. Every later
                // entry in the same process appends to that file.
                if (_debugFile == string.Empty)
                {
                    _debugFile = GetDebugFileName();
                }

                // When the check refuses, the entry is dropped without any error.
                if (FileAccessSecurityCheck.DirectoryAccessPermitted(_debugFile))
                {
                    // With append set to true, the writer creates the file if it is missing, or
                    // else adds to its end.
                    var sw = new StreamWriter(_debugFile, true);
                    string timestring = String.Format("{0:dd.MM.yyyy-HH:mm:ss}: {1}", DateTime.Now, message);
                    sw.WriteLine(timestring);
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        private static string GetDebugFileName()
        {
            string debugfolder = Path.Combine(WorkspaceManagement.GetVelvaVioFolder(), @"Debug");
            string fn = String.Format("Debuglog-{0:dd_MM_yyyy-HH_mm_ss}.txt", DateTime.Now);
            return Path.Combine(debugfolder, fn);
        }

        private static void CreateDebugFolder()
        {
            string debugfolder = Path.Combine(WorkspaceManagement.GetVelvaVioFolder(), @"Debug");
            if (!Directory.Exists(debugfolder))
            {
                Directory.CreateDirectory(debugfolder);
            }
        }
    }
}
