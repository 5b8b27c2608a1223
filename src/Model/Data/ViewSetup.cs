/*
 * Pairs a main window setup with a list of forms. Equality and hashing depend only on which list
 * instance is in Windows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OceanView.Model.Data
{
    internal class ViewSetup : IEquatable<ViewSetup>
    {
        public ViewSetup()
        {


            Windows = new List<Form>();
        }

        public MainWindowSetup MainWindowSetup { get; set; }

        public List<Form> Windows { get; set; }

        public bool Equals(ViewSetup other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // List<Form> does not override Equals, so this compares list references: two setups
            // holding equal-looking but separate lists are not equal, and MainWindowSetup is
            // ignored.
            return Equals(Windows, other.Windows);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so an instance of a derived type never equals a
            // base ViewSetup.
            if (obj.GetType() != GetType()) return false;
            return Equals((ViewSetup) obj);
        }

        public override int GetHashCode()
        {
            if (Windows == null)
                return 0;
            return Windows.GetHashCode();
        }
    }
}
