/*
 * Backs one grid cell: it copies the identifier, name and unit from a curve configuration and
 * turns its color into a WPF brush. It raises PropertyChanged whenever a shown property changes,
 * so bound controls refresh. The grid later writes Value and may rename ValueName and ValueUnit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using OceanView.Model;
using OceanView.Model.VelvaVio;
using OceanView.Properties;
using Color = System.Windows.Media.Color;

namespace OceanView.WpfUserControls
{
    public class ValueGridValueViewModel : INotifyPropertyChanged
    {
        public ValueGridValueViewModel(IApplicationContext context, CurveConfiguration curveConfiguration)
        {
            CurveCofig = curveConfiguration;
            ValueIdentifier = curveConfiguration.SmartDiValue;
            
            // The configuration stores the color as one packed ARGB int. System.Drawing splits it
            // into channels, which are then copied into a WPF color with alpha kept.
            var displayColor = System.Drawing.Color.FromArgb(curveConfiguration.Color);
            var windowsColor = Color.FromArgb(displayColor.A, displayColor.R, displayColor.G, displayColor.B);
            ValueColor = new SolidColorBrush(windowsColor);
            
            ValueName = curveConfiguration.DisplayName;
            ValueUnit = curveConfiguration.DisplayUnit;
        }

        public CurveConfiguration CurveCofig { get; set; }

        private string _valueUnit;
        public string ValueUnit
        {
            get { return _valueUnit; }
            set
            {
                // While the stored unit is null, every assignment raises PropertyChanged, even
                // assigning null again; after that, only a different string does.
                if (_valueUnit != null && value == _valueUnit) return;
                _valueUnit = value;
                OnPropertyChanged();
            }
        }
        public ValueIdentifier ValueIdentifier { get; set; }

        private SolidColorBrush _valueColor;
        public SolidColorBrush ValueColor
        {
            get { return _valueColor; }
            set
            {
                if (Equals(value, _valueColor)) return;
                _valueColor = value;
                OnPropertyChanged();
            }
        }

        private string _valueName;
        public string ValueName
        {
            get { return _valueName; }
            set
            {
                if (value == _valueName) return;
                _valueName = value;
                OnPropertyChanged();
            }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                if (value == _value) return;
                _value = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means that a handler removed after the null check cannot
            // cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
