/*
 * Displays the latest value of one sensor field, chosen by a ValueIdentifier, and refreshes it
 * from a 250 ms DispatcherTimer that is created on Loaded and stopped on Unloaded. On each tick
 * the newest data container is read from the DataAdapter. If its timestamp has not changed, a tick
 * countdown runs down before the value is blanked. Otherwise the title, the value with its unit
 * and the statistics line are rewritten. The statistics and the up/down trend image come from the
 * first and last entries of the data the adapter returns for the last ten seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.VelvaVio;

namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfValueDisplay.xaml
    /// </summary>
    public partial class WpfValueDisplay : IHostedWpf
    {
        private BitmapImage _imgTrendUp;
        private BitmapImage _imgTrendDown;
        private readonly ValueIdentifier _valueId;
        private readonly DataAdapter _dataAdapter;
        private readonly SensorManagement _sensorManagement;
        private DispatcherTimer _timerUpdate;
        private const int DesignSizeX = 400;
        private const int DesignSizeY = 160;
        /// <summary>
        /// Window passed to GetDataSorted for the statistics line and the trend.
        /// </summary>
        private static readonly TimeSpan StatisticsSpan = new TimeSpan(0, 0, 10);
        private double _scaleY = 1;
        private double _scaleX = 1;
        /// <summary>
        /// Keeps the last non-null unit, so a sensor returning no unit leaves the previous one in
        /// place.
        /// </summary>
        private string _myUnit = "";
        /// <summary>
        /// Ticks to wait on an unchanged timestamp before blanking the value. It starts at 5 (about
        /// 1.25 s at 250 ms per tick) and is reset to 20 (about 5 s) after each new value.
        /// </summary>
        private int _timeOut = 5;
        /// <summary>
        /// Timestamp of the last shown container; it holds the default DateTime until the first
        /// value is shown.
        /// </summary>
        private DateTime _timeStamp;

        /// <summary>
        /// Undefined leaves the current trend image untouched rather than clearing it.
        /// </summary>
        private enum Trend
        {
            Up,
            Down,
            Undefined
        }

        private class ScaleXy
        {
            public double X { get; private set; }
            public double Y { get; private set; }

            public ScaleXy(double x, double y)
            {
                X = x;
                Y = y;
            }
        }

        public WpfValueDisplay(IApplicationContext context, ValueIdentifier valueId)
        {
            _valueId = valueId;
            _sensorManagement = context.GetService<SensorManagement>();
            _dataAdapter = context.GetService<DataAdapter>();

            InitializeComponent();
        }

        /// <summary>
        /// Each Loaded creates and starts a fresh timer; the placeholder texts stay until a tick
        /// finds data.
        /// </summary>
        private void WpfValueDisplay_OnLoaded(object sender, RoutedEventArgs e)
        {
            _timerUpdate = new DispatcherTimer();
            _timerUpdate.Interval = new TimeSpan(0, 0, 0, 0, 250);
            _timerUpdate.Tick += TimerUpdateOnTick;
            _timerUpdate.Start();

            LblTitle.Content = "Tracing...";
            LblValue.Content = " - - - ";
            LblInfo.Content = "No Info available.";

            CacheGraphics();

            ImgTrend.Stretch = Stretch.Uniform;
        }

        /// <summary>
        /// The existence checks resolve against the process working directory, while the relative
        /// Uri is resolved by WPF. A missing file leaves that BitmapImage without a source.
        /// </summary>
        private void CacheGraphics()
        {
            _imgTrendDown = new BitmapImage();
            if (File.Exists("Resources\\ValueDisplayGraphics\\TrendDown.png"))
            {
                _imgTrendDown.BeginInit();
                _imgTrendDown.UriSource = new Uri("..\\Resources\\ValueDisplayGraphics\\TrendDown.png", UriKind.Relative);
                _imgTrendDown.EndInit();
            }
            _imgTrendUp = new BitmapImage();
            if (File.Exists("Resources\\ValueDisplayGraphics\\TrendUp.png"))
            {
                _imgTrendUp.BeginInit();
                _imgTrendUp.UriSource = new Uri("..\\Resources\\ValueDisplayGraphics\\TrendUp.png", UriKind.Relative);
                _imgTrendUp.EndInit();
            }
        }

        /// <summary>
        /// A missing container or a null field value returns before the timestamp check, so neither
        /// case counts down the timeout.
        /// </summary>
        private void TimerUpdateOnTick(object sender, EventArgs eventArgs)
        {
            var dataContainer = _dataAdapter.GetLatestContainingValue(_valueId);
            if (dataContainer == null)
            {
                return;
            }

            // Picks this field's value out of the container's value list by FieldIndex.
            var val = dataContainer.GetValues()[_valueId.FieldIndex];

            if (val == null)
            {
                return;
            }

            // If no new value, wait and then give back
            if (_timeStamp == dataContainer.SystemTimestamp)
            {
                // With _timeOut at 20, twenty unchanged ticks only count down. The twenty-first
                // rewrites the placeholders, and so does every unchanged tick after it.
                if (_timeOut > 0)
                {
                    _timeOut--;
                    return;
                }
                LblValue.Content = " - - - ";
                LblInfo.Content = "No Info available.";
                return; 
            }

            // Get sensor
            var sensor = _sensorManagement.GetSensorById(_valueId.SensorID);

            // Returning here leaves _timeStamp unchanged, so the same container is processed again
            // on the next tick.
            if (sensor == null)
            {
                return;
            }
            
            // Update variables
            var unit = sensor.GetFieldUnit(_valueId);
            if (unit != null)
            {
                _myUnit = unit;
            }

            var fieldName = sensor.GetFieldName(_valueId);
            var sensorText = _valueId.SensorID;

            if (fieldName != null)
            {
                LblTitle.Content = String.Format("{0} ({1})", fieldName, sensorText);
            }

            // Recording the timestamp only after the sensor is found makes this container count as
            // shown and restarts the 20-tick countdown.
            _timeStamp = dataContainer.SystemTimestamp;
            _timeOut = 20;

            LblValue.Content = String.Format("{0} {1}", val, _myUnit);
            UpdateAdditionalInfo();
        }

        /// <summary>
        /// A null list leaves all labels as they are. An empty list overwrites the value just
        /// written with "No Data".
        /// </summary>
        private void UpdateAdditionalInfo()
        {
            var values = _dataAdapter.GetDataSorted(_valueId, StatisticsSpan);
            
            if (values == null)
            {
                return;
            }
            
            if (values.Count == 0)
            {
                UpdateTrendImage(Trend.Undefined);
                LblInfo.Content = "";
                LblValue.Content = "No Data";
                return;
            }

            // If value is not double or int, skip
            foreach (var o in values)
            {
                // Only boxed double and int count as numeric, so a float or long value also ends
                // here.
                if (!(o is Double) && !(o is Int32))
                {
                    LblInfo.Content = "Value is not numeric - No additional info available.";
                    UpdateTrendImage(Trend.Undefined);
                    return;
                }
            }

            // Example with values 200, 210, 220: change = 220 / (200 / 100) - 100 = 10 %, and the
            // average delta = (220 - 200) / 2 = 10.
            var change = GetPercentualChange(values);
            var delta = GetAverageDelta(values);
            var size = values.Count;
            
            Trend t;

            if (change > 0)
            {
                t = Trend.Up;
            }
            else if (change < 0)
            {
                t = Trend.Down;
            }
            else
            {
                // A change of exactly zero, or NaN, which fails both comparisons, keeps the
                // previous arrow visible.
                t = Trend.Undefined;
            }
            
            UpdateTrendImage(t);

            LblInfo.Content =  String.Format("Stats for last {0} Values  |  Avg delta = {1:0.00}  | Total Change {2:0.00}% ", size, delta, change);
        }

        /// <summary>
        /// Uses only the first and last entries, spreading their difference over Count - 1 steps. A
        /// single value gives a difference of 0.
        /// </summary>
        private double GetAverageDelta(List<Object> values)
        {
            var last = Convert.ToDouble(values[values.Count - 1]);
            var first = Convert.ToDouble(values[0]);
            var dif = last - first;

            if (values.Count > 1)
            {
                return dif / (values.Count - 1);
            }

            return dif;
        }

        /// <summary>
        /// Returns last as a percentage of first, minus 100. A first value of 0 makes p zero: the
        /// result is then plus or minus infinity, giving Up or Down, or NaN when the last value is
        /// also 0.
        /// </summary>
        private double GetPercentualChange(List<Object> values)
        {
            if (values.Count < 2)
            {
                return 0;
            }

            var l = Convert.ToDouble(values[values.Count - 1]);
            var p = Convert.ToDouble(values[0])/100;

            return l / p - 100;
        }

        private void UpdateTrendImage(Trend t)
        {
            switch (t)
            {
                case Trend.Undefined:
                    return;
                case Trend.Up:
                    ImgTrend.Source = _imgTrendUp;
                    break;
                case Trend.Down:
                    ImgTrend.Source = _imgTrendDown;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("t");
            }
        }


        /// <summary>
        /// Scales the control grid's layout by the current X and Y factors.
        /// </summary>
        private void UpdateScale()
        {
            GrdControls.LayoutTransform = new ScaleTransform(_scaleX, _scaleY);
        }

        public void Resize(int width, int height)
        {
        }

        /// <summary>
        /// Design size of 400 x 160 reported to the hosting container.
        /// </summary>
        public double DesignHeight { get { return DesignSizeY; } }
        public double DesignWidth { get { return DesignSizeX; } }
        public string Title { get { return "Value Display"; } }

        public ValueIdentifier SmartDiValueIdentifier
        {
            get { return _valueId; }
        }

        private void UscWpfFormUnloaded(object sender, RoutedEventArgs e)
        {
            // The timer is stopped and its handler detached; each Loaded creates and starts a new
            // timer.
            _timerUpdate.Stop();
            _timerUpdate.Tick -= TimerUpdateOnTick;
        }
    }
}
