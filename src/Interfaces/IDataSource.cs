/*
 * Buffer contract for received data containers: counting, queries by time or time range, lookups
 * by value descriptor or identifier, and clearing through Reset.
 */
using System;
using System.Collections.Generic;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Interfaces
{
    /// <summary>
    /// A buffer of received data that DataAdapter queries.
    /// </summary>
    public interface IDataSource
    {
        int GetTotalCount();
        IEnumerable<IDataContainer> GetData(DateTime start);
        IList<IDataContainer> GetData(DateTime start, DateTime end);
        IEnumerable<IDataContainer> GetDataContaining(ValueDescriptor v, TimeSpan span);
        IDataContainer GetLatestByIdentifier(ValueIdentifier identifier);
        void Reset();
    }
}
