/*
 * Lets the user pick serial ports, baud rates and LAN devices, searches them for sensors, and
 * registers the finds the user keeps. Load fetches the services, lists the ports with their
 * baud-rate boxes and shows the LAN group, so it must run before any search. The LAN device list
 * comes from the system ARP table ("arp -a"), refreshed after a ping sweep, plus any address that
 * sweep reports. Search creates one SensorSearch per checked port and, if enabled, one
 * LANsensorSearch on its own thread; every completion ends in SearchOnSearchComplete, which waits
 * for all of them and then builds a check box per result on the UI thread. Establishing
 * connections keeps the checked results and registers each with SensorManagement, asking for an ID
 * where none was read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Model;
using OceanView.Model.Ethernet;
using OceanView.Model.Helpers;
using OceanView.Properties;

namespace OceanView.Dialog
{
    /// <summary>
    /// Holds the designer controls and all handlers of the dialog; the nested IPInfo and LANSensor
    /// types carry ARP rows and LAN finds.
    /// </summary>
    public class FrmSearchSensors : FormBase
    {
        /// <summary>
        /// Set in Load from the service context; supplies the port set in _ports.
        /// </summary>
        private SerialPortManager _serialportManager;
        /// <summary>
        /// Supplied by the caller; each value becomes a BaudBox that starts checked.
        /// </summary>
        private readonly List<int> _baudratesToDisplay;
        /// <summary>
        /// Only PortBox controls go in here, in the order of _ports; BtnSearchClick walks it to
        /// find the checked ports and the sensor already bound to each.
        /// </summary>
        private readonly List<System.Windows.Forms.Control> _boxes = new List<System.Windows.Forms.Control>(); //This is list of ports that use Serial Communication with a group of sensors from convention Usb- or Rs-232 port
        /// <summary>
        /// Keyed by string as returned by GetAllPorts; an empty set together with no network
        /// disables the search in Load.
        /// </summary>
        private Dictionary<string, SerialPort> _ports;
        /// <summary>
        /// Rebuilt on every search click and null until the first one, which is why OnClosed checks
        /// it before disposing the searches.
        /// </summary>
        private List<SensorSearch> _searches;
        /// <summary>
        /// Created in Load, filled by SearchOnSearchComplete and then cut down to the checked finds
        /// in BtnEstablishConnectionsClick; it stays null when Load returns early.
        /// </summary>
        private List<PortConfig> _results;
        /// <summary>
        /// Set on the UI thread by the completion that lists the results, so a second search that
        /// finished at the same moment lists nothing again.
        /// </summary>
        private bool _resultsListed;
        /// <summary>
        /// Set in Load; used to list connected sensors and to register the chosen results.
        /// </summary>
        private SensorManagement _sensorManagement;

        //initialize for LAN search is here
        private LANsensorSearch _LANsensorSearch;

        readonly System.Windows.Forms.Control[] _textbboxesStartIP = new System.Windows.Forms.Control[4];
        readonly System.Windows.Forms.Control[] _textbboxesEndIP = new System.Windows.Forms.Control[4];
        private readonly byte[] SubnetMask = NetworkConnection.GetOwnSubNetMask();
        private readonly byte[] MyOwnIPaddress = NetworkConnection.GetOwnIPv4Address();
        private byte[] Addr = new byte[4]{192,168,178,1};

        /// <summary>
        /// Passed unchanged to every SensorSearch created in BtnSearchClick.
        /// </summary>
        int GPSSensorCount = 0;
        AutoResetEvent waiter = new AutoResetEvent(false);
        /// <summary>
        /// Shared Ping instance; isIPaddressinUse sends through it only while holding the static
        /// mutex mut.
        /// </summary>
        Ping pingSender = new Ping();

        /// <summary>
        /// Check state given to newly listed LAN rows; starts true to match the designer's button
        /// text "uncheck all items", and buttonCheckAll_Click flips it.
        /// </summary>
        bool _CheckState = true;

        /// <summary>
        /// Keys are the first three MAC octets in upper case with dashes, the same shape
        /// fillLanDevicesListViewBox cuts from each ARP MAC; the values are shown in the known
        /// device server column.
        /// </summary>
        readonly Dictionary<string,string> HeadofMACDeviceserver = new Dictionary<string, string>() {
                     { "00-90-E8", "Moxa" }
                    ,{ "00-C0-3D", "WuT" }
                    ,{ "00-80-A3", "Lantronix" } };

        ManualResetEvent EthernetPing_mre = new ManualResetEvent(true);
        /// <summary>
        /// Addresses reported by the ping sweep through OnNewIPFound; cleared when a sweep starts
        /// and used to list devices that have no ARP entry.
        /// </summary>
        List<string> LocalARPtabel = new List<string>();
        /// <summary>
        /// Reset before each sweep and set by IPsearchComplete; buttonARPtableUpdate_Click waits on
        /// it before reading the ARP table.
        /// </summary>
        private ManualResetEvent IPSearch_mre = new ManualResetEvent(false);
        /// <summary>
        /// Static, so it is shared by every instance of this dialog and survives its closing; holds
        /// the ARP entries of the last refresh and is null until the first one, when no device is
        /// asked about.
        /// </summary>
        static List<FrmSearchSensors.IPInfo> arptable = null;
        /// <summary>
        /// Static and process-wide; guards each send on pingSender in isIPaddressinUse.
        /// </summary>
        static Mutex mut = new Mutex();
        //end of LAN section

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox grpPorts;
        private System.Windows.Forms.GroupBox grpBaudrates;
        private System.Windows.Forms.PictureBox pctWait;
        private System.Windows.Forms.GroupBox grpResults;
        private System.Windows.Forms.Button btnEstablishConnections;
        private System.Windows.Forms.GroupBox groupBoxNoSensorFound;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpLanSearch;
        private System.Windows.Forms.Label labelPorts;
        private System.Windows.Forms.TextBox textBoxIPports;
        private System.Windows.Forms.Button buttonARPtableUpdate;
        private System.Windows.Forms.Label labelLANDevices;
        private System.Windows.Forms.CheckBox checkBoxLANsearch;
        private System.Windows.Forms.ListView listViewLANdevices;
        private System.Windows.Forms.ColumnHeader IPaddr;
        private System.Windows.Forms.ColumnHeader Deviceserver;
        private System.Windows.Forms.Button buttonCheckAll;
        private System.Windows.Forms.ColumnHeader SearchCheckbox;
        private System.Windows.Forms.ColumnHeader Sensor;

        /// <summary>
        /// Builds the designer controls only; the baud list is kept for Load, which fills the
        /// dialog.
        /// </summary>
        public FrmSearchSensors(List<int> baudratesToDisplay)
        {
            InitializeComponent();
            _baudratesToDisplay = baudratesToDisplay;
        }

        /// <summary>
        /// Returns the Mac / IP Address pairs found on the network interfaces
        /// </summary>
        public static List<IPInfo> GetIPInfo()
        {
            // Each row of the ARP output becomes one IPInfo; an empty or unparsable output yields
            // an empty list rather than null.
            List<IPInfo> ipInfosFound = new List<IPInfo>();

            try
            {
                // Splitting on both CR and LF leaves an empty string between them on Windows line
                // ends; the IsNullOrEmpty check below drops those.
                char[] delimiters = new char[] { '\n', '\r' };
                string[] arpTableLines = GetARPResult().Split(delimiters);
                foreach (string currentLine in arpTableLines)
                {
                    if (!string.IsNullOrEmpty(currentLine))
                    {
                        char[] lineDelimiters = new char[] { ' ', '\t' };
                        // Runs of spaces and tabs count as one gap, so a row "a.b.c.d   mac
                        // type" gives exactly three parts.
                        string[] lineParts = currentLine.Split(lineDelimiters, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with another count of parts, such as headings, are dropped.
                        if (lineParts.Length == 3)
                        {
                            // IPInfo takes the MAC first, so part 1 (MAC) and part 0 (IP) are
                            // passed in that order; upper-casing lets the MAC prefix match the
                            // keys of HeadofMACDeviceserver.
                            ipInfosFound.Add(new IPInfo(lineParts[1].ToUpper(), lineParts[0].ToUpper()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the one GetARPResult already wrapped, comes out as one
                // exception whose inner exception holds the cause.
                throw new Exception("IPInfo: Error Parsing 'arp -a' results", ex);
            }
            return ipInfosFound;

        }

        /// <summary>
        /// Runs the ARP -A command to retrieve the results.  
        /// Call this method after pingin the range of IP adresses that may be in use
        /// </summary>
        private static string GetARPResult()
        {
            Process p = null;
            string returnValue = string.Empty;
            try
            {
                // UseShellExecute must be false for standard output to be redirected;
                // CreateNoWindow keeps a console from flashing up.
                ProcessStartInfo procStartInfo = new ProcessStartInfo("arp", "-a");
                procStartInfo.CreateNoWindow = true;
                procStartInfo.UseShellExecute = false;
                procStartInfo.RedirectStandardOutput = true;
                p = System.Diagnostics.Process.Start(procStartInfo);

                // ReadToEnd blocks until arp closes its output, so the whole table comes back as
                // one string.
                returnValue = p.StandardOutput.ReadToEnd();
                p.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("IPInfo: Error Retrieving 'arp -a' Results", ex);
            }
            finally
            {
                // Releases the process on the failure path as well as after a normal read.
                if (p != null)
                {
                    p.Close();
                }
            }

            return returnValue;
        }


        private void FrmSearchSensorsLoad(object sender, EventArgs e)
        {
            Environment.StackTrace.ToString();

            // The services are fetched here, not in the constructor, so every handler below relies
            // on Load having run first.
            _serialportManager = Context.GetService<SerialPortManager>();
            _sensorManagement = Context.GetService<SensorManagement>();

            var notify = Context.GetService<NotificationService>();
            _ports = _serialportManager.GetAllPorts();
            // The search is disabled only when there is neither a serial port nor a network;
            // returning here skips creating _results and showing the LAN group.
            if (_ports.Count == 0 && !NetworkConnection.isAvailable())
            {
                notify.Notify(new SystemNotification("This system currently has no port available for connection. Searching for Sensors is not possible."));
                btnSearch.Enabled = false;
                return;
            }
            _results = new List<PortConfig>();
            // The LAN part sits below the serial part, so the dialog grows to show it.
            grpLanSearch.Visible = true;
            // The new height is the LAN group's bottom plus its left margin, leaving the same gap
            // below it as beside it; with the designer values 300 + 282 + 12 the client area
            // becomes 594 high.
            ClientSize = new Size(ClientSize.Width, grpLanSearch.Bottom + grpLanSearch.Left);

            // Used to mark each port that already has a registered sensor.
            var connectedSensors = _sensorManagement.Sensors;

            if (_ports.Count > 0)
            {

                foreach (var port in _ports)
                {
                    // Every port starts checked unless a sensor is found on it below.
                    var portBox = new PortBox()
                    {
                        Checked = true,
                        Text = port.Value.PortName,
                        Dock = DockStyle.Top,
                        Padding = new Padding(5, 1, 0, 1),
                        Port = port.Value
                    };

                    // Matched by port name; a bound port shows the sensor's custom name, keeps the
                    // sensor for BtnSearchClick and starts unchecked so a search does not take it
                    // by default.
                    var connectedSensor = connectedSensors.Find(x => x.PortName == port.Value.PortName);
                    if (connectedSensor != null)
                    {
                        portBox.Text +=
                          string.Format(" - '{0}' is connected to this port", connectedSensor.CustomName);
                        portBox.Sensor = connectedSensor;
                        portBox.Checked = false;
                    }
                    _boxes.Add(portBox);
                }

                // Adds all port boxes to the group in one call.
                grpPorts.Controls.AddRange(_boxes.ToArray());

                // update the dialog to reflect the set of supported baudrates
                // (implicitly these are checked by default. User's saved settings are checked later, in SensorSearch.
                foreach (var baudrate in _baudratesToDisplay)
                {
                    // Every baud rate starts checked; the Baudrate field is what
                    // GetSelectedBaudrates reads back.
                    var baudBox = new BaudBox()
                    {
                        Checked = true,
                        Text = baudrate.ToString(CultureInfo.InvariantCulture),
                        Left = 10,
                        Baudrate = baudrate
                    };
                    grpBaudrates.Controls.Add(baudBox);
                    baudBox.Dock = DockStyle.Top;
                }
            }
            else
            {
                // With no serial port only the LAN part stays usable.
                grpBaudrates.Enabled = false;
                grpPorts.Enabled = false;
            }
        }

        /// <summary>
        /// Locks every input and hides the LAN group before starting, so the selections cannot
        /// change while searches run.
        /// </summary>
        private void BtnSearchClick(object sender, EventArgs e)
        {
            grpBaudrates.Enabled = false;
            grpPorts.Enabled = false;
            grpLanSearch.Enabled = false;
            grpLanSearch.Visible = false;
            btnSearch.Enabled = false;
            // Copies the current count from GPSNmeaSensor into SensorSearch before any search is
            // created.
            SensorSearch.GPSSensorInstanceCounter = GPSNmeaSensor.SensorCount;
            pctWait.Visible = true;

            // Both lists come from the check boxes as they stand now.
            var baudsToSearch = GetSelectedBaudrates();
            var portsToSearch = GetSelectedComports();
            _searches = new List<SensorSearch>();            

            // Both a port and a baudrate must be selected. Otherwise no serial search is created.
            if (portsToSearch.Count > 0 & baudsToSearch.Count > 0) // with atleast one serialport and one buadrate start search
            {
                // Walks _boxes rather than portsToSearch because the PortBox also carries the
                // sensor already bound to the port.
                foreach (var box in _boxes)
                {
                    var portBox = box as PortBox;
                    if (portBox == null) continue;
                    if (!portBox.Checked) continue;

                    // if there was already an active connection on the same port as the currently found sensor
                    // unregister that other sensor first (it could be wasteful to open that serial port while searching
                    // and also if the sensor is actively streaming data
                    // this will close other serial ports only
                    if (portBox.Sensor != null)
                    {
                        Context.GetService<SensorManagement>().UnregisterSensor(portBox.Sensor);
                    }
                    
                    // Every serial search gets the same checked baud rates in the order of the
                    // group's controls.
                    _searches.Add(new SensorSearch(portBox.Port, baudsToSearch.ToArray(), GPSSensorCount));
                }
            }


            // An entry that is no port number is left out; with no port left the LAN part is skipped.
            var ports = textBoxIPports.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(port => int.TryParse(port.Trim(), out int number) ? number : IPEndPoint.MinPort)
                .Where(port => port > IPEndPoint.MinPort && port <= IPEndPoint.MaxPort).ToArray();
            // Ports come from the comma list; an entry that fails to parse maps to
            // IPEndPoint.MinPort and is then filtered out with anything above MaxPort, so "950,
            // abc, 70000" leaves only 950.
            if (checkBoxLANsearch.Checked && ports.Length > 0)
            {
                // The IP sits in column 1 because every row's first cell is the check-box column;
                // IPAddress.Parse throws on text that is not an address.
                var addresses = listViewLANdevices.CheckedItems.Cast<ListViewItem>().Select(item => IPAddress.Parse(item.SubItems[1].Text)).ToList();
                _LANsensorSearch = new LANsensorSearch(addresses, ports);
                // Subscribed before the thread starts so a fast completion is not missed.
                _LANsensorSearch.SearchComplete += SearchOnSearchComplete;
                // Start blocks until every address is searched, so it runs on its own thread.
                new Thread(_LANsensorSearch.Start).Start();
            }
            else if (_searches.Count == 0)
            {
                // Nothing to search: the dialog goes straight to its result page.
                SearchOnSearchComplete(this);
            }

            // Each serial search is subscribed before it starts, for the same reason as the LAN
            // search.
            foreach (var search in _searches)
            {
                search.SearchComplete += SearchOnSearchComplete;
                search.PerformSearch();
            }
        }

        /// <summary>
        /// Compares the exact type, so only BaudBox controls count; order follows the group's
        /// Controls collection.
        /// </summary>
        private List<int> GetSelectedBaudrates()
        {
            var list = new List<int>();

            foreach (var control in grpBaudrates.Controls)
            {
                if (control.GetType() != typeof(BaudBox)) continue;
                if (((BaudBox)control).Checked)
                {
                    list.Add(((BaudBox)control).Baudrate);
                }
            }

            return list;
        }

        /// <summary>
        /// Same pattern as GetSelectedBaudrates, returning the SerialPort kept on each checked
        /// PortBox.
        /// </summary>
        private List<SerialPort> GetSelectedComports()
        {
            var list = new List<SerialPort>();

            foreach (var control in grpPorts.Controls)
            {
                if (control.GetType() != typeof(PortBox)) continue;
                if (((PortBox)control).Checked)
                {
                    list.Add(((PortBox)control).Port);
                }
            }

            return list;
        }

        /// <summary>
        /// Orders ports by the number after the first three characters, so "COM3" sorts before
        /// "COM10" (3 &lt; 10) where plain string order would not; a non-numeric tail counts as 0,
        /// and a name shorter than three characters makes Substring throw.
        /// </summary>
        public static int CompareByPortName(SerialPort x, SerialPort y)
        {
            int.TryParse(x.PortName.Substring(3), out var xValue);
            int.TryParse(y.PortName.Substring(3), out var yValue);

            if (xValue > yValue) return 1;
            if (xValue < yValue) return -1;

            return 0;
        }

        /// <summary>
        /// Every search raises this when it finishes. It returns until all of them report
        /// IsCompleted, so only the last completion builds the result list; two that finish at the
        /// same moment both get past that check, and _resultsListed lets only one list them.
        /// </summary>
        private void SearchOnSearchComplete(object sender)
        {
            // Any unfinished serial search means a later completion will list the results instead.
            foreach (var search in _searches)
            {
                if (!search.IsCompleted) // serial search not completed
                {
                    return;
                }
            }
            // The LAN search counts only when it was started.
            if (_LANsensorSearch != null && !_LANsensorSearch.IsCompleted) return;

            // thread safe stuff
            if (InvokeRequired)
                this.EndInvoke(BeginInvoke(new MethodInvoker(() =>
                {
                    // Runs again on the UI thread, where all checks repeat; EndInvoke around
                    // BeginInvoke keeps the raising thread waiting until that run has finished.
                    SearchOnSearchComplete(sender);
                })));
            else
            {
                if (_resultsListed) return;
                _resultsListed = true;
                foreach (SensorSearch search in _searches)
                {
                    // Unsubscribing here keeps a late event from reaching a dialog that has
                    // already listed its results.
                    search.SearchComplete -= SearchOnSearchComplete;
                    // A search that found nothing leaves Result null and adds no entry.
                    if (search.Result != null)
                    {
                        _results.Add(search.Result);
                    }
                }
                if (_LANsensorSearch != null)
                {
                    _LANsensorSearch.SearchComplete -= SearchOnSearchComplete;
                    // A LAN find becomes an Ethernet connection to the address and port that answered.
                    foreach (var lanSensor in _LANsensorSearch.result)
                    {
                        // The name decides the manufacturer: "GPS-Sensor" gives GPS, "Generic NMEA
                        // sensor" gives Generic, anything else VelvaVio; Generic later triggers
                        // the ID prompt in BtnEstablishConnectionsClick.
                        _results.Add(new PortConfig(lanSensor.IPaddr.ToString(), lanSensor.IPport, lanSensor.SensoreName, PortConfig.SensorInterfaceCode.Ethernet)
                        {
                            Manufacturer = lanSensor.SensoreName == "GPS-Sensor" ? PortConfig.ManufacturerCode.GPS
                                : lanSensor.SensoreName == "Generic NMEA sensor" ? PortConfig.ManufacturerCode.Generic : PortConfig.ManufacturerCode.VelvaVio
                        });
                    }
                }

                // Takes the wait picture down before either result page is shown.
                pctWait.Visible = false;

                // Results are listed when any find reached _results or the LAN search reports a
                // count above zero.
                if (_results.Count > 0 || ((_LANsensorSearch != null) && _LANsensorSearch.Count > 0)) //here some results are found and can be Listed
                {
                    // Replaces the designer's "Close" because there is now something to connect.
                    btnEstablishConnections.Text = "Connect";

                    //this is the old part that is builting a Listable results box
                    int y = 10;
                    if (_results.Count > 0) //here serialports are found, if result ==0 no baudrate returned result
                    {
                        foreach (var result in _results)
                        {
                            // One check box per result, checked by default; Tag keeps the
                            // PortConfig that BtnEstablishConnectionsClick reads back.
                            CheckBox cb = new CheckBox();
                            grpResults.Padding = new Padding(10);
                            grpResults.Controls.Add(cb);
                            // An Ethernet find reads "host:port - id"; a serial one reads "port -
                            // 9600baud - id" for a find at 9600 baud.
                            cb.Text = result.Interface == PortConfig.SensorInterfaceCode.Ethernet
                                ? string.Format("{0}:{1} - {2}", result.Hostname, result.Portnum, result.SensorId)
                                : string.Format("{0} - {1}baud - {2}", result.PortName, result.Baudrate, result.SensorId);
                            cb.Checked = true;
                            y += cb.Height + 5;
                            cb.Tag = result;
                            cb.Dock = DockStyle.Top;
 
                        }
                    }



                    // The button is brought to the front so the docked check boxes do not cover
                    // it.
                    btnEstablishConnections.Visible = true;
                    btnEstablishConnections.Enabled = true;
                    btnEstablishConnections.BringToFront();
                    grpResults.Visible = true;
                    grpResults.BringToFront();
                }

                else
                {
                    // With nothing found the button keeps its designer text "Close"; clicking it
                    // finds no check boxes, leaves Results empty and closes the dialog.
                    grpResults.Visible = true;
                    grpResults.BringToFront();
                    groupBoxNoSensorFound.Visible = true;
                    groupBoxNoSensorFound.BringToFront();

                    btnEstablishConnections.Visible = true;
                    btnEstablishConnections.Enabled = true;
                    btnEstablishConnections.BringToFront();
                }
            }
           
           
        }

        /// <summary>
        /// The List of PortConfig found by the searchthat can be passed on after this dialogs closure
        /// </summary>
        public IEnumerable<PortConfig> Results => _results;

        private void FrmSearchSensorsFormClosed(object sender, FormClosedEventArgs e)
        {
            // nothing needed here
        }

        /// <summary>
        /// Results after this click hold only the finds whose check boxes are still checked.
        /// </summary>
        private void BtnEstablishConnectionsClick(object sender, EventArgs e)
        {
            _results.Clear();

            foreach (object obj in grpResults.Controls)
            {
               
                var cb = obj as CheckBox;
                // The no-sensor group and the button in grpResults are not check boxes, so the
                // cast drops them.
                if (cb == null || !cb.Checked) continue;

                _results.Add((PortConfig)cb.Tag);
            }

            // ensure all wizards get executed
            foreach (var result in Results)
            {
                // A Generic find or one whose ID contains that text gets a typed ID; OK registers
                // it with that ID, cancel only warns, and the entry stays in Results unregistered.
                if (result.Manufacturer == PortConfig.ManufacturerCode.Generic || result.SensorId.Contains("No Sensor-ID received")) // no supported sensor was detected; ask user to enter id manually
                {
                    string input = string.Empty;
                    var answer = InputBox.ShowInputBox("Enter ID for Sensor on Port " + result.PortName, "Please enter a unique Sensor ID (e.g. serial number). Warning: This cannot be changed later.",false, ref input);
                    if (answer == DialogResult.OK)
                    {
                        result.SensorId = input;
                        _sensorManagement.RegisterSensor(result);
                    }
                    else
                    {
                        MessageBox.Show("Sensor ID setup cancelled. Sensor will not be registered for use.", "Cancelled",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    _sensorManagement.RegisterSensor(result);
                }
            }
            
            // Closing runs OnClosed, which disposes the serial searches.
            this.Close();
        }

        /// <summary>
        /// Disposes each serial search of the last search click before the base class raises
        /// Closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (_searches != null)
            {
                foreach (var search in _searches)
                {
                    search.Dispose();
                }
            }
            base.OnClosed(e);
        }

        private void FrmSearchSensorsFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region LANsearch
        private void checkBoxSearchLAN_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked, the LAN part is left out of the search.
            listViewLANdevices.Enabled = textBoxIPports.Enabled = buttonARPtableUpdate.Enabled = buttonCheckAll.Enabled = checkBoxLANsearch.Checked;
        }
        /// <summary>
        /// button with the name buttonCheckAll that has the bonus that it is changing its text from check to uncheck
        /// it needs to now the bool _CheckState as well
        /// </summary>
        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            // The button's own text chooses the direction: "check all items" starts with "check",
            // so every row is checked and the text becomes "uncheck all items"; that text does
            // not, so rows are unchecked.
            if (buttonCheckAll.Text.StartsWith("check"))
            {
                buttonCheckAll.Text = "uncheck all items";
                _CheckState = true;
            }
            else
            {
                buttonCheckAll.Text = "check all items";
                _CheckState = false;
            }

            foreach (var device in listViewLANdevices.Items)
            {
                var listviewitem = (ListViewItem)device;
                // _CheckState is also the default for rows that the next refresh adds.
                listviewitem.Checked = _CheckState;
            }
        }

        /// <summary>
        /// Rebuilds the LAN list from fresh ARP output; each row holds an empty first cell, the IP,
        /// a known device-server name or empty, and an empty sensor column.
        /// </summary>
        private void fillLanDevicesListViewBox()
        {
            Dictionary<string, List<IPInfo>> mydeviceserver = new Dictionary<string, List<IPInfo>>(); // result of ARP-tabel - serching devices
            List<IPInfo> LANDevices = new List<IPInfo>(); // List of searchable sensors which are LAN sensors to be added automaticaly into search list 

            Dictionary<string, string> IPaddressLANDevices = new Dictionary<string, string>(); //Here the IPv4 adress an MAC address of sensors found in LAN are listed

            //read fresh arp-table
            List<IPInfo> arpEntries = GetIPInfo();
            // GetIPInfo runs before the clear, so if it throws the old rows stay.
            listViewLANdevices.Items.Clear();
            // Empty ARP output leaves arptable as it was, so the next refresh compares against the
            // older table.
            if (arpEntries.Count > 0)
            {
                foreach (var ipinfo in arpEntries)
                {
                    // broadcast addresses are excluded
                    if (ipinfo.IPAddress.Split('.')[3].ToString() != "255")
                    {
                        // The item's own text stays empty, putting the IP at SubItems[1], where
                        // BtnSearchClick reads it.
                        ListViewItem deviceItem = new ListViewItem();

                        deviceItem.SubItems.Add(ipinfo.IPAddress);
                        IPaddressLANDevices[ipinfo.IPAddress] = ipinfo.MacAddress;
                        
                        deviceItem.Checked = _CheckState;
                        
                        // "00-90-E8-12-34-56" gives "00-90-E8", the key shape of
                        // HeadofMACDeviceserver; a MAC string shorter than eight characters makes
                        // Substring throw.
                        var MACaddress = ipinfo.MacAddress.Substring(0, 8); //head of MAC address legal range
                        string iKnowThisMAC = string.Empty;

                        if (HeadofMACDeviceserver.ContainsKey(MACaddress) == true)
                        {
                            iKnowThisMAC = HeadofMACDeviceserver[MACaddress];

                            if (!mydeviceserver.ContainsKey(iKnowThisMAC)) mydeviceserver.Add(iKnowThisMAC, new List<IPInfo>());
                            mydeviceserver[iKnowThisMAC].Add(ipinfo);
                        }
                        else
                        {
                            iKnowThisMAC = string.Empty;
                        }



                        deviceItem.SubItems.Add(iKnowThisMAC);


                        // The sensor column is left empty at this point.
                        string iKnowThisSensor = string.Empty;

                        deviceItem.SubItems.Add(iKnowThisSensor);

                        //show result only if  the device is not in myARPtable
                        if(arptable!=null)
                        {
                        // A MAC absent from the previous refresh, which may have come from another
                        // instance of the dialog, counts as new; answering Yes checks the row, No
                        // keeps _CheckState.
                        bool isKnown = false;
                        for (int i = 0; i < arptable.Count; i++)
                        {
                            if (arptable[i].MacAddress.Equals(ipinfo.MacAddress))
                            {
                                isKnown = true;
                                break;
                            }
                        }
                            if(isKnown==false)
                        {
                        string deviceservertext=string.Empty;
                        if (iKnowThisMAC != string.Empty) deviceservertext=string.Format("{0} ",iKnowThisMAC);
                        var ds = MessageBox.Show(@"@ IP address " + ipinfo.IPAddress + "\n" 
                                                + "add " + deviceservertext + "device to searchlist?", @"New Networkdevice found", MessageBoxButtons.YesNo);
                        if (ds == DialogResult.Yes)
                        {
                            deviceItem.Checked = true;
                        }
                        }
                        }
                        // Every non-broadcast ARP row is added, whether or not it was asked about.
                        listViewLANdevices.Items.Add(deviceItem);
                    }
                }
                // refresh with latest ARP
                arptable=arpEntries;
            }
            // A device that answered the sweep is listed even without an ARP entry (loopback has none).
            foreach (var ip in LocalARPtabel.Where(ip => arpEntries.All(ipinfo => ipinfo.IPAddress != ip)))
            {
                // Built in the same column layout as the ARP rows so BtnSearchClick finds the IP
                // at index 1.
                listViewLANdevices.Items.Add(new ListViewItem(new[] { string.Empty, ip, string.Empty, string.Empty }) { Checked = _CheckState });
            }
        }

        /// <summary>
        /// Runs the ping sweep and then rereads the ARP table, whose entries the sweep's pings
        /// refresh; controls stay locked until the list is rebuilt.
        /// </summary>
        private void buttonARPtableUpdate_Click(object sender, EventArgs e)
        {
            grpBaudrates.Enabled = false;
            grpPorts.Enabled = false;
            grpLanSearch.Enabled = false;
            grpLanSearch.Visible = false;
            btnSearch.Enabled = false;
            pctWait.Visible = true;

            AsyncComplexLocalPing();
            // No timeout: this handler stays here until the sweep reports completion through
            // IPsearchComplete.
            IPSearch_mre.WaitOne();

            pctWait.Visible = false;
            grpBaudrates.Enabled = true;
            grpPorts.Enabled = true;
            grpLanSearch.Enabled = true;
            grpLanSearch.Visible = true;
            btnSearch.Enabled = true;

            // Runs only after the sweep, so LocalARPtabel holds this sweep's addresses.
            fillLanDevicesListViewBox();


        }

        #region PingAsynchronouslyWITH own  Mutex

        // Signals the waiting thread once an asynchronous ping has finished.
        static void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            // If the operation was canceled, display a message to the user.
            if (e.Cancelled)
            {
                Console.WriteLine("Ping canceled.");

                // Let the main thread resume.
                ((AutoResetEvent)e.UserState).Set();
            }

            // If an error occurred, display the exception to the user.
            if (e.Error != null)
            {
                Console.WriteLine("Ping failed:");
                Console.WriteLine(e.Error.ToString());
                // Let the main thread resume.
                ((AutoResetEvent)e.UserState).Set();
            }

            // UserState must be the AutoResetEvent passed with the ping; the cast throws on
            // anything else.
            PingReply reply = e.Reply;
            ((AutoResetEvent)e.UserState).Set();//send to main for 

            // Let the main thread resume.
            // userToken is the AutoResetEvent object that the main thread
            // is waiting for.
        }

        private bool isIPaddressinUse(IPAddress iPAddress)
        {
            Ping p1 = new Ping();
            // One Ping instance handles one request at a time, so mut keeps callers from
            // overlapping on pingSender.
            mut.WaitOne();
            // Waits at most 10 ms for an answer.
            PingReply reply1 = pingSender.Send(iPAddress,10);
            mut.ReleaseMutex();
            return true;
            
        }

        /// <summary>
        /// Each reported address is kept so fillLanDevicesListViewBox can list devices that have no
        /// ARP entry.
        /// </summary>
        void OnNewIPFound(object sender, string s)
        {
            LocalARPtabel.Add(s);
         }
        /// <summary>
        /// The state argument is not read; setting the event releases buttonARPtableUpdate_Click.
        /// </summary>
        void IPsearchComplete(object sender, bool state)
        {
            IPSearch_mre.Set();
        }

        public void AsyncComplexLocalPing()
        {
            // Clearing and resetting before the sweep starts keeps an earlier sweep's addresses
            // and signal from leaking into this one.
            LocalARPtabel.Clear();
            IPSearch_mre.Reset();
            // The sweep signals IPSearch_mre. Each found address is added to LocalARPtabel through
            // OnNewIPFound. The network to sweep comes from the settings.
            UpdateArpTable myPingSweep = new UpdateArpTable(IPAddress.Parse(Settings.Default.LanSearchNetwork));
            myPingSweep.NewIPfoundEventHandler += OnNewIPFound;
            myPingSweep.SearchCompleteHandler += IPsearchComplete;
            // Started off the UI thread, so the pings do not need the UI thread the caller blocks.
            ThreadPool.QueueUserWorkItem(state => myPingSweep.RunPingSweep_Async());
            
        }

        #endregion
        #endregion

        /// <summary>
        /// Designer pattern: the components container is disposed only when disposing is true and
        /// it exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// sets the Designer-created controls on the dialog box
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearchSensors));
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.grpPorts = new System.Windows.Forms.GroupBox();
            this.grpBaudrates = new System.Windows.Forms.GroupBox();
            this.groupBoxNoSensorFound = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.btnEstablishConnections = new System.Windows.Forms.Button();
            this.pctWait = new System.Windows.Forms.PictureBox();
            this.grpLanSearch = new System.Windows.Forms.GroupBox();
            this.buttonCheckAll = new System.Windows.Forms.Button();
            this.listViewLANdevices = new System.Windows.Forms.ListView();
            this.SearchCheckbox = new System.Windows.Forms.ColumnHeader();
            this.IPaddr = new System.Windows.Forms.ColumnHeader();
            this.Deviceserver = new System.Windows.Forms.ColumnHeader();
            this.Sensor = new System.Windows.Forms.ColumnHeader();
            this.checkBoxLANsearch = new System.Windows.Forms.CheckBox();
            this.labelLANDevices = new System.Windows.Forms.Label();
            this.buttonARPtableUpdate = new System.Windows.Forms.Button();
            this.labelPorts = new System.Windows.Forms.Label();
            this.textBoxIPports = new System.Windows.Forms.TextBox();
            this.groupBoxNoSensorFound.SuspendLayout();
            this.grpResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctWait)).BeginInit();
            this.grpLanSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(331, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search Sensors";
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Image = global::OceanView.Properties.Resources.search_lense;
            this.btnSearch.Location = new System.Drawing.Point(317, 232);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(151, 57);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Search";
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearchClick);
            // 
            // grpPorts
            // 
            this.grpPorts.Location = new System.Drawing.Point(12, 9);
            this.grpPorts.Name = "grpPorts";
            this.grpPorts.Size = new System.Drawing.Size(299, 283);
            this.grpPorts.TabIndex = 2;
            this.grpPorts.TabStop = false;
            this.grpPorts.Text = "Ports";
            // 
            // grpBaudrates
            // 
            this.grpBaudrates.Location = new System.Drawing.Point(317, 9);
            this.grpBaudrates.Name = "grpBaudrates";
            this.grpBaudrates.Size = new System.Drawing.Size(149, 220);
            this.grpBaudrates.TabIndex = 3;
            this.grpBaudrates.TabStop = false;
            this.grpBaudrates.Text = "Baudrates";
            // 
            // groupBoxNoSensorFound
            // 
            this.groupBoxNoSensorFound.Controls.Add(this.label3);
            this.groupBoxNoSensorFound.Controls.Add(this.label2);
            this.groupBoxNoSensorFound.Location = new System.Drawing.Point(12, 54);
            this.groupBoxNoSensorFound.Name = "groupBoxNoSensorFound";
            this.groupBoxNoSensorFound.Size = new System.Drawing.Size(455, 134);
            this.groupBoxNoSensorFound.TabIndex = 1;
            this.groupBoxNoSensorFound.TabStop = false;
            this.groupBoxNoSensorFound.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(60, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(331, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Please check power, sensor, cable, interface settings – and try again";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(85, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(309, 39);
            this.label2.TabIndex = 0;
            this.label2.Text = "No Sensors found";
            // 
            // grpResults
            // 
            this.grpResults.Controls.Add(this.groupBoxNoSensorFound);
            this.grpResults.Controls.Add(this.btnEstablishConnections);
            this.grpResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpResults.Location = new System.Drawing.Point(0, 0);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(478, 299);
            this.grpResults.TabIndex = 6;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "Sensors found";
            this.grpResults.Visible = false;
            // 
            // btnEstablishConnections
            // 
            this.btnEstablishConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstablishConnections.Location = new System.Drawing.Point(350, 240);
            this.btnEstablishConnections.Name = "btnEstablishConnections";
            this.btnEstablishConnections.Size = new System.Drawing.Size(104, 38);
            this.btnEstablishConnections.TabIndex = 0;
            this.btnEstablishConnections.Text = "Close";
            this.btnEstablishConnections.UseVisualStyleBackColor = true;
            this.btnEstablishConnections.Click += new System.EventHandler(this.BtnEstablishConnectionsClick);
            // 
            // pctWait
            // 
            this.pctWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctWait.Image = ((System.Drawing.Image)(resources.GetObject("pctWait.Image")));
            this.pctWait.Location = new System.Drawing.Point(0, 0);
            this.pctWait.Name = "pctWait";
            this.pctWait.Size = new System.Drawing.Size(478, 299);
            this.pctWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctWait.TabIndex = 5;
            this.pctWait.TabStop = false;
            this.pctWait.Visible = false;
            // 
            // grpLanSearch
            // 
            this.grpLanSearch.Controls.Add(this.buttonCheckAll);
            this.grpLanSearch.Controls.Add(this.listViewLANdevices);
            this.grpLanSearch.Controls.Add(this.checkBoxLANsearch);
            this.grpLanSearch.Controls.Add(this.labelLANDevices);
            this.grpLanSearch.Controls.Add(this.buttonARPtableUpdate);
            this.grpLanSearch.Controls.Add(this.labelPorts);
            this.grpLanSearch.Controls.Add(this.textBoxIPports);
            this.grpLanSearch.Location = new System.Drawing.Point(12, 300);
            this.grpLanSearch.Name = "grpLanSearch";
            this.grpLanSearch.Size = new System.Drawing.Size(456, 282);
            this.grpLanSearch.TabIndex = 7;
            this.grpLanSearch.TabStop = false;
            this.grpLanSearch.Text = "Search LAN";
            this.grpLanSearch.Visible = false;
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.Location = new System.Drawing.Point(16, 243);
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.Size = new System.Drawing.Size(116, 29);
            this.buttonCheckAll.TabIndex = 11;
            this.buttonCheckAll.Text = "uncheck all items";
            this.buttonCheckAll.UseVisualStyleBackColor = true;
            this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // listViewLANdevices
            // 
            this.listViewLANdevices.CheckBoxes = true;
            this.listViewLANdevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SearchCheckbox,
            this.IPaddr,
            this.Deviceserver,
            this.Sensor});
            this.listViewLANdevices.Location = new System.Drawing.Point(16, 155);
            this.listViewLANdevices.Name = "listViewLANdevices";
            this.listViewLANdevices.Size = new System.Drawing.Size(423, 82);
            this.listViewLANdevices.TabIndex = 10;
            this.listViewLANdevices.UseCompatibleStateImageBehavior = false;
            this.listViewLANdevices.View = System.Windows.Forms.View.Details;
            // 
            // SearchCheckbox
            // 
            this.SearchCheckbox.Text = "Search";
            this.SearchCheckbox.Width = 51;
            // 
            // IPaddr
            // 
            this.IPaddr.Text = "IP address";
            this.IPaddr.Width = 99;
            // 
            // Deviceserver
            // 
            this.Deviceserver.Text = "known device server";
            this.Deviceserver.Width = 113;
            // 
            // Sensor
            // 
            this.Sensor.Text = "Sensor";
            this.Sensor.Width = 160;
            // 
            // checkBoxLANsearch
            // 
            this.checkBoxLANsearch.AutoSize = true;
            this.checkBoxLANsearch.Checked = true;
            this.checkBoxLANsearch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLANsearch.Location = new System.Drawing.Point(16, 19);
            this.checkBoxLANsearch.Name = "checkBoxLANsearch";
            this.checkBoxLANsearch.Size = new System.Drawing.Size(84, 17);
            this.checkBoxLANsearch.TabIndex = 9;
            this.checkBoxLANsearch.Text = "Search LAN";
            this.checkBoxLANsearch.UseVisualStyleBackColor = true;
            this.checkBoxLANsearch.CheckedChanged += new System.EventHandler(this.checkBoxSearchLAN_CheckedChanged);
            // 
            // labelLANDevices
            // 
            this.labelLANDevices.AutoSize = true;
            this.labelLANDevices.Location = new System.Drawing.Point(13, 139);
            this.labelLANDevices.Name = "labelLANDevices";
            this.labelLANDevices.Size = new System.Drawing.Size(119, 13);
            this.labelLANDevices.TabIndex = 8;
            this.labelLANDevices.Text = "Available LAN Devices ";
            // 
            // buttonARPtableUpdate
            // 
            this.buttonARPtableUpdate.Location = new System.Drawing.Point(16, 92);
            this.buttonARPtableUpdate.Name = "buttonARPtableUpdate";
            this.buttonARPtableUpdate.Size = new System.Drawing.Size(116, 29);
            this.buttonARPtableUpdate.TabIndex = 7;
            this.buttonARPtableUpdate.Text = "Update device list";
            this.buttonARPtableUpdate.UseVisualStyleBackColor = true;
            this.buttonARPtableUpdate.Click += new System.EventHandler(this.buttonARPtableUpdate_Click);
            // 
            // labelPorts
            // 
            this.labelPorts.AutoSize = true;
            this.labelPorts.Location = new System.Drawing.Point(13, 54);
            this.labelPorts.Name = "labelPorts";
            this.labelPorts.Size = new System.Drawing.Size(31, 13);
            this.labelPorts.TabIndex = 5;
            this.labelPorts.Text = "Ports";
            // 
            // textBoxIPports
            // 
            this.textBoxIPports.Location = new System.Drawing.Point(50, 52);
            this.textBoxIPports.Name = "textBoxIPports";
            this.textBoxIPports.Size = new System.Drawing.Size(389, 20);
            this.textBoxIPports.TabIndex = 4;
            this.textBoxIPports.Text = "950, 951, 952, 953, 8000, 8100, 8200, 8300 ";
            // 
            // FrmSearchSensors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 299);
            this.Controls.Add(this.grpLanSearch);
            this.Controls.Add(this.pctWait);
            this.Controls.Add(this.grpResults);
            this.Controls.Add(this.grpBaudrates);
            this.Controls.Add(this.grpPorts);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSearchSensors";
            this.Text = "Search Sensors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSearchSensorsFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSearchSensorsFormClosed);
            this.Load += new System.EventHandler(this.FrmSearchSensorsLoad);
            this.groupBoxNoSensorFound.ResumeLayout(false);
            this.groupBoxNoSensorFound.PerformLayout();
            this.grpResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctWait)).EndInit();
            this.grpLanSearch.ResumeLayout(false);
            this.grpLanSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region tools for LAN search and mac devices
        // IPInfo is used to store the IP / Mac Address pairs in a collection
        /// <summary>
        /// Class IPInfo additionally stores MACaddres of the devices given an earlier
        /// </summary>
        public class IPInfo
        {
            /// <param name="macAddress">MAC address of connected device (usually out of local ARP-Tabel)</param>
            /// <param name="ipAddress">IPv4 address of connected device (usually out of local ARP-Tabel)</param>
            public IPInfo(string macAddress, string ipAddress)
            {
                // Takes the MAC first, matching the argument order GetIPInfo uses.
                MacAddress = macAddress;
                IPAddress = ipAddress;
            }

            /// <summary>
            /// IP/Mac Address pair
            /// </summary>
            public string MacAddress { get; private set; }
            public string IPAddress { get; private set; }

            /// <summary>
            /// Formats as "ip:mac".
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}:{1}", IPAddress, MacAddress);
            }
        }

        /// <summary>
        /// One find of the LAN search; SearchOnSearchComplete turns its address, port and name into
        /// an Ethernet PortConfig.
        /// </summary>
        public class LANSensor
        {
            public LANSensor(IPAddress address, int port, string sensorename)
            {
                IPaddr = address;
                IPport = port;
                SensoreName = sensorename;
            }
            /// <summary>
            /// Splitting "a.b.c.d:p" on ':' and '.' gives five parts: four octets, then the port.
            /// </summary>
            public LANSensor(EndPoint endPoint,string sensorename)
            {
                // endpoint is expected in the form "a.b.c.d:port"
                string[] IPaddrAndPort = endPoint.ToString().Split(':', '.');
                // Each octet goes through byte.Parse, so a part outside 0 to 255 or not a number
                // throws.
                byte[] IPaddrbyte = new byte[4];
                for (int i=0; i<4;i++)
                { IPaddrbyte[i] = byte.Parse(IPaddrAndPort[i]); }
                IPaddr = new IPAddress(IPaddrbyte);
                // The fifth part is the port; text of another shape, such as an IPv6 endpoint,
                // fails in the parsing here or above.
                IPport = int.Parse(IPaddrAndPort[4]);
                SensoreName = sensorename;
            }
            /// <returns>LAN IPv4 address of a network sensor - belonging to on of the Ethernet, WLAN ip adapters - to be used in connection handshake</returns>
            public IPAddress IPaddr { get; private set; }
            /// <returns>IP port number of a network sensor - will be used in connection handshake</returns>
            public int IPport { get; private set; }
            public string SensoreName { get; private set; }
        }
        #endregion
    }
}
