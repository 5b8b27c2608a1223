/*
 * A dialog control for choosing one sensor field. On load it fills a WPF tree with nodes that
 * TreeBuilder builds down to descriptor depth. OK stores a ValueIdentifier for the selected
 * descriptor node and raises ResultAvailable with DialogResult.OK, and Cancel raises it with
 * DialogResult.Cancel. Hosts read Result after the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model.VelvaVio;
using TreeNode = System.Windows.Forms.TreeNode;
using UserControl = System.Windows.Controls.UserControl;

namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfValuePicker.xaml
    /// </summary>
    public partial class WpfValuePicker : IHostedWpf, IHostedWpfDialog
    {
        private readonly SensorManagement _sensormanagement;
        private const double CDesignWidth = 300;
        private const double CDesignHeight = 300;

        /// <summary>
        /// Null until OK is pressed with a descriptor node selected. Pressing OK on another kind of
        /// node keeps any earlier result.
        /// </summary>
        private ValueIdentifier _result;

        protected IApplicationContext Context { get; set; }
        
        public WpfValuePicker(IApplicationContext context)
        {
            Context = context;
            InitializeComponent();
            _sensormanagement = context.GetService<SensorManagement>();
        }

        public void Resize(int width, int height)
        {

        }

        public double DesignHeight { get { return CDesignHeight; } }
        public double DesignWidth { get { return CDesignWidth; } }
        public string Title { get { return "Select Value"; } }

        public event ResultAvailableDelegate ResultAvailable;

        public Object Result
        {
            get {
                return _result;
            }
        }

        /// <summary>
        /// Copying the delegate into a local first means that a subscriber removed between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        private void OnResultAvailable(System.Windows.Forms.DialogResult result)
        {
            ResultAvailableDelegate handler = ResultAvailable;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            // The tree is built anew on each Loaded, and its root nodes are added to the tree
            // view.
            var builderDescriptors = WpfTreeAdapter.Build(TreeBuilder.Build(Context, TreeDepth.Descriptors));
            
            foreach (var node in builderDescriptors)
            {
                trvSensor.Items.Add(node);
            }
        }

        private void BtnOkClick(object sender, RoutedEventArgs e)
        {
            // Only descriptor nodes yield a result, yet OK is signalled either way, so Result can
            // be null after OK.
            var desc = trvSensor.SelectedItem as DescriptorTreeViewItem;
            if (desc != null)
            {
                _result = new ValueIdentifier(desc.Descriptor);
            }
            OnResultAvailable(System.Windows.Forms.DialogResult.OK);
        }

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            OnResultAvailable(System.Windows.Forms.DialogResult.Cancel);
        }
    }
}
