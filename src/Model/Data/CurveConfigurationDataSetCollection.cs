namespace OceanView.Model.Data
{
    /// <summary>
    /// DataCollection structure for a <IntroducerName, <FormatName, <CurveConfiguration>>> trio
    /// Essentially this is the same structure used to Introduce <ValueDescriptor> objects, but with a different T
    /// </summary>
    public class CurveConfigurationDataSetCollection : DataSetCollection<CurveConfiguration> { }
}
