/*
 * Treats two data containers as equal when their RawData compare equal with ==. Hashing uses
 * RawData too, so items that compare equal also hash alike.
 */
using System.Collections;
using System.Collections.Generic;

namespace OceanView.Interfaces {
    public class DataItemEqualityComparer : IEqualityComparer<IDataContainer> {
        #region IEqualityComparer implementation
        public bool Equals(IDataContainer x, IDataContainer y) {
            return x.RawData == y.RawData;
        }

        public int GetHashCode(IDataContainer obj) {
            return obj.RawData.GetHashCode();
        }
        #endregion
    }
}
