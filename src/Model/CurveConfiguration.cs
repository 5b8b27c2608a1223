using System.Xml.Serialization;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    /// <summary>
    /// Holds curve configuration data
    /// </summary>
    public class CurveConfiguration
    {
        private string _displayName;
        /// <summary>
        /// Fully qualified value name.
        /// </summary>
        public ValueIdentifier SmartDiValue { get; set; }
        /// <summary>
        /// Indicator if the curve is visible or not
        /// </summary>
        public bool Draw { get; set; }
        /// <summary>
        /// The drawing color of the curve
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// Indicator if the curve is rendered with antialiasing or not
        /// </summary>
        public bool IsAntiAlias { get; set; }
        /// <summary>
        /// custom display name because zedgraph can only handle 15 characters
        /// </summary>
        [XmlIgnore]
        public string DisplayName
        {
            // DisplayName, DisplayNameWasSet and DisplayUnit are excluded from XML, so after
            // deserialization DisplayNameWasSet is false.
            get { return _displayName; }
            set
            {
                _displayName = value;
                // Assigning any value, even null, marks the name as set.
                DisplayNameWasSet = true;
            }
        }
        /// <summary>
        /// indicates an assignment to the display name
        /// </summary>
        [XmlIgnore]
        public bool DisplayNameWasSet { get; set; }
        /// <summary>
        /// Indicates a different unit which shall override the original sensor display unit.
        /// </summary>
        [XmlIgnore] 
        public string DisplayUnit { get; set; }
    }
}
