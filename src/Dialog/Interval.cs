/*
 * An abstract named interval whose text form is its Name, with a separate Length span.
 */
using System;

namespace OceanView.Dialog
{
    abstract class Interval
    {
        public override string ToString()
        {
            return Name;
        }

        public string Name { get; set; }

        public TimeSpan Length { get; set; }
    }
}
