namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for ValueGridValue.xaml
    /// </summary>
    public partial class ValueGridValue
    {
        public ValueGridValue()
        {
            InitializeComponent();
        }
    }

}
