/*
 * Lets the user pick, create and delete named workspaces through the workspace service, and tells
 * its host about the choice through ResultAvailable. The list is reloaded from the service after
 * every create or delete, so it shows the stored names. OK hands back a result holding the first
 * selected name. Cancel reports Cancel without touching Result, which stays null until OK is
 * pressed with a selection.
 */
using System.Windows;
using System.Windows.Controls;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model.Helpers;

namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfSystemSetupPicker.xaml
    /// </summary>
    public partial class WpfSystemSetupPicker : IHostedWpf, IHostedWpfDialog
    {
        private readonly WorkspaceManagement _workspaceManagement;
        private SystemSetupPickerResult _myResult;

        public WpfSystemSetupPicker(IApplicationContext context)
        {
            DesignHeight = 432;
            DesignWidth = 679;
            InitializeComponent();
            // The context must supply a WorkspaceManagement, since UpdateList reads from it right
            // away.
            _workspaceManagement = context.GetService<WorkspaceManagement>();
            UpdateList();
        }

        private void UpdateList()
        {
            LstSetups.ItemsSource = _workspaceManagement.GetWorkspaceNames();
        }

        public event ResultAvailableDelegate ResultAvailable;
        public void OnResultAvailable(System.Windows.Forms.DialogResult result)
        {
            ResultAvailableDelegate handler = ResultAvailable;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        public object Result { get { return _myResult; } }

        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            
        }

        public void Resize(int width, int height)
        {
            
        }

        public class SystemSetupPickerResult
        {
            public SystemSetupPickerResult(string name)
            {
                SetupName = name;
            }

            public string SetupName { get; private set; }
        }

        #region Implementation of IHostedWpfDialog

        public double DesignHeight { get; private set; }
        public double DesignWidth { get; private set; }
        public string Title { get { return "Workspace Selection"; } }

        #endregion

        /// <summary>
        /// Prompts until the user cancels or gives a usable name. A new name leaves the loop and is
        /// created. An existing name asks whether to overwrite: Yes deletes and recreates it, and
        /// No prompts again. Cancelling reloads the list and creates nothing.
        /// </summary>
        private void BtnNewClick(object sender, RoutedEventArgs e)
        {
            string name;
            while(true)
            {
                // Reset on every pass so each prompt starts from an empty string.
                name = string.Empty;
                if(InputBox.ShowInputBox("New Workspace", "Enter a name for the new Workspace.",false, ref name) != System.Windows.Forms.DialogResult.OK)
                {
                    UpdateList();
                    return;
                }
                if(!_workspaceManagement.GetWorkspaceNames().Contains(name))
                    break;
                if(System.Windows.Forms.MessageBox.Show("A workspace of this name already exists. Do you want to overwrite it?", "Already exists", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    _workspaceManagement.DeleteWorkspace(name);
                    _workspaceManagement.CreateWorkspace(name);
                    UpdateList();
                    return;
                }
            }
            _workspaceManagement.CreateWorkspace(name);
            UpdateList();
        }

        private void BtnDeleteClick(object sender, RoutedEventArgs e)
        {
            // The confirmation is asked even when nothing is selected. Each selected entry is then
            // deleted by its text, and the list reloads once at the end.
            if (System.Windows.Forms.MessageBox.Show("Are you sure, that you want to delete the selected Workspace?", "Safety Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                return;
            if(LstSetups.SelectedItems.Count > 0)
            {
                foreach (var item in LstSetups.SelectedItems)
                {
                    _workspaceManagement.DeleteWorkspace(item.ToString());
                }
            }
            UpdateList();
        }

        private void LstSetupsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            OnResultAvailable(System.Windows.Forms.DialogResult.Cancel);
        }

        private void BtnOkClick(object sender, RoutedEventArgs e)
        {
            // Without a selection, OK does nothing: no result is stored and no event fires, so the
            // dialog stays open.
            if(LstSetups.SelectedItems.Count > 0)
            {
                var name = LstSetups.SelectedItems[0].ToString();
                _myResult = new SystemSetupPickerResult(name);
                OnResultAvailable(System.Windows.Forms.DialogResult.OK);
            }
        }
    }
}
