/*
 * A PortConfig subtype that adds nothing; VirtualSensor passes one to its base constructor.
 */
using OceanView.Model.Helpers.SerializableClasses;

namespace OceanView.Model
{
    public class FakeConfig : PortConfig
    {
        #region Constructor
        public FakeConfig()
        {
        }
        #endregion
    }
}
