/*
 * Interval that groups DataInterval children, starting with an empty list.
 */
using System.Collections.Generic;

namespace OceanView.Dialog
{
    internal class FileInterval : Interval
    {
        public FileInterval()
        {
            Children = new List<DataInterval>();
        }

        public List<DataInterval> Children { get; private set; }
    }
}
