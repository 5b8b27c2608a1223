/*
 * Drives automatic satellite-modem transmissions from a one-second timer. Start stores the
 * TransmissionSettings, schedules the first sample and transmission, and sets IsRunning. From then
 * on, each tick samples the chosen values into a shared text buffer once per sampling interval.
 * Once per transmission interval, a tick sends the buffer with SbdTransmit and then empties it.
 * With DataEqualsTransmissionInterval the sample is taken at send time and waited for; with
 * AllDataInterval, data from the last to the next transmission time is requested instead. Data
 * comes back through callbacks that append to the buffer and clear _waitingForData, which the
 * sending tick polls. Modem must be set before Start, because Start subscribes to its events.
 */
using System.Collections.Generic;
using System.Globalization;
using OceanView.Control.Services;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model.Data;
using OceanView.Model.SatelliteModem;
using OceanView.Model.SatelliteModem.AtCommands;
using OceanView.Model.VelvaVio;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;

namespace OceanView.Control.Services
{
    public class SatelliteModemManager
    {
        #region Fields

        /// <summary>
        /// Ticks every second on a thread-pool thread. AutoReset means a new tick can start while a
        /// slow earlier handler is still running; such a tick skips the transmission part.
        /// </summary>
        private readonly System.Timers.Timer _workTimer = new System.Timers.Timer(1000.0);
        /// <summary>
        /// Held by the tick that samples and sends for the transmission interval.
        /// </summary>
        private readonly object _transmitting = new object();
        /// <summary>
        /// Used only by GetStatusReport to estimate how many SBD messages the buffered text needs.
        /// </summary>
        const int SbdMessageDefaultLength = 120;
        #endregion

        #region Private Fields an Properties

        /// <summary>
        /// contains the time of the last sample/transmission.
        /// </summary>
        private System.DateTime _lastSampleTime;
        /// <summary>
        /// In AllDataInterval mode this is the start of the requested data range.
        /// </summary>
        private System.DateTime _lastTransmissionTime;

        /// <summary>
        /// contains the time of the next sample/transmission.
        /// </summary>
        private System.DateTime _nextSampleTime;
        private System.DateTime _nextTransmissionTime;


        /// <summary>
        /// has a sample been taken already?
        /// </summary>
        private bool _tookFirstSample = false;

        /// <summary>
        /// has a transmission happened already?
        /// </summary>
        private bool _didFirstTransmission=false;
        
        /// <summary>
        /// is the module waiting for data to come in or not?
        /// </summary>

        private bool _waitingForData = false;

		/// <summary>
		/// Report of the last SBD Modem Transmission.
		/// </summary>
		private SbdiReportMessage _lastTransmissionReport;


        private IApplicationContext Context { get; set; }
        /// <summary>
        /// Set by Start and Stop and checked at the top of every tick. The timer itself keeps
        /// running either way.
        /// </summary>
        public bool IsRunning { get; private set; }
        public ModemBase Modem { get; set; }
        public TransmissionSettings TransmissionSettings { get; private set; }
        /// <summary>
        /// Filled by the value and data callbacks, and replaced with an empty builder after each
        /// send and on Stop.
        /// </summary>
        private StringBuilder _transmissionStringBuilder = new StringBuilder();
        #endregion

        public SatelliteModemManager(IApplicationContext context)
        {
            Context = context;
           
            // The timer starts in the constructor, so ticks begin at once, but each one returns
            // straight away until IsRunning is true.
            _workTimer.AutoReset = true;
            _workTimer.Elapsed += WorkTimerOnElapsed;
            _workTimer.Start();
        }

        public SerialModemSettingsExport GetSettingsExport()
        {
            // Returns null for a modem that is not serial, and also when Modem is null.
            if (!(Modem is SerialModemBase))
            {
                return null;
            }

            SerialModemBase converted = Modem as SerialModemBase;
            return new SerialModemSettingsExport
            {
                ModemTypeName = converted.TypeName,
                BaudRate = converted.ConnectionPort.BaudRate,
                PortName = converted.ConnectionPort.PortName,
                IsRunning = IsRunning,
                TransmissionSettings = TransmissionSettings
            };
        }

        public void InitiateFromSerialModemSettingsExport(SerialModemSettingsExport export)
        {
            string.Format("Creating SerialModem from exported settings.");
            // For an unknown modem type name the method returns and leaves Modem and the schedule
            // unchanged.
            if (!SerialModemFactory.CanProduce(export.ModemTypeName))
            {
                return;
            }

            SerialPortManager portmanager = Context.GetService<SerialPortManager>();
            // GetPortByName gives null for a port name this machine lacks, and that null goes to
            // Produce unchanged.
            SerialPort port = portmanager.GetPortByName(export.PortName);
            SerialModemBase modem = SerialModemFactory.Produce(export.ModemTypeName, port);
            if (modem == null)
            {
                return;
            }

            Modem = modem;
            Start(export.TransmissionSettings);

            // so that it doesnt trigger accidentally, we set up the whole modem first, then set it to enabled.
            IsRunning = export.IsRunning;
        }

