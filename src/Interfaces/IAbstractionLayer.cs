namespace OceanView.Interfaces
{
    public delegate void LayerMessageEventDelegate(object sender, ILayerMessageEventDelegateArgs args);

    /// <summary>
    /// Raw traffic of a port: the bytes and their direction.
    /// </summary>
    public interface ILayerMessageEventDelegateArgs
    {
        string PortName { get; }
        byte[] Data { get; }
        bool Inbound { get; }
    }

    /// <summary>
    /// A communication layer that reports its traffic.
    /// </summary>
    public interface IAbstractionLayer
    {
        event LayerMessageEventDelegate LayerMessage;
    }
}
