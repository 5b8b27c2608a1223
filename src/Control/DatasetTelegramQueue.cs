using System;
using System.Collections.Generic;
using System.Linq;
using OceanView.Interfaces;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Control
{
    /// <summary>
    /// this class is wired to sensormanagement and adds all incoming dataset telegrams to its internal buffer.
    /// limited to maximum buffer size. may be polled by other parts of application
    /// </summary>
    class DatasetTelegramQueue : IDataSource
    {
        /// <summary>
        /// Oldest telegrams are dropped once 200000 are held; the list is preallocated to that
        /// size.
        /// </summary>
        private const int MaxBufferSize = 200000;
        private readonly List<IDataContainer> _buffer;
        private readonly SensorManagement _sensorManagement;
        private readonly object _key = new object(); 

        public DatasetTelegramQueue(ApplicationContext context)
        {
            this._buffer = new List<IDataContainer>(MaxBufferSize);
            this._sensorManagement = context.GetService<SensorManagement>();
            this._sensorManagement.SensorDatasetTelegramReceived += this.SensorManagementOnSensorDatasetTelegramReceived;
        }
        
        private void SensorManagementOnSensorDatasetTelegramReceived(object sender, IDataContainer dataContainer)
        {
            lock (_key)
            {
                _buffer.Add(dataContainer);
                // RemoveAt(0) shifts the whole list, which is costly at this size but keeps the
                // order oldest first.
                while (_buffer.Count > MaxBufferSize)
                {
                    _buffer.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// returns copies of all telegrams inside the span from now to span back
        /// </summary>
        /// <param name="span">the length of the time span</param>
        /// <returns>Listcopy</returns>
        private IEnumerable<IDataContainer> GetTelegrams(TimeSpan span)
        {
            // Start of the span is computed from local now, matching the DateTime.Now based
            // timestamps compared in GetData.
            DateTime start = new DateTime(DateTime.Now.Ticks - span.Ticks);
            return GetData(start);
        }

        /// <summary>
        /// returns copies of all buffered telegrams
        /// </summary>
        /// <returns>Listcopy</returns>
        public List<DatasetTelegram> GetTelegrams()
        {
            lock (_key)
            {
                // Battery, service-state and SIM telegrams share the buffer; only data sets are copied.
                return _buffer.OfType<DatasetTelegram>().ToList();
            }
        }

        /// <summary>
        /// returns copies of all values identified by ValueID within the given time span
        /// </summary>
        /// <param name="ValueID">specifies which value has to be collected</param>
        /// <param name="span">defines how far back this should go</param>
        /// <returns>copy of telegrams values</returns>
        public List<Object> GetValues(ValueIdentifier ValueID, TimeSpan span)
        {
            lock (_key)
            {
                // GetData returns null for an empty buffer, so an empty list is substituted. The
                // nested lock on _key is reentrant on the same thread.
                IEnumerable<IDataContainer> telegrams = GetTelegrams(span) ?? new List<IDataContainer>();
                List<object> ret = new List<object>();
                foreach (IDataContainer dataSetTelegram in telegrams)
                {
                    object value = dataSetTelegram.GetValue(ValueID);
                    if (value != null)
                        ret.Add(value);
                }
                return ret;
            }
        }

        public void Reset()
        {
            lock (_key)
            {
                _buffer.Clear();
            }
        }

        public string Identifier
        {
            get { return "DatasetTelegramQueue"; }
        }

        public int GetTotalCount()
        {
            lock (_key)
                return _buffer.Count;
        }

        /// <summary>
        /// Assumes the buffer is in arrival order with rising SystemTimestamp. It scans back from
        /// the newest entry to the last one older than start and returns everything after it. With
        /// an empty buffer it returns null, not an empty list.
        /// </summary>
        public IEnumerable<IDataContainer> GetData(DateTime start)
        {

            lock (_key)
            {
                int indexOffset = 0;
                if (_buffer.Count > 0)
                {
                    for (int i = _buffer.Count - 1; i >= 0; i--)
                    {
                        if (_buffer[i].SystemTimestamp.CompareTo(start) < 0)
                        {
                            // If no buffered telegram is older than start, indexOffset stays 0 and
                            // the whole buffer is returned.
                            indexOffset = i+1;
                            break;
                        }
                    }

                    List<IDataContainer> retList = new List<IDataContainer>();
                    for (int j = indexOffset; j < _buffer.Count; j++)
                    {
                        retList.Add(_buffer[j]);
                    }
                    return retList;
                }
                return null;
            }
        }

        public IList<IDataContainer> GetData(DateTime start, DateTime end)
        {
            lock (_key)
            {
                // Both bounds are inclusive. The result is null when nothing is at or after start;
                // an end before all entries makes endIndexOffset -1 and the result empty.
                int startIndexOffset = -1, endIndexOffset = _buffer.Count - 1;
                foreach (IDataContainer n in _buffer)
                {
                    if (startIndexOffset == -1 && n.SystemTimestamp.CompareTo(start) >= 0)
                    {
                        // IndexOf scans the list again for every match and finds the first equal
                        // element; the end index is also set only once.
                        startIndexOffset = _buffer.IndexOf(n);
                    }
                    if (endIndexOffset == _buffer.Count - 1 && n.SystemTimestamp.CompareTo(end) > 0)
                    {
                        endIndexOffset = _buffer.IndexOf(n) - 1;
                    }
                }

                if (startIndexOffset == -1)
                    return null;

                List<IDataContainer> ret = new List<IDataContainer>();
                for (int i = startIndexOffset; i <= endIndexOffset; i++)
                {
                    ret.Add(_buffer[i]);
                }
                return ret;
            }
        }

        public IDataContainer GetLatestByIdentifier(ValueIdentifier identifier)
        {
            lock (_key)
            {
                for (int i = _buffer.Count - 1; i >= 0; i--)
                {
                    if (_buffer[i].HasValue(identifier))
                        return _buffer[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the buffered telegrams of the last span that hold the value.
        /// </summary>
        public IEnumerable<IDataContainer> GetDataContaining(ValueDescriptor v, TimeSpan span)
        {
            lock (_key)
            {
                List<IDataContainer> ret = new List<IDataContainer>();
                DateTime start = DateTime.Now - span;

                foreach (IDataContainer dataSetTelegram in _buffer)
                {
                    if (dataSetTelegram.SystemTimestamp >= start && dataSetTelegram.HasValue(v))
                        ret.Add(dataSetTelegram);
                }
                return ret;

            }
        }
    }
}