        #region WorkTimerFunctions

        void WorkTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (!IsRunning)
            {
                return;
            }

            System.DateTime currentTime = System.DateTime.Now;

            // Both flags are read from the settings on every tick, so a settings object changed in
            // place takes effect on the next tick.
            bool sendAllData = TransmissionSettings.AllDataInterval;
            bool sendSameTime = TransmissionSettings.DataEqualsTransmissionInterval;

            // happens once per sampling interval
            if (currentTime > _nextSampleTime && !sendAllData && !sendSameTime)
            {
                // The flag is set before the request, so a callback that finishes quickly clears
                // it after this write and not before.
                _waitingForData = true;
                Context.GetService<DataAdapter>().GetMultipleLatestValues(TransmissionSettings.ValueIdentifiers,
                                                                          HandleValuesCallback);
                _tookFirstSample = true;
                _lastSampleTime = System.DateTime.Now;
                // The next sample is counted from this sample. For example, sampling at 12:00:00.4
                // with a 60 s interval gives 12:01:00.4, and because ticks come each second the
                // next sample is taken on the first tick after that.
                _nextSampleTime = _lastSampleTime.AddTicks(TransmissionSettings.SamplingIntervalTicks);
            }

            // happens once per transmission interval; a tick that comes while an earlier one is
            // still sampling or sending skips it, so nothing is sampled or sent twice
            if (currentTime > _nextTransmissionTime && Monitor.TryEnter(_transmitting))
            {
                // The finally block releases _transmitting even if the data service or the modem
                // throws, so later ticks can still transmit.
                try
                {
                    if (sendSameTime)
                    {
                        // sample needs to happen now too
                        _waitingForData = true;
                    Context.GetService<DataAdapter>().GetMultipleLatestValues(TransmissionSettings.ValueIdentifiers,
                                                                              HandleValuesCallback);

                    _tookFirstSample = true;
                    _lastSampleTime = System.DateTime.Now;
                    // In this mode the sample schedule follows the transmission interval, which
                    // keeps the next sample time shown by GetStatusReport in step with the sends.
                    _nextSampleTime = _lastSampleTime.AddTicks(TransmissionSettings.TransmissionIntervalTicks);

                        // Polls every 10 ms on the timer thread until HandleValuesCallback clears
                        // the flag. Ticks that arrive meanwhile find _transmitting held and skip
                        // the send.
                        while (_waitingForData)
                        {
                            Thread.Sleep(10);
                        }
                    }

                    if (sendAllData)
                    {
                        _waitingForData = true;
                        // The requested range runs from the actual time of the last send to the
                        // scheduled time of this one.
                        Context.GetService<DataAdapter>().GetDataThreaded(_lastTransmissionTime, _nextTransmissionTime,
                                                                          GetDataCallback);
                        while (_waitingForData)
                        {
                            Thread.Sleep(10);
                        }
                    }

                    // The buffered text is sent as it stands, and the buffer is then swapped for
                    // an empty one so the next interval starts fresh.
                    Modem.SbdTransmit(_transmissionStringBuilder.ToString());
                    _transmissionStringBuilder = new StringBuilder();

                    _didFirstTransmission = true;
                    _lastTransmissionTime = System.DateTime.Now;
                    // The next send is counted from when this send finished. With a 10-minute
                    // interval, a send that ends at 12:10:03 schedules the next one for 12:20:03,
                    // so slow sends push the schedule later.
                    _nextTransmissionTime = _lastTransmissionTime.AddTicks(TransmissionSettings.TransmissionIntervalTicks);
                }
                finally
                {
                    Monitor.Exit(_transmitting);
                }
            }
        }

        private void GetDataCallback(IAsyncResult ar)
        {
            // If AsyncState is not the request delegate, dataset stays null and nothing is
            // appended.
            DataAdapter.DataRequestDelegate request = ar.AsyncState as DataAdapter.DataRequestDelegate;
            IList<IDataContainer> dataset = request?.EndInvoke(ar);
            if (dataset != null)
            {
                // Only a timestamp is appended for a returned dataset.
                _transmissionStringBuilder.AppendFormat("{0:yyyyMMdd HHmmss}:", System.DateTime.Now);
            }
            // Cleared on every path, so the waiting loop can end.
            _waitingForData = false;
        }


