/*
 * Outer level: int keys mapping to SubFormatCollection<T> entries via BaseCollection.
 */
namespace OceanView.Model.Data
{
    public class DataSetCollection<T> : BaseCollection<SubFormatCollection<T>> { }
}
