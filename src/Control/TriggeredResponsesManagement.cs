/*
 * Links input-pin triggers to telegram responses. Registering a response creates a new pin object
 * on the trigger's named serial port, opening the port if needed, and hands that pin to
 * InputPinManagement. When InputPinManagement reports that a pin reached its target state, each
 * response whose trigger is that same pin object sends its content to the target sensor, but only
 * if the sensor exists and is listening. All services are fetched from the context once, in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using OceanView.Control.Services;
using OceanView.Model;
using OceanView.SerialPortExtensions;

namespace OceanView.Control
{
	internal class TriggeredResponsesManagement
	{
	    private readonly InputPinManagement _pinManagement;
        private readonly SensorManagement _sensorManagement;
        private readonly SerialPortManager _portManager;
        /// <summary>
        /// GetAll returns this list itself, so callers share and can change it.
        /// </summary>
        private readonly List<TriggeredResponse<InPortPin, SendTelegramResponse>> _triggeredResponses;

	    private readonly NotificationService _notificationService;

	    public TriggeredResponsesManagement(IApplicationContext context)
	    {
            _pinManagement = context.GetService<InputPinManagement>();
            _sensorManagement = context.GetService<SensorManagement>();
	        _portManager = context.GetService<SerialPortManager>();

	        _notificationService = context.GetService<NotificationService>();

	        _triggeredResponses = new List<TriggeredResponse<InPortPin, SendTelegramResponse>>();

            // The subscription is made once here and is never removed.
            _pinManagement.InPinReachedTargetState += PinManagementOnInPinReachedTargetState;
	    }

        public void RegisterTriggeredResponse(TriggeredResponse<InPortPin, SendTelegramResponse> t)
        {
            // The response is added before the port check, so it stays in the list even when its
            // port is missing. In that case its trigger is never replaced or registered, so it
            // never fires.
            _triggeredResponses.Add(t);
        
            SerialPort port = _portManager.GetPortByName(t.Trigger.PortName);
            if (port == null)
            {
	            StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Error while loading trigger:\r\n {0}.{1} to {2}\r\n", t.Trigger.PortName, t.Trigger.Pin, t.Trigger.TargetState);
	            sb.AppendFormat("This system does not have a comport named {0}", t.Trigger.PortName);
				_notificationService.Notify(new SystemNotification(sb.ToString()));
                return;
            }
            // The port raises PinChanged only while open; a port that fails to open stays closed.
            if (!port.IsOpen)
            {
                try
                {
                    SerialPortFixer.Execute(port.PortName);
                    port.Open();
                }
                catch (Exception)
                {
                }
            }
            // A new pin object is made from the trigger's port, pin and target state; it replaces
            // the trigger, so UnregisterTrigger unhooks the pin that was registered.
            var pin = new InPortPin(port, t.Trigger.Pin, t.Trigger.TargetState);
            // Responses are matched to the firing pin by reference, so only the pin created here
            // can trigger this response.
            t.Trigger = pin;
            _pinManagement.RegisterPin(pin);
        }

        private void PinManagementOnInPinReachedTargetState(InPortPin sender)
        {
            foreach (var responsetuple in _triggeredResponses)
            {
                if (ReferenceEquals(responsetuple.Trigger, sender))
                {
                    DoResponse(responsetuple.Response);
                }
            }
        }

        private void DoResponse(SendTelegramResponse response)
        {
            NmeaSensor sensor = _sensorManagement.GetSensorById(response.TargetSensorID);
            // A response for an unknown sensor, or for one that is not listening, is dropped
            // without notice.
            if (sensor != null && sensor.IsListening)
            {
                sensor.SendTelegram(response.Content);
            }
        }

        public List<TriggeredResponse<InPortPin, SendTelegramResponse>> GetAll()
        {
            return _triggeredResponses;
        }

        public void UnregisterTrigger(TriggeredResponse<InPortPin, SendTelegramResponse> content)
        {
            if (_triggeredResponses.Contains(content))
            {
                _triggeredResponses.Remove(content);
            }

            // UnregisterPin ignores pins it does not hold, so a response whose port was missing
            // can still be removed without error.
            _pinManagement.UnregisterPin(content.Trigger);
        }
	}
}
