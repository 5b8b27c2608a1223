namespace OceanView.Model.Data
{
    /// <summary>
    /// DataCollection structure for a <StringDataSegmentSet> variant of the <DataSetCollection> structure
    /// </summary>
    public class StringDataSetCollection : DataSetCollection<string> { }
}
