/*
 * Records a file path with two times: ElapsedTime as passed to the constructor, and CreationTime
 * read from the local clock at construction.
 */
using System;
using OceanView.DebugHelpers;
using System.Windows;

namespace OceanView.Control
{
    internal class Logfile
    {
        public Logfile(DateTime elapsedTime)
        {
            ElapsedTime = elapsedTime;

            CreationTime = DateTime.Now;
        }

        public string FilePath { get; set; }

        public DateTime ElapsedTime { get; set; }

        public DateTime CreationTime { get; set; }
    }
}
