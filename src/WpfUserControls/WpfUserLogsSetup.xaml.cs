namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfUserLogsSetup.xaml
    /// </summary>
    public partial class WpfUserLogsSetup
    {
        public WpfUserLogsSetup()
        {
            InitializeComponent();
        }
    }
}
