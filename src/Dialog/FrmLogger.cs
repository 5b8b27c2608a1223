/*
 * Shows live sensor values as time-based curves in a ZedGraph chart, with a settings view and a
 * WPF-hosted ValueGrid view that can each take the chart's place. A timer raised on the UI thread
 * asks the DataAdapter every two seconds for the shown time range. The asynchronous callback
 * stores the returned containers in _myItems, and each UpdateGraph pass sorts, trims and thins
 * them before filling each curve's points. The sensor tree and signals grid edit CurveConfigs,
 * from which the curve registers and LineItems are rebuilt. _key guards _myItems and that rebuild,
 * and x-axis ranges are exchanged with other viewers through LoggerWindowManager while linking is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OceanView.Control;
using OceanView.DebugHelpers;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using OceanView.WpfUserControls;
using ZedGraph;
using Color = System.Drawing.Color;
using Timer = System.Timers.Timer;

namespace OceanView.Dialog
{
    /// <summary>
    /// A logger window whose curves, time span, thresholds and axis settings can be restored from
    /// the SerLoggerWindowV2 passed to the second constructor.
    /// </summary>
    public class FrmLogger : FormBase
    {
        /// <summary>
        /// Period of the refresh timer; each tick posts one data request and redraws once.
        /// </summary>
        private const int UpdateTimeMs = 2000;
        /// <summary>
        /// Upper bound on the containers UpdateGraph keeps per pass; a longer list is thinned by
        /// LimitListLength, e.g. 12000 items become 5000 spread over the whole list.
        /// </summary>
        private const int MaxPoints = 5000;
        /// <summary>
        /// Window caption restored by TxtTitleTextChanged whenever the custom title box is emptied.
        /// </summary>
        private const string DefaultTitle = "Realtime Dataviewer";
        /// <summary>
        /// Default colors handed to signal rows by FillDataFieldList in order; with 25 entries the
        /// 26th field starts again at CornflowerBlue. Being static, every logger window uses the
        /// same sequence.
        /// </summary>
        public static readonly Color[] DefaultCurveColors = new[]
                                                            {
                                                                Color.CornflowerBlue, Color.DarkGreen,
                                                                Color.BlueViolet, Color.Red, Color.Yellow,
                                                                Color.MediumBlue, Color.SpringGreen, Color.Chocolate,
                                                                Color.DimGray, Color.Black, Color.BurlyWood,
                                                                Color.DeepPink, Color.Gold, Color.Coral,
                                                                Color.Firebrick, Color.Maroon, Color.LightGreen,
                                                                Color.IndianRed, Color.Indigo, Color.LightSeaGreen,
                                                                Color.MediumSlateBlue, Color.Orange, Color.LightPink,
                                                                Color.Gray, Color.Khaki
                                                            };

        /// <summary>
        /// Saved settings read by InitializeTimeMultipliers and HandleLoadValues; null for a new
        /// window, in which case the defaults stay.
        /// </summary>
        private readonly SerLoggerWindowV2 _loadValues;
        /// <summary>
        /// Lock object for _myItems and the curve rebuild, shared by the data adapter callback, the
        /// refresh tick and InvokeRefresh.
        /// </summary>
        private readonly object _key = new object();
        /// <summary>
        /// One-shot 100 ms timer restarted on every zoom event, so a burst of zoom steps leads to
        /// one data request for the final range after zooming pauses for 100 ms. It has no
        /// SynchronizingObject, so Elapsed is raised on a thread pool thread.
        /// </summary>
        private readonly Timer _zoomDeBounce = new Timer(100) {AutoReset = false};

        /// <summary>
        /// User-defined horizontal marks drawn in their own colors; the settings list view shows
        /// them in the same order, which CmdRemoveThreshholdClick relies on when removing by index.
        /// </summary>
        public List<Threshhold> Threshholds = new List<Threshhold>();

        /// <summary>
        /// Red lines derived from alert conditions on the drawn curves; rebuilt by
        /// RetrieveAlertThreshholds and drawn only while Show Alert Limits is checked.
        /// </summary>
        private readonly List<Threshhold> _alertThreshholds = new List<Threshhold>();
        /// <summary>
        /// Configurations with Draw set, from which the graph's curves are built. The field is
        /// readonly and only changed in place, so the list object handed to ValueGrid stays the one
        /// this form edits.
        /// </summary>
        private readonly List<CurveConfiguration> _drawnCurves = new List<CurveConfiguration>();
        private ZedGraphControl _graph;

        private SensorManagement _sensorManagement;
        private LoggerWindowManager _loggerWindowManager;
        private AlertManagement _alertManagement;

        /// <summary>
        /// One register per drawn curve whose sensor is known, in the same order as the LineItems
        /// in the pane's CurveList; UpdateGraph refills their Points on each tick.
        /// </summary>
        private List<CurveRegister> _curves;
        /// <summary>
        /// Every configuration known to this window, drawn or not; a row of the signals grid
        /// replaces the entry with the same value identifier. HandleLoadValues leaves it non-null.
        /// </summary>
        public List<CurveConfiguration> CurveConfigs;
        /// <summary>
        /// Containers from the latest completed request; TakeValues replaces its contents and
        /// UpdateGraph sorts, trims and thins it. Every access is made under _key.
        /// </summary>
        private List<IDataContainer> _myItems = new List<IDataContainer>();
        private Timer _refreshTimer;
        private DataAdapter _dataAdapter;

        /// <summary>
        /// Toggles, whether the graph is currently zoomed externally. If so, the automatic
        /// x-axis step-move will be disabled.
        /// </summary>
        private bool _externalZoom;

        /// <summary>
        /// Fields of the sensor or group last clicked in the tree, listed as rows by
        /// FillDataFieldList; null until such a node is clicked.
        /// </summary>
        private FieldCollection<ValueDescriptor> _currentFields;

        /// <summary>
        /// Length of the trailing time window; two minutes until ApplyConfig recomputes it from the
        /// slider and the time unit.
        /// </summary>
        private TimeSpan _visibleTime = new TimeSpan(0, 0, 2, 0);
        private ElementHost _wpfContainer;
        private ValueGrid _valueGrid;
        /// <summary>
        /// True only while SendSync is inside LoggerWindowManager.SetSync.
        /// </summary>
        private bool _sendingSync;
        /// <summary>
        /// Point picked by the last click on the graph; it becomes the first point of the next
        /// delta measurement and is null until the first click.
        /// </summary>
        private PointPair _deltaPoint;

        /// <summary>
        /// Used for a new viewer without saved settings; InitializeTimeMultipliers then leaves the
        /// minute scale selected.
        /// </summary>
        public FrmLogger()
        {
            InitializeComponent();
            InitializeTimeMultipliers();
        }

        /// <summary>
        /// _loadValues must be set before InitializeTimeMultipliers runs, since that method reads
        /// the saved time unit and span; the rest of the saved state is applied at Load.
        /// </summary>
        public FrmLogger(SerLoggerWindowV2 loadValues)
        {
            _loadValues = loadValues;
            InitializeComponent();
            InitializeTimeMultipliers();
        }

        private void InitRefreshTimer()
        {
            // Elapsed runs on the UI thread, so UpdateGraph touches the controls and the curves
            // there and never while the graph paints them or a click rebuilds them.
            _refreshTimer = new Timer {Interval = UpdateTimeMs, AutoReset = true, SynchronizingObject = this};
            _refreshTimer.Elapsed += RefreshTimerOnElapsed;
            // The first tick comes UpdateTimeMs after Start, which is why FrmLoggerLoad also calls
            // the handler directly.
            _refreshTimer.Start();
        }

        /// <summary>
        /// While the user has zoomed, data is fetched for the shown range instead of the trailing
        /// window. UpdateGraph then draws what TakeValues stored from earlier requests, and this
        /// request's result is drawn on a later tick if it completes after this call.
        /// </summary>
        private void RefreshTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (_graph.GraphPane.IsZoomed)
            {
                var min = _graph.GraphPane.XAxis.Scale.Min;
                var max = _graph.GraphPane.XAxis.Scale.Max;

                RequestDataForZoomedGraph(min, max);
            }
            else
            {
                PostDataRequest(_visibleTime);
            }

            UpdateGraph();
        }

        private void PostDataRequest(TimeSpan span)
        {
            // Start is now minus the span, e.g. a one-hour span at 14:30:00 requests 13:30:00 to
            // 14:30:00.
            var start = new DateTime(DateTime.Now.Ticks - span.Ticks);
            PostDataRequest(start, DateTime.Now);
        }

        private void PostDataRequest(DateTime start, DateTime end)
        {
            // The result arrives through the IAsyncResult callback TakeValues, not as a return
            // value.
            _dataAdapter.GetDataThreaded(start, end, TakeValues);
        }

        /// <summary>
        /// Keeps only containers whose SystemTimestamp lies between start and end, both inclusive.
        /// It is called inside UpdateGraph's lock; lock uses Monitor, which is reentrant, so the
        /// nested lock on the same thread does not block.
        /// </summary>
        private void CleanUpItemListByTimeframe(DateTime start, DateTime end)
        {
            lock (_key)
            {
                _myItems = _myItems.FindAll(x => x.SystemTimestamp.Ticks >= start.Ticks && x.SystemTimestamp.Ticks <= end.Ticks);
            }
        }

        /// <summary>
        /// Fixes the x axis to manual limits, set by UpdateXAxisLimits, ZoomGraphToDefinedFrame and
        /// linked viewers, and lets the y axis autoscale unless manual limits are applied. X values
        /// everywhere in this form are ToOADate numbers.
        /// </summary>
        private void SetupGraph()
        {
            ZedGraph.GraphPane p = _graph.GraphPane;
            p.IsFontsScaled = false;
            p.IsIgnoreInitial = true;
            p.XAxis.MajorGrid.IsVisible = true;
            p.YAxis.MajorGrid.IsVisible = true;
            p.Legend.Gap = 1;
            p.Legend.FontSpec.Size = 15;
            p.Legend.Border.IsVisible = false;
            p.Title.IsVisible = false;
            p.YAxis.Title.IsVisible = true;
            p.XAxis.Title.IsVisible = false;
            p.XAxis.Scale.MinAuto = false;
            p.XAxis.Scale.MaxAuto = false;

            p.YAxis.Scale.MinAuto = true;
            p.YAxis.Scale.MaxAuto = true;

            p.XAxis.Type = AxisType.Date;
            p.XAxis.Scale.Format = "dd.MM.yy - HH:mm:ss";
        }

        /// <summary>
        /// Updates the Graph with the current values depending on the gathered data
        /// </summary>
        private void UpdateGraph()
        {
            // The refresh timer raises Elapsed on the UI thread, while TakeValues fills _myItems
            // from the data adapter's callback. The lock keeps the sort, trim and read of _myItems
            // from running against a replacement of the list.
            lock (_key)
            {
                // Sorting uses the containers' own comparison; LimitListLength picks items by
                // index, so the spread it keeps follows this order.
                _myItems.Sort();

                double graphmin, graphmax;
                // The range currently shown decides which containers survive, so items outside a
                // zoomed or scrolled range are dropped here and only come back with a later
                // request.
                graphmin = _graph.GraphPane.XAxis.Scale.Min;
                graphmax = _graph.GraphPane.XAxis.Scale.Max;

                var min = DateTime.FromOADate(graphmin);
                var max = DateTime.FromOADate(graphmax);

                CleanUpItemListByTimeframe(min, max);

                _myItems = LimitListLength(_myItems, MaxPoints);

                var thelist = _myItems.ToList();
                var redraw = true;


                foreach (var curve in _curves)
                {
                    // With no containers at all, each curve keeps the points of the previous pass
                    // instead of being emptied. A curve marked not displayable is skipped until a
                    // rebuild creates a fresh register with IsDisplayable true.
                    if (thelist.Count > 0 && curve.IsDisplayable)
                    {
                        curve.Points.Clear();

                        var title = GetCurveTitle(curve);
                        if (title != curve.Title)
                        {
                            curve.Title = title;
                            // A changed title, such as a renamed sensor or unit, rebuilds every
                            // curve through the UI thread, because the LineItems hold the title
                            // they were created with. It is queued, since the rebuild replaces
                            // the curves this loop walks.
                            BeginInvoke(new Action(InvokeRefresh));
                        }

                        foreach (var cim in thelist)
                        {
                            // Only containers that carry this value add a point, so curves whose
                            // sensors report at different times each get their own timestamps.
                            if (cim.HasValue(curve.SmartDiValueID))
                            {

                                object o = cim.GetValue(curve.SmartDiValueID);
                                // A string cannot be plotted, so the curve is switched off; points
                                // already added in this pass stay in its list, and its title gets
                                // the not-displayable suffix below.
                                if (o is string)
                                {
                                    curve.IsDisplayable = false;
                                }
                                else
                                {
                                    if (o != null)
                                    {
                                        var yVal = Convert.ToDouble(o);
                                        curve.Points.Add(cim.SystemTimestamp.ToOADate(), yVal);
                                    }
                                }

                                redraw = true;
                            }

                        }


                    }

                    if (!curve.IsDisplayable)
                    {
                        curve.Title = curve.SmartDiValueID + " - Not displayable";
                        redraw = true;
                    }

                }

                if (redraw)
                {
                    try
                    {
                        // Limits are set before the thresholds are drawn, because the threshold
                        // lines span the x range read from the scale at that moment.
                        UpdateXAxisLimits(false);
                        UpdateYAxisLimits();

                        DrawThreshholds();

                        _graph.AxisChange();
                        _graph.Invalidate();
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
            }
        }


        private void zgc_MouseClick(object sender, MouseEventArgs e)
        {
            var mousePt = new PointF(e.X, e.Y);
        }

        /// <summary>
        /// Runs on the UI thread, re-queuing itself through BeginInvoke when called from elsewhere,
        /// and rebuilds the curves under _key so the rebuild cannot overlap UpdateGraph or
        /// TakeValues.
        /// </summary>
        private void InvokeRefresh()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(InvokeRefresh));
            }
            else
            {
                lock (_key)
                {
                    GetCurveConfigsFromCurrentList();
                }
            }
        }

        /// <summary>
        /// Draws Threshholds onto the current graph
        /// </summary>
        private void DrawThreshholds()
        {
            GraphPane graphPane = _graph.GraphPane;
            // Clearing GraphObjList removes every graph object on the pane; one horizontal LineObj
            // per threshold is then added from the current x minimum to maximum. Because the lines
            // end at the current limits, they are redrawn after each axis change.
            graphPane.GraphObjList.Clear();

            foreach (var threshhold in Threshholds)
            {
                double x = graphPane.XAxis.Scale.Min;
                double y = threshhold.Value;
                double x2 = graphPane.XAxis.Scale.Max;
                var line = new LineObj(threshhold.GetColor(), x, y, x2, y);
                graphPane.GraphObjList.Add(line);
            }

            // Unticking the box removes the alert lines at the next redraw, since the object list
            // was cleared above.
            if (chkShowAlertLimits.Checked)
            {
                foreach (var threshhold in _alertThreshholds)
                {
                    double x = graphPane.XAxis.Scale.Min;
                    double y = threshhold.Value;
                    double x2 = graphPane.XAxis.Scale.Max;
                    var line = new LineObj(threshhold.GetColor(), x, y, x2, y);
                    graphPane.GraphObjList.Add(line);
                }
            }
        }

        /// <summary>
        /// AsyncState carries the request delegate, whose EndInvoke yields the containers; a null
        /// result or another state object leaves the previous data in place. A non-null list
        /// replaces the contents of _myItems under _key and is also passed to ValueGrid.
        /// </summary>
        private void TakeValues(IAsyncResult input)
        {
            var @delegate = input.AsyncState as DataAdapter.DataRequestDelegate;
            if (@delegate != null)
            {
                IList<IDataContainer> ret = @delegate.EndInvoke(input);
                if (ret != null)
                {
                    lock (_key)
                    {
                        _myItems.Clear();
                        _myItems.AddRange(ret);
                        if (_valueGrid != null)
                        {
                            _valueGrid.TakeValues(ret);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thins list to exactly countLimit items at evenly spaced indices, returns it unchanged
        /// when short enough, and returns null for null. Example: 12000 items with a limit of 5000
        /// give a step of 2.4; i runs from 4999 down to 0, picking round(11997.6) = 11998 down to
        /// 0, all below 12000. The picks are collected in reverse, so the result is sorted again.
        /// </summary>
        private static List<IDataContainer> LimitListLength(List<IDataContainer> list, int countLimit)
        {
            if (list != null)
            {
                if (list.Count > countLimit)
                {
                    var newList = new List<IDataContainer>();
                    var len = list.Count;
                    var limit = countLimit;
                    var step = (double) len/limit;

                    for (var i = limit - 1; i >= 0; i--)
                    {
                        var index = (int) Math.Round(i*step);

                        newList.Add(list[index]);
                    }

                    newList.Sort();

                    return newList;
                }

                return list;
            }

            return null;
        }

        /// <summary>
        /// Only acts while Manual Y-Axis Limits is checked. The single | evaluates both TryParse
        /// calls; if either fails, e.g. "0" and "abc", manual limits are switched off and
        /// autoscaling restored, so the message appears once rather than on every tick.
        /// </summary>
        private void UpdateYAxisLimits()
        {
            if (chkManualYLimits.Checked)
            {
                double min, max;

                bool mintry = double.TryParse(txtYAxisMinimum.Text, out min);
                bool maxtry = double.TryParse(txtYAxisMaximum.Text, out max);

                if (!mintry | !maxtry)
                {
                    chkManualYLimits.Checked = false;
                    _graph.GraphPane.YAxis.Scale.MinAuto = true;
                    _graph.GraphPane.YAxis.Scale.MaxAuto = true;
                    MessageBox.Show(
                        "One or both values entered as limits for the Y-Axis was/were not parseable. Autoscaling will be reactivated.");
                }
                else
                {
                    _graph.GraphPane.YAxis.Scale.Min = min;
                    _graph.GraphPane.YAxis.Scale.Max = max;
                }
            }
        }

        /// <summary>
        /// Updates the X-Axis to the initial time frame or to one that is current.
        /// </summary>
        /// <param name="forceUpdate">Do you want to update the x axis manually after a change IN THIS WINDOW?</param>
        private void UpdateXAxisLimits(bool forceUpdate)
        {
            // The trailing window is applied only when the user has not zoomed, at least one curve
            // exists and no linked viewer owns the range, with forceUpdate overriding the last
            // condition. With no curves drawn the axis keeps its earlier range.
            if (!_graph.GraphPane.IsZoomed && _graph.GraphPane.CurveList.Count > 0 &&
                (!_externalZoom || forceUpdate == true))
            {
                long ticks = _visibleTime.Ticks;
                var visibletime = new DateTime(DateTime.Now.Ticks - ticks);
                double min = visibletime.ToOADate();
                double max = DateTime.Now.ToOADate();

                _graph.GraphPane.XAxis.Scale.Min = min;
                _graph.GraphPane.XAxis.Scale.Max = max;
                _graph.Invalidate();

                if (forceUpdate == true && this.chkLoggerSync.Checked)
                {
                    // The linked viewers get the range shown here, e.g. with 2 minutes at 12:00
                    // it runs from 11:58 to 12:00.
                    SendSync(new LoggerSync(min, max, true));
                }
            }
        }

        /// <summary>
        /// Applies a message from another viewer: with Sync set it ticks the link box, marks the
        /// range as external so the automatic scrolling stops, and shows sync.Xmin to sync.Xmax;
        /// with Sync clear it unlinks, and scrolling resumes at the next refresh.
        /// </summary>
        public void ChangeXAxisLimits(LoggerSync sync)
        {
            // Ranges that come back while this window sends (its own, and those of the viewers it
            // has just linked) are ignored, so it keeps its range and scrolling.
            if (_sendingSync)
                return;
            if (sync.Sync)
            {
                this.chkLoggerSync.Checked = true;
                _externalZoom = true;

                XDate min = sync.Xmin;
                XDate max = sync.Xmax;

                _graph.GraphPane.XAxis.Scale.Min = min;
                _graph.GraphPane.XAxis.Scale.Max = max;
                _graph.AxisChange();
                _graph.Invalidate();
            }
            else
            {
                this.chkLoggerSync.Checked = false;
                _externalZoom = false;
            }
        }

        /// <summary>
        /// Runs when the sensor set changes: the tree is rebuilt, the settings re-applied, which
        /// rebuilds the curves and alert lines, and the value grid refreshed. UpdateTreeNodes and
        /// ApplyConfig move to the UI thread themselves when needed.
        /// </summary>
        private void SensorManagementOnSensorBufferStructureChanged(object sender)
        {
            UpdateTreeNodes();
            ApplyConfig();
            if (_valueGrid != null)
            {
                _valueGrid.UpdateGrid();
            }
        }

        #region EventHandlers
    
        /// <summary>
        /// Order matters: the services and the graph control must exist before SetupGraph and the
        /// event wiring, the default range is set before saved settings are applied, and alert
        /// lines are read after HandleLoadValues has built the curves they belong to.
        /// </summary>
        private void FrmLoggerLoad(object sender, EventArgs e)
        {
            InitializeServices();
            InitializeCurveDrawingComponents();
            SetupGraph();
            // Detached again in FrmLoggerFormClosing.
            this._sensorManagement.SensorBufferStructureChanged +=
                new SensorManagement.SensorStructureChangedDelegate(SensorManagementOnSensorBufferStructureChanged);
       
            _graph.DoubleClickEvent += GraphOnDoubleClickEvent;
            _graph.MouseClick += _graph_MouseClick;
            _graph.ZoomEvent += GraphOnZoomEvent;
            _zoomDeBounce.Elapsed += ZoomDeBounceOnElapsed;

            ZoomGraphToDefinedFrame();
            HandleLoadValues();
            RetrieveAlertThreshholds();
           

            UpdateTreeNodes();
            
            InitRefreshTimer();
            // Calling the handler directly requests and draws once without waiting for the first
            // two-second tick.
            RefreshTimerOnElapsed(null, null);

            // Passing true announces this window's initial range to the linked viewers, if it is
            // linked.
            UpdateXAxisLimits(true);
        }
      
        //Hauptberechnungen für Delta errechnen, mit angeklickter Kurve
        private void _graph_MouseClick(object sender, MouseEventArgs e)
        {
            // Reuses a delta window already owned by this form; if several are owned, the last one
            // in OwnedForms is used.
            bool IsOpen = false;
            FrmDeltaView Delta = null;
            for (int i = 0; i < this.OwnedForms.Length; i++)
            {
                if (this.OwnedForms[i] is FrmDeltaView)
                {
                    IsOpen = true;
                    Delta = (FrmDeltaView)this.OwnedForms[i];
                }
            }

            //Berechnung Vektorzeug um an die Werte raus zu finden
            var mousePt = new PointF(e.X, e.Y);

            CurveItem nearestCurve;
            int index;
            // A click that hits no point does nothing, not even opening the delta window.
            if (!_graph.GraphPane.FindNearestPoint(mousePt, out nearestCurve, out index))
                return;

            if (IsOpen == false)
            {
                // Show(this) makes the new window owned by this form, so the next click finds it
                // in OwnedForms.
                Delta = new FrmDeltaView();
                Delta.Show(this);
            }
            // The previous clicked point is point 1, the one just clicked is point 2.
            var clicked = nearestCurve[index];
            // On the very first click both points passed are the same; _deltaPoint survives
            // closing the delta window.
            var previous = _deltaPoint ?? clicked;
            Delta.updateValues(previous.X, previous.Y, clicked.X, clicked.Y);
            _deltaPoint = clicked;
        }

        /// <summary>
        /// Stops both timers and detaches every handler attached in FrmLoggerLoad and
        /// InitRefreshTimer. The null check covers a form that closes before Load created the
        /// refresh timer.
        /// </summary>
        private void FrmLoggerFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_refreshTimer != null)
            {
                _refreshTimer.Stop();
                _refreshTimer.Elapsed -= RefreshTimerOnElapsed;
            }

            this._sensorManagement.SensorBufferStructureChanged -= new SensorManagement.SensorStructureChangedDelegate(SensorManagementOnSensorBufferStructureChanged);
            
            _graph.DoubleClickEvent -= GraphOnDoubleClickEvent;
            _graph.MouseClick -= _graph_MouseClick;
            _graph.ZoomEvent -= GraphOnZoomEvent;

            _zoomDeBounce.Stop();
            _zoomDeBounce.Elapsed -= ZoomDeBounceOnElapsed;
        }
        
        private void FrmLoggerFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion

        

        #region Drawing, Graph, Curves - code

        /// <summary>
        /// Creates the chart and the WPF-hosted ValueGrid; both fill the client area and
        /// BtnShowNumbersClick keeps one of them visible. Every later data request depends on the
        /// _dataAdapter fetched here.
        /// </summary>
        private void InitializeCurveDrawingComponents()
        {
            // Initialize graph and add to control array
            _graph = new ZedGraphControl {Dock = DockStyle.Fill};           
            this.Controls.Add(_graph);

            // Same, but with the wpf container
            _wpfContainer = new ElementHost{Dock = DockStyle.Fill, Visible = false};
            _valueGrid = new ValueGrid(this.Context, _drawnCurves);
            _wpfContainer.Child = _valueGrid;
            this.Controls.Add(_wpfContainer);


            _curves = new List<CurveRegister>();
            _dataAdapter = Context.GetService<DataAdapter>();
        }
        #endregion

        #region Logic/Control-Access methods
        /// <summary>
        /// _sensorManagement must be set here before FrmLoggerLoad subscribes to its event.
        /// </summary>
        private void InitializeServices()
        {
            _sensorManagement = Context.GetService<SensorManagement>();
            _loggerWindowManager = Context.GetService<LoggerWindowManager>();
            _alertManagement = Context.GetService<AlertManagement>();
        }
        #endregion



        /// <summary>
        /// Selecting an item raises SelectedIndexChanged, whose handler sets the TimeMultiplier
        /// property and the slider range that the code below relies on. Saved settings then restore
        /// the unit and the slider position.
        /// </summary>
        private void InitializeTimeMultipliers()
        {
            var minutes = new TimeMultiplier("Minutes", 1,1,59);
            cmbLoggerTimeMultipliers.Items.Add(minutes);
            var hours = new TimeMultiplier("Hours", 60,1,24);
            cmbLoggerTimeMultipliers.Items.Add(hours);

            cmbLoggerTimeMultipliers.SelectedItem = minutes;

            if (_loadValues != null)
            {

                if (_loadValues.TimeMultiplier != null)
                {
                    this.TimeMultiplier = _loadValues.TimeMultiplier;
                    foreach (var item in cmbLoggerTimeMultipliers.Items)
                    {
                        var timemultiplier = item as TimeMultiplier;
                        // Equals decides which built-in unit matches the saved one; if none
                        // matches, the unit already selected stays.
                        if (timemultiplier != null && timemultiplier.Equals(_loadValues.TimeMultiplier))
                        {
                            cmbLoggerTimeMultipliers.SelectedItem = timemultiplier;
                            break;
                        }
                    }
                }
                else
                {
                    cmbLoggerTimeMultipliers.SelectedItem = minutes;
                }


                // VisibleTime is stored in ticks. Spans of 60 minutes or more are shown on the
                // hour scale, so 90 minutes becomes 1 hour after integer truncation. Shorter spans
                // are shown as whole minutes; both are kept inside the slider's range.
                var visibleTime = new TimeSpan(_loadValues.VisibleTime);
                var totalMinutes = visibleTime.TotalMinutes;
                if (totalMinutes >= 60)
                {
                    cmbLoggerTimeMultipliers.SelectedItem = hours;
                    // Example: 180 minutes selects Hours and sets the slider to 3; a span above
                    // the hour scale's maximum is clamped to it.
                    sldVisibleTime.Value = Math.Min((int)(visibleTime.TotalMinutes / 60), sldVisibleTime.Maximum);
                }
                else
                {
                    // A span under a minute, e.g. 30 seconds, truncates to 0 and is raised to the
                    // slider minimum.
                    sldVisibleTime.Value = Math.Max((int)totalMinutes, sldVisibleTime.Minimum);
                }
            }
        }

        /// <summary>
        /// Runs 100 ms after the last zoom event and fetches data for the range then shown.
        /// </summary>
        private void ZoomDeBounceOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            var min = _graph.GraphPane.XAxis.Scale.Min;
            var max = _graph.GraphPane.XAxis.Scale.Max;
            
            RequestDataForZoomedGraph(min, max);
        }

        /// <summary>
        /// Zooms the graph for the current visibletimeframe defined by the TrackBar
        /// </summary>
        private void ZoomGraphToDefinedFrame()
        {
            // Same trailing window as UpdateXAxisLimits, but applied unconditionally, so at load
            // the axis starts at now minus _visibleTime before any curve exists.
            var timenow = DateTime.Now;
            var visibletime = new DateTime(timenow.Ticks - _visibleTime.Ticks);
            double min = visibletime.ToOADate();
            double max = DateTime.Now.ToOADate();

            _graph.GraphPane.XAxis.Scale.Min = min;
            _graph.GraphPane.XAxis.Scale.Max = max;
            _graph.Invalidate();
        }

        /// <summary>
        /// Sets up all the values saved in the loadValues field
        /// </summary>
        private void HandleLoadValues()
        {
            if (_loadValues != null)
            {
                Bounds = _loadValues.Bounds;
                this.WindowState = _loadValues.WindowState;
                CurveConfigs = _loadValues.CurveConfigs;
                
                // Drawn configurations go to _drawnCurves before GetCurveConfigsFromCurrentList,
                // which finds no grid rows yet, as rows are only added when a tree node is
                // clicked, and so builds the curves from these saved entries alone.
                foreach (var loadItem in CurveConfigs)
                {
                    if (loadItem.Draw)
                    {
                        _drawnCurves.Add(loadItem);
                    }
                }

                // The link state is restored only for settings that recorded a span; ticking the
                // box raises ChkLoggerSyncCheckedChanged, which sends this window's range.
                if (_loadValues.VisibleTime != 0)
                {
                    IsSynchronized = _loadValues.Synchronized;
                }

                GetCurveConfigsFromCurrentList();

                if (_loadValues.Threshholds != null)
                {
                    Threshholds = _loadValues.Threshholds;
                    UpdateThreshholdList();
                }
                chkShowAlertLimits.Checked = _loadValues.AreAlertThreshholdsVisible;

                HasManualYAxisLimits = _loadValues.HasManualYAxisLimits;

                // The minimum is restored only together with a saved maximum.
                if (_loadValues.YAxisMax != null)
                {
                    YAxisMax = _loadValues.YAxisMax;
                    YAxisMin = _loadValues.YAxisMin;
                }

                // Applies the slider span and rebuilds the curves as a click on Return to Graph
                // would; without a saved time unit the two-minute default stays.
                if (_loadValues.TimeMultiplier != null)
                {
                    BtnReturnClick(null, null);
                }


            }
            else
            {
                // An empty list keeps the Find calls in FillDataFieldList and
                // GetCurveConfigsFromCurrentList from failing on null.
                CurveConfigs = new List<CurveConfiguration>();
            }
        }

        /// <summary>
        /// Double-Click on the graph will open the classic
        /// lower menu and allow you to change the settings.
        /// As long as you are not in this view, the graph
        /// will be scrolling.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseEventArgs"></param>
        /// <returns></returns>
        private bool GraphOnDoubleClickEvent(ZedGraphControl sender, MouseEventArgs mouseEventArgs)
        {
            return ShowConfigView();
        }

        /// <summary>
        /// Changes the view to the Settings Tab control  
        /// </summary>
        /// <returns></returns>
        private bool ShowConfigView()
        {
            // Hides the chart and the config button while the settings tabs show; ApplyConfig
            // reverses this.
            BtnShowConfig.Visible = false;
            _graph.Visible = false;
            tabsSetup.Visible = true;
            // ZedGraph takes true from a mouse event handler as handled and skips its own
            // processing of the double click.
            return true;
        }

        /// <summary>
        /// Rebuilds the grid's columns and rows for _currentFields. Each field uses its saved
        /// configuration if one exists, otherwise a new one with the next default color; the color
        /// index advances for every field, so a field's position decides its default. The Last
        /// Value column shows the newest value from the data adapter, or "None".
        /// </summary>
        private void FillDataFieldList()
        {
            lstParameters.Rows.Clear();
            lstParameters.Columns.Clear();
            ConfigureGridview();
            if (_currentFields != null)
            {
                var i = 0;
                foreach (var field in _currentFields)
                {
                    // SmartDi Value Identifier   E.g.: S32DI1.1 = SensorID, DataIdentifier, FieldIndex 
                    var smartDiValueIdentifier = new ValueIdentifier(field);
                    var defaultcolor = DefaultCurveColors[i].ToArgb();
                    i++;
                    // Wraps after the 25th color back to the first.
                    if (i == DefaultCurveColors.Length)
                        i = 0;

                    var config = CurveConfigs.Find(x => x.SmartDiValue.Equals(smartDiValueIdentifier));

                    if (config == null)
                    {
                        config = new CurveConfiguration();
                        config.Color = defaultcolor;
                    }

                    string val = "None";
                    IDataContainer latest = GetLatest(smartDiValueIdentifier);
                    
                    string name = field.Name;
                    string unit = field.Unit;                    

                    if (latest != null)
                    {
                        var v = latest.GetValue(smartDiValueIdentifier);
                        if (v != null)
                        {
                            val = v.ToString();
                        }
                    }
                    
                    // The array order matches the columns created by ConfigureGridview: channel,
                    // visible, color, last value, unit.
                    var o = new object[] { field, config.Draw, Color.FromArgb(config.Color), val, unit };
                    lstParameters.Rows.Add(o);
                }
            }
        }
        #region Zoom/Pan
        /// <summary>
        /// A user zoom makes this window's range its own again: the external flag is cleared, the
        /// debounce timer restarted so one data request follows the last zoom step, linked viewers
        /// get the new range, and the threshold lines are redrawn to span it.
        /// </summary>
        private void GraphOnZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            _externalZoom = false;
            var scalemin = _graph.GraphPane.XAxis.Scale.Min;
            var scalemax = _graph.GraphPane.XAxis.Scale.Max;
            bool sync = chkLoggerSync.Checked;
            _zoomDeBounce.Stop();
            _zoomDeBounce.Start();
            if (sync)
            {
                SendSync(new LoggerSync(scalemin, scalemax, true));
            }

            DrawThreshholds();
        }

        #endregion
        #region Settings Stuff
        private void BtnReturnClick(object sender, EventArgs e)
        {
            ApplyConfig();
        }

        /// <summary>
        /// Invoke is synchronous, so a caller on another thread waits until the settings are
        /// applied.
        /// </summary>
        private void ApplyConfig()
        {
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(ApplyConfig));
            }
            else
            {
                // Visible time in minutes is the slider value times the unit's Multiplier, e.g. 3
                // with a Multiplier of 60 gives 180; TimeSpan(0, 180, 0) normalizes to three
                // hours.
                var multiplier = sldVisibleTime.Value * TimeMultiplier.Multiplier;
                _visibleTime = new TimeSpan(0, multiplier, 0);

                // Runs before the rebuild below and does nothing while no curve exists yet,
                // leaving the axis to the next refresh.
                UpdateXAxisLimits(false);
                GetCurveConfigsFromCurrentList();
                // Alert lines are read after the rebuild because they follow the drawn curves.
                RetrieveAlertThreshholds();
                _graph.Visible = true;
                tabsSetup.Visible = false;
                // Unchecking manual limits only restores autoscaling; the typed values stay in the
                // text boxes.
                if (chkManualYLimits.Checked)
                {
                    UpdateYAxisLimits();
                }
                else
                {
                    _graph.GraphPane.YAxis.Scale.MinAuto = true;
                    _graph.GraphPane.YAxis.Scale.MaxAuto = true;
                }

                BtnShowConfig.Visible = true;
                _valueGrid.UpdateGrid();
            }
        }
        #endregion
        private void TrvSensorsNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //only get curveconfigs that are being changed at the moment (because of highlight issue)
            if (_currentFields != null)
            {
                GetCurveConfigsFromCurrentList();
            }

            // Only nodes without children lead to a field list: a sensor's first field group or a
            // group's descriptors become _currentFields.
            TreeNode node = e.Node;
            if (node.LastNode == null)
            {
                if (node as SensorNode != null)
                {
                    NmeaSensor sensor = (node as SensorNode).Sensor;
                    if (sensor == null)
                        return;
                    // We only want to show data-configuration for SmartDis with a single value
                    if (sensor as SmartDi != null)
                    {
                        if (sensor.DescriptorCollection.Count != 1)
                        {
                            return;
                        }
                    }
                    _currentFields = sensor.GetFirstDataFieldGroup();
                    FillDataFieldList();
                }
                else
                {
                    if (node as GroupNode != null)
                    {
                        var gn = node as GroupNode;
                        _currentFields = gn.Descriptors;
                        FillDataFieldList();
                    }
                }
            }
        }

        /// <summary>
        /// Switching the unit resets the slider to 1 before applying the new range, e.g. 45 on the
        /// minute scale becomes 1 on the hour scale. The span takes effect only when ApplyConfig
        /// runs.
        /// </summary>
        private void CmbLoggerTimeframesSelectedIndexChanged(object sender, EventArgs e)
        {
            TimeMultiplier mult = cmbLoggerTimeMultipliers.SelectedItem as TimeMultiplier;
            if (mult == null)
                return;
            
            TimeMultiplier = mult;
            sldVisibleTime.Value = 1;
            sldVisibleTime.Minimum = TimeMultiplier.Min;
            sldVisibleTime.Maximum = TimeMultiplier.Max;
        }

        /// <summary>
        /// ApplyConfig reads the slider, not the text box; the box's TextChanged handler writes its
        /// value back to the slider.
        /// </summary>
        private void SldVisibleTimeValueChanged(object sender, EventArgs e)
        {
            grpVisibleTime.Text = String.Format("Visible Time ({0} {1})", sldVisibleTime.Value, TimeMultiplier.Identifier);
            txtbVisibleTime.Text = String.Format("{0}", sldVisibleTime.Value);
        }

        /// <summary>
        /// Linking announces this window's current range; unlinking sends Sync false with a zero
        /// range, which ChangeXAxisLimits treats as an unlink.
        /// </summary>
        private void ChkLoggerSyncCheckedChanged(object sender, EventArgs e)
        {
            if (chkLoggerSync.Checked)
            {
                var min = _graph.GraphPane.XAxis.Scale.Min;
                var max = _graph.GraphPane.XAxis.Scale.Max;

                SendSync(new LoggerSync(min, max, true));
            }
            else
            {
                SendSync(new LoggerSync(0, 0, false));
            }
        }

        /// <summary>
        /// The flag is reset right after SetSync returns, so it only covers calls back into
        /// ChangeXAxisLimits made during SetSync itself.
        /// </summary>
        private void SendSync(LoggerSync sync)
        {
            _sendingSync = true;
            _loggerWindowManager.SetSync(sync);
            _sendingSync = false;
        }

        /// <summary>
        /// Converts the OADate axis limits back to DateTime for the data request.
        /// </summary>
        private void RequestDataForZoomedGraph(double xmin, double xmax)
        {
            var decoded_time_min = DateTime.FromOADate(xmin);
            var decoded_time_max = DateTime.FromOADate(xmax);
            PostDataRequest(decoded_time_min, decoded_time_max);
        }

        /// <summary>
        /// Each grid row replaces the first configuration with the same value identifier in
        /// CurveConfigs and _drawnCurves. Every register and LineItem is then recreated from
        /// _drawnCurves, skipping sensors no longer known, and data for the trailing window is
        /// requested.
        /// </summary>
        private void GetCurveConfigsFromCurrentList()
        {
            foreach (DataGridViewRow row in lstParameters.Rows)
            {
                ValueDescriptor field = ReadColumnAs<ValueDescriptor>(row, "CHN");
                bool draw = ReadColumnAs<bool>(row, "Visible");
                var color = ReadColumnAs<Color>(row, "color");

                var smartDiValue = new ValueIdentifier(field);

                var oldCurveConfig = CurveConfigs.Find(x => x.SmartDiValue.Equals(smartDiValue));
                if (oldCurveConfig != null)
                {
                    CurveConfigs.Remove(oldCurveConfig);
                }

                if (_drawnCurves.Contains(oldCurveConfig))
                    _drawnCurves.Remove(oldCurveConfig);

                var config = new CurveConfiguration();

                config.Color = color.ToArgb();
                config.Draw = draw;
                config.SmartDiValue = smartDiValue;

                CurveConfigs.Add(config);
                if (config.Draw)
                {
                    _drawnCurves.Add(config);
                }
            }

            _graph.GraphPane.CurveList.Clear();
            _curves.Clear();
            foreach (var curveConfig in _drawnCurves)
            {
                if (curveConfig.Draw)
                {
                    try
                    {

                        var dataIdentifier = curveConfig.SmartDiValue.DataIdentifier;
                        var sensor = _sensorManagement.GetSensorById(curveConfig.SmartDiValue.SensorID);
                        if (sensor == null)
                        {
                            continue;
                        }
                        int fieldIndex = curveConfig.SmartDiValue.FieldIndex;

                        var fieldName = sensor.GetFieldName(curveConfig.SmartDiValue);
                        var unit = sensor.GetFieldUnit(curveConfig.SmartDiValue);

                        // Example: sensor name "Probe", field "Depth", unit "m" give "Probe.Depth
                        // (m)"; GetCurveTitle builds the same text so UpdateGraph can notice
                        // renames.
                        string curveTitle = string.Format("{0}.{1}", sensor.CustomName, fieldName);
                        if (!String.IsNullOrEmpty(unit))
                        {
                            curveTitle += string.Format(" ({0})", unit);
                        }

                        // The identifier is rebuilt from the sensor's current ID with the saved
                        // data identifier and field index.
                        var smartDiValueID = new ValueIdentifier(sensor.ID, dataIdentifier, fieldIndex);
                        var register = new CurveRegister
                        {
                            Title = curveTitle,
                            SmartDiValueID = smartDiValueID,
                            Color = Color.FromArgb(curveConfig.Color),
                            LineType = LineType.Normal,
                            SymbolType = SymbolType.None,
                            Points = new PointPairList(),
                            Linewidth = 2,
                            IsDisplayable = true
                        };
                        _curves.Add(register);
                    }
                    catch (Exception ex)
                    {
                        // A failure for one curve is shown in an ExceptionViewer and that curve is
                        // left out; the others are still built.
                        var viewer = new ExceptionViewer("", ex);
                        viewer.Show();
                    }
                }
            }

            // LineItems are added in _curves order, so register i matches curve i in CurveList.
            foreach (var curve in _curves)
            {
                _graph.GraphPane.CurveList.Add(new LineItem(curve.Title, curve.Points, curve.Color, curve.SymbolType,
                                                            curve.Linewidth));
            }

            lock (_key)
            {
                PostDataRequest(_visibleTime);
            }
        }

        /// <summary>
        /// Generates the title for a given curve-register, which is ment to show up in the graph
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private string GetCurveTitle(CurveRegister curve)
        {
            // Returns null when the sensor is gone. As a side effect the value grid gets the name
            // without unit, e.g. "Probe.Depth", while "Probe.Depth (m)" is returned for the graph.
            var sensor = _sensorManagement.GetSensorById(curve.SmartDiValueID.SensorID);
            if (sensor == null)
                return null;

            var fieldName = sensor.GetFieldName(curve.SmartDiValueID);
            var unit = sensor.GetFieldUnit(curve.SmartDiValueID);

            string curveTitle = string.Format("{0}.{1}", sensor.CustomName, fieldName);

            _valueGrid.UpdateValue(curve.SmartDiValueID, curveTitle, unit);
            if (!string.IsNullOrEmpty(unit))
            {
                curveTitle += string.Format(" ({0})", unit);
            }

            return curveTitle;
        }

        #region TreeBuilder
        private void UpdateTreeNodes()
        {
            if (this.InvokeRequired)
            {
                // EndInvoke(BeginInvoke(...)) blocks the calling thread until the UI thread has
                // rebuilt the tree.
                EndInvoke(BeginInvoke(new MethodInvoker(UpdateTreeNodes)));
            }
            else
            {
                // BeginUpdate and EndUpdate suppress repainting while all nodes are replaced.
                trvSensors.BeginUpdate();
                trvSensors.Nodes.Clear();
                trvSensors.Nodes.AddRange(TreeBuilder.Build(Context, TreeDepth.Datasets));
                trvSensors.EndUpdate();
            }
        }
        #endregion

        #region DataGrid

        private void ConfigureGridview()
        {
            // The names CHN, Visible and color are the keys ReadColumnAs uses to read rows back,
            // so GetCurveConfigsFromCurrentList depends on them.
            var chnIndex = lstParameters.Columns.Add("CHN", "Channel");
            lstParameters.Columns[chnIndex].ReadOnly = true;

            var visibleCheckBox = new DataGridViewCheckBoxColumn
                                      {
                                          Name = "Visible",
                                          HeaderText = "Visible"
                                      };


            visibleCheckBox.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
            lstParameters.Columns.Add(visibleCheckBox);


            // Custom Color-Column
            var colorColumn = new ColorColumn
                                  {
                                      Name = "color",
                                      HeaderText = "Color"
                                  };
            colorColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
            lstParameters.Columns.Add(colorColumn);

            var valueIndex = lstParameters.Columns.Add("current", "Last Value");
            lstParameters.Columns[valueIndex].ReadOnly = true;

            var unitIndex = lstParameters.Columns.Add("unit", "Unit");
            lstParameters.Columns[unitIndex].ReadOnly = true;


            #region NotImplementedFeature
            // ComboBox to select line style
            var styleCombo = new DataGridViewComboBoxColumn();
            styleCombo.Name = "LineStyle";
            styleCombo.HeaderText = "LineStyle";
            styleCombo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
            styleCombo.ValueType = typeof(string);
            #endregion
        }

        #endregion

        /// <summary>
        /// Returns a matching IDataContainer for a given Smart Di Value Id.
        /// </summary>
        /// <param name="smartDiValueIdentifier"></param>
        /// <returns></returns>
        private IDataContainer GetLatest(ValueIdentifier smartDiValueIdentifier)
        {
           // FillDataFieldList treats a null result as no value and shows "None".
           return _dataAdapter.GetLatestContainingValue(smartDiValueIdentifier);
        }

        /// <summary>
        /// Reads a cell by column name. An empty cell gives default(T), e.g. false for an unticked
        /// Visible box; Convert.ChangeType converts IConvertible values, and a cell already holding
        /// a Color or ValueDescriptor comes back as that type.
        /// </summary>
        private T ReadColumnAs<T>(DataGridViewRow row, string colname)
        {
            var val = row.Cells[lstParameters.Columns.IndexOf(lstParameters.Columns[colname])].Value;
            if (val == null)
                return default(T);
            return (T) Convert.ChangeType(val, typeof (T));
        }
       
        #region Properties
        /// <summary>
        /// Setting it changes only the field; the axis follows at the next UpdateXAxisLimits, and
        /// ApplyConfig overwrites it from the slider.
        /// </summary>
        public TimeSpan VisibleTime
        {
            get { return _visibleTime; }
            set { _visibleTime = value; }
        }

        /// <summary>
        /// Setting this raises the check box's CheckedChanged when the state changes, which sends a
        /// link or unlink message.
        /// </summary>
        public bool IsSynchronized
        {
            get { return chkLoggerSync.Checked; }
            set { chkLoggerSync.Checked = value; }
        }

        private void TxtTitleTextChanged(object sender, EventArgs e)
        {
            // Any non-empty text becomes the caption; an empty box restores DefaultTitle.
            if (txtTitle.Text != "")
            {
                Text = txtTitle.Text;
            }
            if (txtTitle.Text == "")
            {
                Text = DefaultTitle;
            }
        }

        public bool AreAlertThreshholdsVisible
        {
            get { return chkShowAlertLimits.Checked; }
            set { chkShowAlertLimits.Checked = value; }
        }

        public bool HasManualYAxisLimits
        {
            get { return chkManualYLimits.Checked; }
            set { chkManualYLimits.Checked = value; }
        }

        /// <summary>
        /// Raw text of the limit box, parsed only in UpdateYAxisLimits.
        /// </summary>
        public string YAxisMax
        {
            get { return txtYAxisMaximum.Text; }
            set { txtYAxisMaximum.Text = value; }
        }
        public string YAxisMin
        {
            get { return txtYAxisMinimum.Text; }
            set { txtYAxisMinimum.Text = value; }
        }

        /// <summary>
        /// Set by the time-unit combo box handler and from saved settings; ApplyConfig multiplies
        /// the slider value by its Multiplier.
        /// </summary>
        public TimeMultiplier TimeMultiplier { get; set; }
        #endregion

        #region Threshholds
        private void CmdAddThreshholdClick(object sender, EventArgs e)
        {
            double value;
            if (!double.TryParse(txtThreshholdValue.Text, out value))
            {
                MessageBox.Show("The value entered for the threshold is not parseable.");
                return;
            }
            // The color comes from the picture box, set through PctThreshholdColorClick; the line
            // appears at the next redraw.
            Color c = pctThreshholdColor.BackColor;

            Threshholds.Add(new Threshhold(value, c));
            UpdateThreshholdList();
        }

        private void UpdateThreshholdList()
        {
            lstThreshhold.Items.Clear();

            foreach (Threshhold t in Threshholds)
            {
                // Format "#.#" shows at most one decimal, e.g. 12.34 as "12.3", 0.5 as ".5" and 0
                // as an empty label.
                var item = new ListViewItem(String.Format("{0:#.#}", t.Value));
                var subitem = new ListViewItem.ListViewSubItem{BackColor = t.GetColor()};
                // Turned off so the color sub-item can show its own background.
                item.UseItemStyleForSubItems = false;
                item.SubItems.Add(subitem);
                lstThreshhold.Items.Add(item);
            }
        }
        private void PctThreshholdColorClick(object sender, EventArgs e)
        {
            var cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                pctThreshholdColor.BackColor = cd.Color;
            }
        }
        private void CmdRemoveThreshholdClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one index is selected; it equals the position in
            // Threshholds because UpdateThreshholdList adds items in list order.
            ListView.SelectedIndexCollection indexCollection = lstThreshhold.SelectedIndices;
            if (indexCollection.Count > 0)
            {
                Threshholds.RemoveAt(indexCollection[0]);
                UpdateThreshholdList();
            }
        }

        /// <summary>
        /// Reads out configured alarms from the AlertManagement and displays the red alert limits
        /// in the primary logger view.
        /// </summary>
        private void RetrieveAlertThreshholds()
        {
            // For each drawn curve, each alert condition on the same value adds red lines: one at
            // TargetValue for GreaterThan and LessThan, two at TargetValue and TargetValue2 for
            // NotBetween; other compare methods add none. Two curves with the same identifier add
            // the lines twice.
            _alertThreshholds.Clear();
            var alertConditions = _alertManagement.Conditions;
            foreach (var curve in _curves)
            {
                var curve1 = curve;
                var conditions = alertConditions.FindAll(c => c.ValueIdentifier.Equals(curve1.SmartDiValueID));

                //conditions exist
                foreach (var alertCondition in conditions)
                {
                    switch (alertCondition.CompareMethod)
                    {
                        case CompareMethod.GreaterThan:
                        case CompareMethod.LessThan:

                            var threshhold = new Threshhold(alertCondition.Name,
                                                            Convert.ToDouble(alertCondition.TargetValue), Color.Red);
                            _alertThreshholds.Add(threshhold);


                            break;

                        case CompareMethod.NotBetween:

                            var alarmMaxCurveColor = new Threshhold(alertCondition.Name,
                                                                    Convert.ToDouble(alertCondition.TargetValue),
                                                                    Color.Red);
                            var alarmMinCurveColor = new Threshhold(alertCondition.Name,
                                                                    Convert.ToDouble(alertCondition.TargetValue2),
                                                                    Color.Red);
                            _alertThreshholds.Add(alarmMaxCurveColor);
                            _alertThreshholds.Add(alarmMinCurveColor);

                            break;
                    }
                }
            }
        }
        #endregion

        private void BtnShowConfigClick(object sender, EventArgs e)
        {
            ShowConfigView();
        }

        private void BtnShowNumbersClick(object sender, EventArgs e)
        {
            // Refreshes the grid, then shows exactly one of the chart and the value grid.
            _valueGrid.UpdateGrid();
            _graph.Visible = !_graph.Visible;
            _wpfContainer.Visible = !_graph.Visible;
        }

        private void txtbVisibleTime_TextChanged(object sender, EventArgs e)
        {
            int result;
            // A whole number within the slider range moves the slider; anything else, e.g. an
            // empty box or "abc", snaps to the minimum and the box is rewritten with it.
            if(int.TryParse(txtbVisibleTime.Text, out result) && result >= sldVisibleTime.Minimum && result <= sldVisibleTime.Maximum)
            {
                sldVisibleTime.Value = int.Parse(txtbVisibleTime.Text);  
            }
            else
            {
                sldVisibleTime.Value = sldVisibleTime.Minimum;
                txtbVisibleTime.Text = sldVisibleTime.Value.ToString();
            }
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private TabControl tabsSetup;
        private TabPage tbpSignals;
        private Panel pnlConfig;
        private DataGridView lstParameters;
        private Panel panel1;
        private TreeView trvSensors;
        private Button btnReturn;
        private TabPage tbpSettings;
        private GroupBox grpSettings;
        private GroupBox grpVisibleTime;
        private TrackBar sldVisibleTime;
        private GroupBox grpAdditionalSettings;
        private ToolTip tTipInfo;
        private GroupBox grpLegend;
        private ComboBox cmbLegendStyle;
        private GroupBox groupBox2;
        private CheckBox chkLoggerSync;
        private Button btnReturn2;
        private System.Windows.Forms.Label label1;
        private Button button1;
        private GroupBox groupBox1;
        private TextBox txtTitle;
        private GroupBox grpThreshholds;
        private System.Windows.Forms.Label label2;
        private Button cmdRemoveThreshhold;
        private Button cmdAddThreshhold;
        private PictureBox pctThreshholdColor;
        private TextBox txtThreshholdValue;
        private ListView lstThreshhold;
        private ColumnHeader clmThreshhold;
        private ColumnHeader clmColor;
        private CheckBox chkShowAlertLimits;
        private GroupBox grpYAxisSettings;
        private CheckBox chkManualYLimits;
        private TextBox txtYAxisMaximum;
        private TextBox txtYAxisMinimum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private ComboBox cmbLoggerTimeMultipliers;
        private Button BtnShowConfig;
        private Button btnShowNumbers;
        private TextBox txtbVisibleTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the designer controls and wires their handlers, including Load,
        /// FormClosing and the combo box handler that InitializeTimeMultipliers relies on; the
        /// slider starts with the range 1 to 60.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmLogger));
            this.tTipInfo = new ToolTip(this.components);
            this.sldVisibleTime = new TrackBar();
            this.chkLoggerSync = new CheckBox();
            this.BtnShowConfig = new Button();
            this.btnShowNumbers = new Button();
            this.tabsSetup = new TabControl();
            this.tbpSettings = new TabPage();
            this.grpSettings = new GroupBox();
            this.grpThreshholds = new GroupBox();
            this.chkShowAlertLimits = new CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRemoveThreshhold = new Button();
            this.cmdAddThreshhold = new Button();
            this.pctThreshholdColor = new PictureBox();
            this.txtThreshholdValue = new TextBox();
            this.lstThreshhold = new ListView();
            this.clmThreshhold = new ColumnHeader();
            this.clmColor = new ColumnHeader();
            this.grpVisibleTime = new GroupBox();
            this.txtbVisibleTime = new TextBox();
            this.cmbLoggerTimeMultipliers = new ComboBox();
            this.grpAdditionalSettings = new GroupBox();
            this.grpLegend = new GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new Button();
            this.cmbLegendStyle = new ComboBox();
            this.grpYAxisSettings = new GroupBox();
            this.txtYAxisMaximum = new TextBox();
            this.txtYAxisMinimum = new TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkManualYLimits = new CheckBox();
            this.btnReturn2 = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.txtTitle = new TextBox();
            this.tbpSignals = new TabPage();
            this.pnlConfig = new Panel();
            this.lstParameters = new DataGridView();
            this.panel1 = new Panel();
            this.trvSensors = new TreeView();
            this.btnReturn = new Button();
            ((ISupportInitialize)(this.sldVisibleTime)).BeginInit();
            this.tabsSetup.SuspendLayout();
            this.tbpSettings.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.grpThreshholds.SuspendLayout();
            ((ISupportInitialize)(this.pctThreshholdColor)).BeginInit();
            this.grpVisibleTime.SuspendLayout();
            this.grpAdditionalSettings.SuspendLayout();
            this.grpLegend.SuspendLayout();
            this.grpYAxisSettings.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tbpSignals.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            ((ISupportInitialize)(this.lstParameters)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sldVisibleTime
            // 
            this.sldVisibleTime.BackColor = SystemColors.ControlLightLight;
            this.sldVisibleTime.Location = new Point(18, 74);
            this.sldVisibleTime.Maximum = 60;
            this.sldVisibleTime.Minimum = 1;
            this.sldVisibleTime.Name = "sldVisibleTime";
            this.sldVisibleTime.Size = new Size(452, 45);
            this.sldVisibleTime.TabIndex = 0;
            this.tTipInfo.SetToolTip(this.sldVisibleTime, "Use this slider to select the visible, \r\nscrolling timeframe for this Dataviewer.");
            this.sldVisibleTime.Value = 1;
            this.sldVisibleTime.ValueChanged += new EventHandler(this.SldVisibleTimeValueChanged);
            // 
            // chkLoggerSync
            // 
            this.chkLoggerSync.AutoSize = true;
            this.chkLoggerSync.Location = new Point(6, 19);
            this.chkLoggerSync.Name = "chkLoggerSync";
            this.chkLoggerSync.Size = new Size(153, 17);
            this.chkLoggerSync.TabIndex = 1;
            this.chkLoggerSync.Text = "Link all Dataviewers X-Axis";
            this.tTipInfo.SetToolTip(this.chkLoggerSync, "If checked, all open Dataviewer windows\r\nwill synchronize their time-axis.\r\nSo if you zoom in one, all windows will\r\nchange to display the selected timeframe.");
            this.chkLoggerSync.UseVisualStyleBackColor = true;
            this.chkLoggerSync.CheckedChanged += new EventHandler(this.ChkLoggerSyncCheckedChanged);
            // 
            // BtnShowConfig
            // 
            this.BtnShowConfig.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnShowConfig.Image = (Image)resources.GetObject("BtnShowConfig.Image");
            this.BtnShowConfig.Location = new Point(740, 1);
            this.BtnShowConfig.Name = "BtnShowConfig";
            this.BtnShowConfig.Size = new Size(32, 31);
            this.BtnShowConfig.TabIndex = 4;
            this.tTipInfo.SetToolTip(this.BtnShowConfig, "Show Configuration");
            this.BtnShowConfig.UseVisualStyleBackColor = true;
            this.BtnShowConfig.Click += new EventHandler(this.BtnShowConfigClick);
            // 
            // btnShowNumbers
            // 
            this.btnShowNumbers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnShowNumbers.Image = (Image)resources.GetObject("btnShowNumbers.Image");
            this.btnShowNumbers.Location = new Point(707, 1);
            this.btnShowNumbers.Name = "btnShowNumbers";
            this.btnShowNumbers.Size = new Size(32, 31);
            this.btnShowNumbers.TabIndex = 5;
            this.tTipInfo.SetToolTip(this.btnShowNumbers, "Switch between numeric and curve view");
            this.btnShowNumbers.UseVisualStyleBackColor = true;
            this.btnShowNumbers.Click += new EventHandler(this.BtnShowNumbersClick);
            // 
            // tabsSetup
            // 
            this.tabsSetup.Controls.Add(this.tbpSettings);
            this.tabsSetup.Controls.Add(this.tbpSignals);
            this.tabsSetup.Dock = DockStyle.Fill;
            this.tabsSetup.Location = new Point(0, 0);
            this.tabsSetup.Name = "tabsSetup";
            this.tabsSetup.SelectedIndex = 0;
            this.tabsSetup.Size = new Size(777, 528);
            this.tabsSetup.TabIndex = 0;
            this.tabsSetup.Visible = false;
            // 
            // tbpSettings
            // 
            this.tbpSettings.Controls.Add(this.grpSettings);
            this.tbpSettings.Location = new Point(4, 22);
            this.tbpSettings.Name = "tbpSettings";
            this.tbpSettings.Padding = new Padding(3);
            this.tbpSettings.Size = new Size(769, 502);
            this.tbpSettings.TabIndex = 1;
            this.tbpSettings.Text = "Settings";
            this.tbpSettings.UseVisualStyleBackColor = true;
            // 
            // grpSettings
            // 
            this.grpSettings.BackColor = Color.Transparent;
            this.grpSettings.Controls.Add(this.grpThreshholds);
            this.grpSettings.Controls.Add(this.grpVisibleTime);
            this.grpSettings.Controls.Add(this.grpAdditionalSettings);
            this.grpSettings.Dock = DockStyle.Fill;
            this.grpSettings.Location = new Point(3, 3);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new Size(763, 496);
            this.grpSettings.TabIndex = 0;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Graph Setup";
            // 
            // grpThreshholds
            // 
            this.grpThreshholds.Controls.Add(this.chkShowAlertLimits);
            this.grpThreshholds.Controls.Add(this.label2);
            this.grpThreshholds.Controls.Add(this.cmdRemoveThreshhold);
            this.grpThreshholds.Controls.Add(this.cmdAddThreshhold);
            this.grpThreshholds.Controls.Add(this.pctThreshholdColor);
            this.grpThreshholds.Controls.Add(this.txtThreshholdValue);
            this.grpThreshholds.Controls.Add(this.lstThreshhold);
            this.grpThreshholds.Dock = DockStyle.Top;
            this.grpThreshholds.Location = new Point(284, 137);
            this.grpThreshholds.Name = "grpThreshholds";
            this.grpThreshholds.Size = new Size(476, 231);
            this.grpThreshholds.TabIndex = 3;
            this.grpThreshholds.TabStop = false;
            this.grpThreshholds.Text = "Threshhold Marks";
            // 
            // chkShowAlertLimits
            // 
            this.chkShowAlertLimits.AutoSize = true;
            this.chkShowAlertLimits.Location = new Point(9, 20);
            this.chkShowAlertLimits.Name = "chkShowAlertLimits";
            this.chkShowAlertLimits.Size = new Size(106, 17);
            this.chkShowAlertLimits.TabIndex = 6;
            this.chkShowAlertLimits.Text = "Show Alert Limits";
            this.chkShowAlertLimits.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new Size(158, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Create custom threshhold line at";
            // 
            // cmdRemoveThreshhold
            // 
            this.cmdRemoveThreshhold.Location = new Point(112, 90);
            this.cmdRemoveThreshhold.Name = "cmdRemoveThreshhold";
            this.cmdRemoveThreshhold.Size = new Size(75, 23);
            this.cmdRemoveThreshhold.TabIndex = 4;
            this.cmdRemoveThreshhold.Text = "Remove <-";
            this.cmdRemoveThreshhold.UseVisualStyleBackColor = true;
            this.cmdRemoveThreshhold.Click += new EventHandler(this.CmdRemoveThreshholdClick);
            // 
            // cmdAddThreshhold
            // 
            this.cmdAddThreshhold.Location = new Point(112, 61);
            this.cmdAddThreshhold.Name = "cmdAddThreshhold";
            this.cmdAddThreshhold.Size = new Size(75, 23);
            this.cmdAddThreshhold.TabIndex = 3;
            this.cmdAddThreshhold.Text = "Add ->";
            this.cmdAddThreshhold.UseVisualStyleBackColor = true;
            this.cmdAddThreshhold.Click += new EventHandler(this.CmdAddThreshholdClick);
            // 
            // pctThreshholdColor
            // 
            this.pctThreshholdColor.BackColor = Color.Red;
            this.pctThreshholdColor.BorderStyle = BorderStyle.FixedSingle;
            this.pctThreshholdColor.Location = new Point(86, 63);
            this.pctThreshholdColor.Name = "pctThreshholdColor";
            this.pctThreshholdColor.Size = new Size(20, 20);
            this.pctThreshholdColor.TabIndex = 2;
            this.pctThreshholdColor.TabStop = false;
            this.pctThreshholdColor.Click += new EventHandler(this.PctThreshholdColorClick);
            // 
            // txtThreshholdValue
            // 
            this.txtThreshholdValue.Location = new Point(6, 63);
            this.txtThreshholdValue.Name = "txtThreshholdValue";
            this.txtThreshholdValue.Size = new Size(74, 20);
            this.txtThreshholdValue.TabIndex = 1;
            this.txtThreshholdValue.Text = "0";
            this.txtThreshholdValue.TextAlign = HorizontalAlignment.Center;
            // 
            // lstThreshhold
            // 
            this.lstThreshhold.Columns.AddRange(new ColumnHeader[] { this.clmThreshhold, this.clmColor });
            this.lstThreshhold.Dock = DockStyle.Right;
            this.lstThreshhold.FullRowSelect = true;
            this.lstThreshhold.HeaderStyle = ColumnHeaderStyle.None;
            this.lstThreshhold.Location = new Point(193, 16);
            this.lstThreshhold.MultiSelect = false;
            this.lstThreshhold.Name = "lstThreshhold";
            this.lstThreshhold.Size = new Size(280, 212);
            this.lstThreshhold.TabIndex = 0;
            this.lstThreshhold.UseCompatibleStateImageBehavior = false;
            this.lstThreshhold.View = View.Details;
            // 
            // clmThreshhold
            // 
            this.clmThreshhold.Text = "Threshholds";
            this.clmThreshhold.Width = 200;
            // 
            // clmColor
            // 
            this.clmColor.Width = 40;
            // 
            // grpVisibleTime
            // 
            this.grpVisibleTime.Controls.Add(this.sldVisibleTime);
            this.grpVisibleTime.Controls.Add(this.txtbVisibleTime);
            this.grpVisibleTime.Controls.Add(this.cmbLoggerTimeMultipliers);
            this.grpVisibleTime.Dock = DockStyle.Top;
            this.grpVisibleTime.Location = new Point(284, 16);
            this.grpVisibleTime.Name = "grpVisibleTime";
            this.grpVisibleTime.Size = new Size(476, 121);
            this.grpVisibleTime.TabIndex = 0;
            this.grpVisibleTime.TabStop = false;
            this.grpVisibleTime.Text = "Visible Time";
            // 
            // txtbVisibleTime
            // 
            this.txtbVisibleTime.Location = new Point(18, 35);
            this.txtbVisibleTime.Name = "txtbVisibleTime";
            this.txtbVisibleTime.RightToLeft = RightToLeft.No;
            this.txtbVisibleTime.Size = new Size(121, 20);
            this.txtbVisibleTime.TabIndex = 3;
            this.txtbVisibleTime.TextAlign = HorizontalAlignment.Right;
            this.txtbVisibleTime.TextChanged += new EventHandler(this.txtbVisibleTime_TextChanged);
            // 
            // cmbLoggerTimeMultipliers
            // 
            this.cmbLoggerTimeMultipliers.Cursor = Cursors.No;
            this.cmbLoggerTimeMultipliers.FormattingEnabled = true;
            this.cmbLoggerTimeMultipliers.Location = new Point(154, 35);
            this.cmbLoggerTimeMultipliers.Name = "cmbLoggerTimeMultipliers";
            this.cmbLoggerTimeMultipliers.Size = new Size(121, 21);
            this.cmbLoggerTimeMultipliers.TabIndex = 1;
            this.cmbLoggerTimeMultipliers.SelectedIndexChanged += new EventHandler(this.CmbLoggerTimeframesSelectedIndexChanged);
            // 
            // grpAdditionalSettings
            // 
            this.grpAdditionalSettings.Controls.Add(this.grpLegend);
            this.grpAdditionalSettings.Controls.Add(this.grpYAxisSettings);
            this.grpAdditionalSettings.Controls.Add(this.btnReturn2);
            this.grpAdditionalSettings.Controls.Add(this.groupBox2);
            this.grpAdditionalSettings.Controls.Add(this.groupBox1);
            this.grpAdditionalSettings.Dock = DockStyle.Left;
            this.grpAdditionalSettings.Location = new Point(3, 16);
            this.grpAdditionalSettings.Name = "grpAdditionalSettings";
            this.grpAdditionalSettings.Size = new Size(281, 477);
            this.grpAdditionalSettings.TabIndex = 2;
            this.grpAdditionalSettings.TabStop = false;
            this.grpAdditionalSettings.Text = "Additional Settings";
            // 
            // grpLegend
            // 
            this.grpLegend.Controls.Add(this.label1);
            this.grpLegend.Controls.Add(this.button1);
            this.grpLegend.Controls.Add(this.cmbLegendStyle);
            this.grpLegend.Dock = DockStyle.Top;
            this.grpLegend.Location = new Point(3, 193);
            this.grpLegend.Name = "grpLegend";
            this.grpLegend.Size = new Size(275, 142);
            this.grpLegend.TabIndex = 2;
            this.grpLegend.TabStop = false;
            this.grpLegend.Text = "Legend";
            this.grpLegend.Visible = false;
            // 
            // label1
            // 
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Location = new Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(5);
            this.label1.Size = new Size(162, 45);
            this.label1.TabIndex = 4;
            this.label1.Text = "Font AaBbCc";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new Point(174, 51);
            this.button1.Name = "button1";
            this.button1.Size = new Size(98, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Change Font";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cmbLegendStyle
            // 
            this.cmbLegendStyle.Dock = DockStyle.Top;
            this.cmbLegendStyle.FormattingEnabled = true;
            this.cmbLegendStyle.Items.AddRange(new object[] {
                "Show Legend",
                "Show Signalnames in Window Title",
                "None"});
            this.cmbLegendStyle.Location = new Point(3, 16);
            this.cmbLegendStyle.Name = "cmbLegendStyle";
            this.cmbLegendStyle.Size = new Size(269, 21);
            this.cmbLegendStyle.TabIndex = 0;
            // 
            // grpYAxisSettings
            // 
            this.grpYAxisSettings.Controls.Add(this.txtYAxisMaximum);
            this.grpYAxisSettings.Controls.Add(this.txtYAxisMinimum);
            this.grpYAxisSettings.Controls.Add(this.label4);
            this.grpYAxisSettings.Controls.Add(this.label3);
            this.grpYAxisSettings.Controls.Add(this.chkManualYLimits);
            this.grpYAxisSettings.Dock = DockStyle.Top;
            this.grpYAxisSettings.Location = new Point(3, 108);
            this.grpYAxisSettings.Name = "grpYAxisSettings";
            this.grpYAxisSettings.Size = new Size(275, 85);
            this.grpYAxisSettings.TabIndex = 5;
            this.grpYAxisSettings.TabStop = false;
            this.grpYAxisSettings.Text = "Y-Axis Settings";
            // 
            // txtYAxisMaximum
            // 
            this.txtYAxisMaximum.Location = new Point(115, 55);
            this.txtYAxisMaximum.Name = "txtYAxisMaximum";
            this.txtYAxisMaximum.Size = new Size(100, 20);
            this.txtYAxisMaximum.TabIndex = 4;
            this.txtYAxisMaximum.Text = "100";
            // 
            // txtYAxisMinimum
            // 
            this.txtYAxisMinimum.Location = new Point(9, 55);
            this.txtYAxisMinimum.Name = "txtYAxisMinimum";
            this.txtYAxisMinimum.Size = new Size(100, 20);
            this.txtYAxisMinimum.TabIndex = 3;
            this.txtYAxisMinimum.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(117, 39);
            this.label4.Name = "label4";
            this.label4.Size = new Size(51, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Maximum";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 39);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Minimum";
            // 
            // chkManualYLimits
            // 
            this.chkManualYLimits.AutoSize = true;
            this.chkManualYLimits.Location = new Point(6, 19);
            this.chkManualYLimits.Name = "chkManualYLimits";
            this.chkManualYLimits.Size = new Size(122, 17);
            this.chkManualYLimits.TabIndex = 0;
            this.chkManualYLimits.Text = "Manual Y-Axis Limits";
            this.chkManualYLimits.UseVisualStyleBackColor = true;
            // 
            // btnReturn2
            // 
            this.btnReturn2.Dock = DockStyle.Bottom;
            this.btnReturn2.Location = new Point(3, 442);
            this.btnReturn2.Name = "btnReturn2";
            this.btnReturn2.Size = new Size(275, 32);
            this.btnReturn2.TabIndex = 3;
            this.btnReturn2.Text = "Return to graph";
            this.btnReturn2.UseVisualStyleBackColor = true;
            this.btnReturn2.Click += new EventHandler(this.BtnReturnClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkLoggerSync);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Location = new Point(3, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(275, 44);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Synchronization";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTitle);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(275, 48);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Custom Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new Point(6, 19);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(263, 20);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.TextChanged += new EventHandler(this.TxtTitleTextChanged);
            // 
            // tbpSignals
            // 
            this.tbpSignals.Controls.Add(this.pnlConfig);
            this.tbpSignals.Location = new Point(4, 22);
            this.tbpSignals.Name = "tbpSignals";
            this.tbpSignals.Padding = new Padding(3);
            this.tbpSignals.Size = new Size(769, 502);
            this.tbpSignals.TabIndex = 0;
            this.tbpSignals.Text = "Signals";
            this.tbpSignals.UseVisualStyleBackColor = true;
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.lstParameters);
            this.pnlConfig.Controls.Add(this.panel1);
            this.pnlConfig.Dock = DockStyle.Fill;
            this.pnlConfig.Location = new Point(3, 3);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new Size(763, 496);
            this.pnlConfig.TabIndex = 1;
            // 
            // lstParameters
            // 
            this.lstParameters.AllowUserToAddRows = false;
            this.lstParameters.AllowUserToDeleteRows = false;
            this.lstParameters.AllowUserToResizeRows = false;
            this.lstParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.lstParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstParameters.Dock = DockStyle.Fill;
            this.lstParameters.Location = new Point(200, 0);
            this.lstParameters.Name = "lstParameters";
            this.lstParameters.Size = new Size(563, 496);
            this.lstParameters.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.trvSensors);
            this.panel1.Controls.Add(this.btnReturn);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 496);
            this.panel1.TabIndex = 2;
            // 
            // trvSensors
            // 
            this.trvSensors.Dock = DockStyle.Fill;
            this.trvSensors.Location = new Point(0, 0);
            this.trvSensors.Name = "trvSensors";
            this.trvSensors.Size = new Size(200, 464);
            this.trvSensors.TabIndex = 2;
            this.trvSensors.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.TrvSensorsNodeMouseClick);
            // 
            // btnReturn
            // 
            this.btnReturn.Dock = DockStyle.Bottom;
            this.btnReturn.Location = new Point(0, 464);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new Size(200, 32);
            this.btnReturn.TabIndex = 0;
            this.btnReturn.Text = "Return to Graph";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new EventHandler(this.BtnReturnClick);
            // 
            // FrmLogger
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(777, 528);
            this.Controls.Add(this.tabsSetup);
            this.Controls.Add(this.BtnShowConfig);
            this.Controls.Add(this.btnShowNumbers);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmLogger";
            this.Text = "Realtime Data";
            this.FormClosing += new FormClosingEventHandler(this.FrmLoggerFormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmLoggerFormClosed);
            this.Load += new EventHandler(this.FrmLoggerLoad);
            ((ISupportInitialize)(this.sldVisibleTime)).EndInit();
            this.tabsSetup.ResumeLayout(false);
            this.tbpSettings.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.grpThreshholds.ResumeLayout(false);
            this.grpThreshholds.PerformLayout();
            ((ISupportInitialize)(this.pctThreshholdColor)).EndInit();
            this.grpVisibleTime.ResumeLayout(false);
            this.grpVisibleTime.PerformLayout();
            this.grpAdditionalSettings.ResumeLayout(false);
            this.grpLegend.ResumeLayout(false);
            this.grpYAxisSettings.ResumeLayout(false);
            this.grpYAxisSettings.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tbpSignals.ResumeLayout(false);
            this.pnlConfig.ResumeLayout(false);
            ((ISupportInitialize)(this.lstParameters)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    
}
