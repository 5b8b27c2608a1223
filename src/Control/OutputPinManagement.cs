/*
 * Drives the DTR and RTS lines of serial ports in answer to alert messages. Each alert whose
 * condition names a pin sets that line to the pin's AlertState, and an IsOkAlertMessage sets it to
 * the opposite, opening the port first if needed. GetAvailablePins offers both lines of every port
 * not reported as locked.
 */
using System;
using System.Collections.Generic;
using OceanView.Model;
using OceanView.SerialPortExtensions;

namespace OceanView.Control
{
    public class OutputPinManagement
    {
        private readonly SerialPortManager _portManager;
        private readonly AlertManagement _alertManagement;

        public OutputPinManagement(SerialPortManager portManager, AlertManagement alertManagement)
        {
            this._portManager = portManager;
            this._alertManagement = alertManagement;
            this._alertManagement.AlertMessageRaised += this.AlertManagementOnAlertMessageRaised;
            // Each available pin is registered with its hardware name as its own alias.
            foreach (OutPortPin pin in GetAvailablePins())
            {
                _portManager.setPortPinAlias(pin.HardwareName(), pin.HardwareName());
            }
        }

        private void AlertManagementOnAlertMessageRaised(object sender, AlertMessage alertMessage)
        {
            OutPortPin pin = alertMessage.Condition.AlertPin;
            if (pin != null)
            {
                // This is an exact type match, so a type derived from IsOkAlertMessage is not
                // matched here and sets the pin.
                if (alertMessage.GetType() == typeof(IsOkAlertMessage))
                {
                    this.UnsetPin(pin);
                }
                else
                {
                    this.SetPin(pin);
                }
            }
        }

        public void SetPin(OutPortPin pin)
        {
            System.IO.Ports.SerialPort p = _portManager.GetPortByName(pin.PortName);
            // A port name the manager does not know is ignored without error.
            if (p == null)
                return;
            if ( ! p.IsOpen)
            {
                SerialPortFixer.Execute(p.PortName);
                p.Open();
            }

            switch (pin.Pin)
            {
                case OutPinName.Dtr:
                    // AlertState is the DtrEnable or RtsEnable value during an alert: with
                    // AlertState false, SetPin clears the line and UnsetPin sets it.
                    p.DtrEnable = pin.AlertState;
                    break;
                case OutPinName.Rts:
                    p.RtsEnable = pin.AlertState;
                    break;
                default:
                    // Thrown for any OutPinName other than Dtr and Rts.
                    throw new ArgumentOutOfRangeException();
            }
        }
        public void UnsetPin(OutPortPin pin)
        {
            System.IO.Ports.SerialPort p = _portManager.GetPortByName(pin.PortName);
            if (p == null)
                return;
            if (!p.IsOpen)
            {
                SerialPortFixer.Execute(p.PortName);
                p.Open();
            }

            switch (pin.Pin)
            {
                case OutPinName.Dtr:
                    p.DtrEnable = !pin.AlertState;
                    break;
                case OutPinName.Rts:
                    p.RtsEnable = !pin.AlertState;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        public List<OutPortPin> GetAvailablePins()
        {
            List<OutPortPin> ret = new List<OutPortPin>();
            List<string> lockedPorts = _portManager.GetLockedPorts();
            foreach (System.IO.Ports.SerialPort value in _portManager.GetAllPorts().Values)
            {
                // For three ports with one locked, four pins are returned: DTR and RTS for each of
                // the other two.
                if (!lockedPorts.Contains(value.PortName))
                {
                    ret.Add(new OutPortPin(value.PortName, OutPinName.Dtr));
                    ret.Add(new OutPortPin(value.PortName, OutPinName.Rts));
                }
            }
            return ret;
        }
    }
}
