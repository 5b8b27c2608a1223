/*
 * Builds a table of the machine's serial ports keyed by port name, each set to 9600 baud, no
 * parity, 8 data bits and one stop bit. It also keeps a list of locked port names and the aliases
 * the user gave to port pins. GetAvailablePorts tests each unlocked port by opening and closing
 * it, and returns only the ports that passed. GetOpenPorts filters on IsOpen.
 * CloseAndRemoveAllPorts closes every port and empties the table and the lock list; only
 * InitializePorts fills the table again. The SerialPort objects are handed to callers by
 * reference, so every caller shares the same instances.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using OceanView.Model;

namespace OceanView.Control
{
    using System.Linq;

    public class SerialPortManager
    {
        private readonly Dictionary<string, OutPortPin> _OutputPinDict = new Dictionary<string, OutPortPin>();
        /// <summary>
        /// Returned by reference from GetInputPortPins, so callers see and can change this same
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, InPortPin> _InputPinDict = new Dictionary<string, InPortPin>();

        /// <summary>
        /// Replaced with a new dictionary by InitializePorts and CloseAndRemoveAllPorts. A
        /// dictionary obtained earlier from GetAllPorts keeps holding the old table.
        /// </summary>
        private Dictionary<string, SerialPort> _ports;
        private List<string> _lockedPorts = new List<string>();

        //Dictionary containing all Aliasses for corresponding serialPort Pins
        private readonly Dictionary<string, string> _PortPinAliasse = new Dictionary<string, string>();

        public SerialPortManager()
        {
            InitializePorts();
        }

        public void InitializePorts()
        {
            // Each call starts a fresh table instead of merging with the previous one.
            _ports = new Dictionary<string, SerialPort>();
            string[] portNames = SerialPort.GetPortNames();
            // Sorting with the invariant culture fixes the order in which the port objects are
            // created and added.
            Array.Sort(portNames, StringComparer.InvariantCulture);
            foreach(string portName in portNames)
            {
                SerialPort port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                _ports[portName] = port;
            }
        }

        //liefert alle verfügbaren serialPort-Objekte zurück
        public Dictionary<string, SerialPort> GetAvailablePorts()
        {
            Dictionary<string, SerialPort> availableSerialPortObjects = new Dictionary<string, SerialPort>();
            foreach (KeyValuePair<string, SerialPort> keyValuePair in _ports)
            {
                // Locked names are left out of the result and are never opened here.
                if (!_lockedPorts.Contains(keyValuePair.Key))
                {
                    // test port
                    try
                    {
                        // The fixer call, Open and Close together form the test. A port that
                        // throws at any of these steps is not added to the result.
                        OceanView.SerialPortExtensions.SerialPortFixer.Execute(keyValuePair.Value.PortName);
                        keyValuePair.Value.Open();
                        keyValuePair.Value.Close();
                        availableSerialPortObjects.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                    catch (Exception)
                    {
                        string.Format("PortConnection on {0} failed.", keyValuePair.Value.PortName);
                    }
                }
            }
            
            return availableSerialPortObjects;
        }

        public Dictionary<string, SerialPort> GetAllPorts()
        {
            return _ports;
        }

        public Dictionary<string, SerialPort> GetOpenPorts()
        {
            Dictionary<string, SerialPort> openSerialPortObjects = new Dictionary<string, SerialPort>();
            foreach (KeyValuePair<string, SerialPort> keyValuePair in _ports)
            {
                if (keyValuePair.Value.IsOpen)
                {
                    openSerialPortObjects[keyValuePair.Key] = keyValuePair.Value;
                }
            }

            return openSerialPortObjects;
        }

        public SerialPort GetPortByName(string portName)
        {
            // Returns null for an unknown name, and callers check for that.
            if(_ports.ContainsKey(portName))
            {
                return _ports[portName];
            }
            return null;
        }

        public void LockPort(string portName)
        {
            // Locking a name that is already locked has no effect, so each name appears in the
            // list at most once.
            if(!_lockedPorts.Contains(portName))
            {
                _lockedPorts.Add(portName);
            }
        }

        public void UnlockPort(string portName)
        {
            if(_lockedPorts.Contains(portName))
            {
                _lockedPorts.Remove(portName);
            }
        }

        public List<string> GetLockedPorts()
        {
            // A copy is returned, so callers cannot change the lock list through it.
            List<string> copycat = new List<string>();
            foreach (string entry in _lockedPorts)
            {
                copycat.Add(entry);
            }
            return copycat;
        }

        public void CloseAndRemoveAllPorts()
        {
            // Aliases are not cleared here; they outlive the port table.
            foreach (SerialPort serialPort in _ports.Values)
            {
                serialPort.Close();
            }
            _ports = new Dictionary<string, SerialPort>();
            _lockedPorts = new List<string>();
        }

        public Dictionary<string, InPortPin> GetInputPortPins()
        {
            return _InputPinDict;
        }


        /// <summary>
        /// Add a new Alias for a serialPort Pin after it has changed or been added by the user.
        /// </summary>
        /// <param name="HardwareName">Name of serialPort Bin whose alias was set by the user.</param>
        /// <param name="Alias">Alias set by the user.</param>
        public void setPortPinAlias(string HardwareName, string Alias)
        {
            // An empty alias is ignored, so this method cannot clear an alias. A null alias is not
            // equal to string.Empty, so it is stored, and getPortPinAlias then returns
            // string.Empty for that pin.
            if (Alias != string.Empty)
            {
                _PortPinAliasse[HardwareName] = Alias;
            }
        }

        /// <summary>
        /// Method to get an Alias for a certain serial port Pin.
        /// </summary>
        /// <returns>String containing the Alias that the user has set for a serial port pin. Empty string if no Alias has been set.</returns>
        public string getPortPinAlias(string HardwareName)
        {
            // Returns string.Empty both for a pin with no entry and for a pin whose stored alias
            // is null.
            if(_PortPinAliasse.ContainsKey(HardwareName) && _PortPinAliasse[HardwareName] != null)
            { 
                return _PortPinAliasse[HardwareName];    
            }
            return string.Empty;
        }
    }
}
