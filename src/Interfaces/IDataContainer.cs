using System;
using System.Collections.Generic;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Interfaces
{
    /// <summary>
    /// A received piece of data; ordered by its system timestamp.
    /// </summary>
    public interface IDataContainer : IComparable<IDataContainer>
    {
        DateTime SystemTimestamp { get; }
        string RawData { get; }
        NmeaSensor Origin { get; }
        bool HasValue(ValueIdentifier identifier);
        bool HasValue(ValueDescriptor descriptor);
        object GetValue(ValueIdentifier identifier);
        IList<object> GetValues();
    }
}