        private void HandleValuesCallback(IAsyncResult ar)
        {
            // The request delegate is taken from AsyncState. If it is missing or returns no items,
            // nothing is appended, but the flag is still cleared below.
            DataAdapter.MultipleLatestRequestDelegate request = ar.AsyncState as DataAdapter.MultipleLatestRequestDelegate;
            if (request != null)
            {
                List<DataItem> items = request.EndInvoke(ar);
                if (items != null)
                {
                    // if it was the first sample...
                    if (_transmissionStringBuilder.Length == 0)
            {
                        // The first sample in the buffer carries the full date and time as
                        // yyyyMMdd HHmmss. Later samples in the same buffer carry only HHmmss.
                        _transmissionStringBuilder.AppendFormat("{0:yyyyMMdd HHmmss}:", System.DateTime.Now);
                    }
                    else // if it wasnt
                    {
                        _transmissionStringBuilder.AppendFormat("{0:HHmmss}:", System.DateTime.Now);
                    }
            
                    // Writes one field per configured identifier, in settings order, using the
                    // invariant culture so decimals use a dot. A missing item writes NA. For three
                    // identifiers where the second has no value and the others are 1.5 and 3, this
                    // appends 1.5,NA,3 and then the closing semicolon.
                    foreach (ValueIdentifier identifier in TransmissionSettings.ValueIdentifiers)
                    {
                        DataItem item = items.Find(x => x.SmartDiValueIdentifier.Equals(identifier));
                        if (item != null)
                        {
                            _transmissionStringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}", item.Value);
                        }
                        else
                        {
                            _transmissionStringBuilder.Append("NA");
                        }

                        // The comma is left out after any identifier equal to the last one; when
                        // there are no duplicates, that is only the final field.
                        if (!identifier.Equals(TransmissionSettings.ValueIdentifiers.Last()))
                        {
                            _transmissionStringBuilder.Append(",");
                        }
                    }
                    _transmissionStringBuilder.Append(";");
                }
            }
            _waitingForData = false;
        }

        #endregion

        
        public void Start(TransmissionSettings transmissionSettings)
        {

            // Null settings leave the modem, the schedule and IsRunning unchanged.
            if (transmissionSettings == null)
            {
                return;
            }
            // Removing the handler before adding it keeps a single subscription when Start is
            // called more than once.
            Modem.ModemError -= ModemOnModemError;
            Modem.ModemError += ModemOnModemError;
            
            Modem.RetryTransmits = transmissionSettings.RetryFailedTransmissions;

            TransmissionSettings = transmissionSettings;
            // The schedule restarts from now, so the first sample is one sampling interval away
            // and the first send one transmission interval away.
            _lastSampleTime = System.DateTime.Now;
            _lastTransmissionTime = System.DateTime.Now;
            _nextSampleTime = _lastSampleTime.AddTicks(transmissionSettings.SamplingIntervalTicks);
            _nextTransmissionTime = _lastTransmissionTime.AddTicks(transmissionSettings.TransmissionIntervalTicks);
            IsRunning = true;
        }

        /// <summary>
        /// Modem errors are subscribed to here, but this handler takes no action.
        /// </summary>
        private void ModemOnModemError(object sender, ModemErrorArgs args)
        {
        }

        public void Stop()
        {
            // Unsent buffered data is discarded. The schedule times are kept until Start resets
            // them.
            _transmissionStringBuilder = new StringBuilder();
            IsRunning = false;
        }

        public string GetStatusReport()
        {
            if (!IsRunning)
            {
                return "Automatic transmissions currently disabled.";
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (_tookFirstSample)
            {
                builder.AppendFormat("Last sample taken: {0:HH:mm:ss}\r\n", _lastSampleTime);
            }
            builder.AppendFormat("Next sample: {0:HH:mm:ss}\r\n", _nextSampleTime);

            if (_didFirstTransmission)
            {
                builder.AppendFormat("Last transmission: {0:yyyy-MM-dd HH:mm:ss}\r\n", _lastTransmissionTime);
            }
            builder.AppendFormat("Next transmission: {0:yyyy-MM-dd HH:mm:ss}\r\n", _nextTransmissionTime);

            builder.AppendLine();

            int messagePartCount = 0;
            int length = _transmissionStringBuilder.Length;
            if (length > 0)
            {
                // The count is rounded up to whole messages. For example, 250 characters give
                // 250/120 = 2 with a remainder of 10, so 3 messages.
                messagePartCount = length/SbdMessageDefaultLength;
                if (length%SbdMessageDefaultLength != 0)
                {
                    messagePartCount++;
                }
            }

            builder.AppendFormat("Scheduled Data Length: {0} ({1} SBD Message(s))\r\n", length, messagePartCount);
            builder.AppendFormat("Scheduled Data:\r\n");
            builder.AppendFormat("{0}", _transmissionStringBuilder);

            return builder.ToString();
        }
    }
}
