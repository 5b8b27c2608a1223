/*
 * Immutable entry of the winch command queue: a start register plus either a List<UInt16> to write
 * or a count to read. The tick dispatches on the type of Data, not on ReadFlag.
 */
namespace OceanView.Model.DradaNex_Winch
{
    internal class WinchMessageQueueItem
    {
        public WinchMessageQueueItem(int Register, object Data, bool ReadFlag = true)
        {
            _register = Register;
            _data = Data;
            _readFlag = ReadFlag;
        }

        public int Register 
        { 
            get { return _register; } 
        }
        public object Data 
        { 
            get  { return _data; } 
        }
        public bool ReadFlag
        {
            get  { return _readFlag; }
        }

        int _register;
        object _data;
        bool _readFlag;
    }
}
