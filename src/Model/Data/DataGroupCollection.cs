/*
 * A serializable dictionary from string keys to lists of ValueDescriptor objects.
 */
#region

using OceanView.Model.Helpers.SerializableClasses;

#endregion

namespace OceanView.Model.Data
{
    public class DataGroupCollection : SerializableDictionary<string,FieldCollection<ValueDescriptor>>
    {
    }
}
