using System.Windows.Forms;

namespace OceanView.Interfaces
{
    public delegate void ResultAvailableDelegate(object sender, DialogResult result);

    /// <summary>
    /// A WPF control hosted in FrmWpfHost.
    /// </summary>
    public interface IHostedWpf
    {
        double DesignWidth { get; }
        double DesignHeight { get; }
        string Title { get; }
        void Resize(int width, int height);
    }

    /// <summary>
    /// A hosted WPF control that ends with a result.
    /// </summary>
    public interface IHostedWpfDialog
    {
        event ResultAvailableDelegate ResultAvailable;
        object Result { get; }
    }
}
