/*
 * Stores settings for user log writing: the target folder, the file name format, timing values and
 * the values to record.
 */
#region

using System;
using System.Collections.Generic;
using OceanView.Model.VelvaVio;

#endregion

namespace OceanView.Model.Data
{
    public class UserLogWriterSettings
    {
        /// <summary>
        /// The write interval defaults to 1000 and the file creation interval to 3600000.
        /// SelectedValues stays null until a list is assigned.
        /// </summary>
        public UserLogWriterSettings()
        {
            WriteIntervall = 1000;
            FileCreationIntervall = 3600000;
        }

        public bool IsRunning { get; set; }
        public string FolderPath { get; set; }
        public string FilenameFormat { get; set; }

        // Write intervall in ms
        public double WriteIntervall { get; set; }

        public DateTime FileCreationStart { get; set; }
        public double FileCreationIntervall { get; set; }

        public List<ValueIdentifier> SelectedValues { get; set; }

        public bool split { get; set; }
        public bool separatedFiles { get; set; }
    }
}
