/*
 * Middle level: int keys mapping to FieldCollection<T> lists via BaseCollection.
 */
namespace OceanView.Model.Data
{
    public class SubFormatCollection<T> : BaseCollection<FieldCollection<T>> { }
}
