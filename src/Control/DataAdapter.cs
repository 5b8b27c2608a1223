/*
 * Fans each data request out to a fixed list of data sources and merges what they return. The
 * threaded methods start a delegate with BeginInvoke and pass that delegate as the state object,
 * so a callback can fetch it back from IAsyncResult.AsyncState and call EndInvoke for the result.
 * GetDataThreaded and AsyncGetDataContaining start one call per source, while
 * GetMultipleLatestValues starts a single call that queries every source and hands back one
 * combined list. The GetDataSorted overloads do the same merging synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OceanView.Interfaces;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Control
{
    internal class DataAdapter
    {
        /// <summary>
        /// Filled once in the constructor. Its order is the order in which sources are queried, and
        /// it decides which source wins a timestamp tie in GetLatestContainingValue.
        /// </summary>
        private readonly IList<IDataSource> _dataSources;

        public DataAdapter(IEnumerable<IDataSource> sources)
        {
            // ToList copies the sequence, so later changes to the caller's collection do not reach
            // this adapter.
            _dataSources = sources.ToList();
        }

        public int GetTotalCount()
        {
            // With no sources the sum is 0.
            return _dataSources.Sum(source => source.GetTotalCount());
        }

        public void GetDataThreaded(TimeSpan span, AsyncCallback callback)
        {
            // The window ends now and starts span earlier, e.g. a 10-minute span at 12:00 gives
            // 11:50 to 12:00.
            DateTime start = new DateTime(DateTime.Now.Ticks - span.Ticks);
            GetDataThreaded(start, DateTime.Now, callback);
        }

        public void GetDataThreaded(DateTime start, DateTime end, AsyncCallback callback)
        {
            foreach (IDataSource source in _dataSources)
            {
                DataRequestDelegate d = source.GetData;
                // The callback runs once per source, in whatever order the sources finish and
                // possibly on different threads. The state is the DataRequestDelegate itself,
                // whose EndInvoke yields that source's IList<IDataContainer>.
                d.BeginInvoke(start, end, callback, d);
            }
        }

        public void AsyncGetDataContaining(ValueDescriptor v, TimeSpan span, AsyncCallback callback)
        {
            foreach (IDataSource source in _dataSources)
            {
                DataContainingDelegate d = source.GetDataContaining;
                // As above, one callback per source, each with its own DataContainingDelegate as
                // state.
                d.BeginInvoke(v, span, callback, d);
            }
        }

        public void GetMultipleLatestValues(IList<ValueIdentifier> valueIdentifiers, AsyncCallback callback)
        {
            MultipleLatestRequestDelegate d = GetMultipleLatestValuesHandler;
            // The whole handler runs as one asynchronous call, so the callback fires once with a
            // List<DataItem>, or with null when no source had anything.
            d.BeginInvoke(valueIdentifiers, callback, d);
        }

        /// <summary>
        /// Queries every source for each identifier, sorts all containers found newest first, then
        /// gives each identifier the value from the newest container that holds it. Identifiers
        /// found nowhere are left out, so the result can be shorter than the input; otherwise it
        /// follows the input order.
        /// </summary>
        private List<DataItem> GetMultipleLatestValuesHandler(IList<ValueIdentifier> valueIdentifiers)
        {
            List<IDataContainer> latestDataContainers = new List<IDataContainer>();

            foreach (IDataSource source in _dataSources)
            {
                // The skip memory starts empty for each source.
                string lastDataIdentifier = string.Empty;
                string lastSensorId = string.Empty;
                foreach (ValueIdentifier v in valueIdentifiers)
                {
                    // Skips an identifier when it equals the last one found, so back-to-back
                    // duplicates are queried once. The memory starts anew for each source.
                    if (lastDataIdentifier != v.DataIdentifier || lastSensorId != v.SensorID)
                    {
                        IDataContainer d = source.GetLatestByIdentifier(v);
                        if (d != null)
                        {
                            latestDataContainers.Add(d);
                            // The memory is updated only on a hit. For A, A, B, the second A is
                            // skipped when the first was found, but it is queried again when the
                            // first returned null.
                            lastDataIdentifier = v.DataIdentifier;
                            lastSensorId = v.SensorID;
                        }
                    }
                }
            }

            // Null rather than an empty list, so callbacks must check for null.
            if (latestDataContainers.Count == 0)
                return null;

            // Newest first, so the break below keeps the most recent value.
            latestDataContainers = latestDataContainers.OrderByDescending(x => x.SystemTimestamp).ToList<IDataContainer>();

            List<DataItem> returnList = new List<DataItem>();
            foreach (ValueIdentifier v in valueIdentifiers)
            {
                foreach (IDataContainer container in latestDataContainers)
                {
                    if (container.HasValue(v))
                    {
                        returnList.Add(new DataItem
                        {
                            Value = container.GetValue(v),
                            SmartDiValueIdentifier = v
                        });
                        // One item per entry in valueIdentifiers. An identifier listed twice
                        // therefore yields two items.
                        break;
                    }
                }
            }

            return returnList;
        }
        
        /// <summary>
        /// Thins a sorted list down to countLimit evenly spaced elements. E.g. 10 items, limit 4:
        /// step 2.5 gives indices 8, 5, 2, 0 (Math.Round rounds 2.5 to even), which are sorted again afterwards.
        /// </summary>
        private static IList<IDataContainer> LimitListLength(List<IDataContainer> list, int countLimit)
        {
            if (list == null)
                return null;

            // At or under the limit, the same list instance comes back.
            if (list.Count > countLimit)
            {
                List<IDataContainer> retList = new List<IDataContainer>();
                double steps = (list.Count * 1.0) / countLimit;
                for (int i = countLimit - 1; i >= 0; i--)
                {
                    // Indices run from high to low, so the result must be sorted again to restore
                    // ascending order.
                    int index = (int)Math.Round(i * steps);
                    retList.Add(list[index]);
                }
                retList.Sort();
                return retList;
            }
            return list;
        }

        [Obsolete("Please use 'GetDataThreaded' instead")]
        private IList<IDataContainer> GetDataSorted(DateTime start)
        {
            // The set drops containers that compare equal, which several sources may return.
            HashSet<IDataContainer> uniqueData = new HashSet<IDataContainer>();
            foreach (IDataSource source in _dataSources)
            {
                // Only the start is passed; each source decides where the data ends.
                IEnumerable<IDataContainer> list = source.GetData(start);
                if (list != null)
                {
                    foreach (IDataContainer container in list)
                        uniqueData.Add(container);
                }
            }

            List<IDataContainer> data = uniqueData.ToList();
            data.Sort();
            return data;
        }

        [Obsolete("Please use 'GetDataThreaded' instead")]
        public IList<IDataContainer> GetDataSorted(DateTime start, int countLimit)
        {
            HashSet<IDataContainer> uniqueData = new HashSet<IDataContainer>();
            foreach (IDataSource source in _dataSources)
            {
                IEnumerable<IDataContainer> list = source.GetData(start);
                if (list != null)
                {
                    foreach (IDataContainer container in list)
                        uniqueData.Add(container);
                }
            }

            List<IDataContainer> data = uniqueData.ToList();
            data.Sort();
            
            return LimitListLength(data, countLimit);
        }

        [Obsolete("Please use 'GetDataThreaded' instead")]
        private IList<IDataContainer> GetDataSorted(TimeSpan span)
        {
            // The start is now minus span, as in the threaded overload.
            DateTime start = new DateTime(DateTime.Now.Ticks - span.Ticks);
            return GetDataSorted(start);
        }

        [Obsolete("Please use 'GetDataThreaded' instead")]
        public List<object> GetDataSorted(ValueIdentifier smartDiValueIdentifier, TimeSpan timeSpan)
        {
            IList<IDataContainer> containingValues = GetDataSorted(timeSpan);
            List<object> sorted = new List<object>();
            
            foreach (IDataContainer container in containingValues)
            {
                object v = container.GetValue(smartDiValueIdentifier);
                // Containers that yield null for this identifier are skipped.
                if (v != null)
                    sorted.Add(v);
            }
            return sorted;
        }

        public IDataContainer GetLatestContainingValue(ValueIdentifier smartDiValueIdentifier)
        {
            IDataContainer ret = null;
            foreach (IDataSource source in _dataSources)
            {
                IDataContainer current = source.GetLatestByIdentifier(smartDiValueIdentifier);
                // The first source's answer, even null, is taken as is. A later non-null answer
                // replaces a null one on the next step.
                if (ret == null)
                {
                    ret = current;
                }

                if (ret != null && current != null)
                {
                    // Only a strictly newer timestamp replaces the current answer, so an earlier
                    // source wins a tie.
                    if (current.SystemTimestamp.Ticks > ret.SystemTimestamp.Ticks)
                        ret = current;
                }
            }
            return ret;
        }

        public void GetLatestThreaded(ValueIdentifier smartDiValueIdentifier, AsyncCallback callback)
        {
            throw new NotImplementedException("GetLatestThreaded not done yet.");
        }

        public void ResetAll()
        {
            foreach (IDataSource source in _dataSources)
            {
                source.Reset();
            }
        }


        /// <summary>
        /// Converts each descriptor to a ValueIdentifier, then goes the same threaded path as the
        /// list overload.
        /// </summary>
        public void GetMultipleLatestValues(List<ValueDescriptor> selectedValueDescriptors, AsyncCallback dataAdapterMultipleLatestCallback)
        {
            List<ValueIdentifier> valueIdentifiers = new List<ValueIdentifier>();
            foreach (ValueDescriptor v in selectedValueDescriptors)
            {
                valueIdentifiers.Add(new ValueIdentifier(v));
            }

            GetMultipleLatestValues(valueIdentifiers, dataAdapterMultipleLatestCallback);
        }


        /// <summary>
        /// These signatures match the IDataSource methods and the handler above, so those methods
        /// can be assigned to them and started with BeginInvoke.
        /// </summary>
        public delegate IList<IDataContainer> DataRequestDelegate(DateTime start, DateTime end);
        public delegate IEnumerable<IDataContainer> DataContainingDelegate(ValueDescriptor v, TimeSpan span);
        
        public delegate IDataContainer LatestDataRequestDelegate();
        public delegate List<DataItem> MultipleLatestRequestDelegate(IList<ValueIdentifier> identifiers);
    }
}
