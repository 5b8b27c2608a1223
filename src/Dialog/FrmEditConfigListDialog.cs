using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Model;

namespace OceanView.Dialog
{
    /// <summary>
    /// Edits the SmartDi's list of configuration files and their descriptions in place. For any
    /// other sensor the list stays empty and nothing can be added.
    /// </summary>
    public partial class FrmEditConfigListDialog : Form
    {
        private readonly SmartDi _sensor;

        public FrmEditConfigListDialog(NmeaSensor sensor)
        {
            InitializeComponent();
            _sensor = sensor as SmartDi;
            cmdAdd.Enabled = _sensor != null;
            UpdateList();
        }

        private void UpdateList()
        {
            lvConfigs.Items.Clear();
            if (_sensor == null || _sensor.Configurations == null) return;

            foreach (var config in _sensor.Configurations)
            {
                lvConfigs.Items.Add(new ListViewItem(new[] { config.Key, config.Value }));
            }
        }

        /// <summary>
        /// An entry without a file name is not added.
        /// </summary>
        private void CmdAddClick(object sender, EventArgs e)
        {
            string path = "";
            string descr = "";
            if (!RequestConfigDescription("Add Configuration description", ref path, ref descr) || path == string.Empty) return;

            // The dictionary is created on first use, as FrmSensorConfig does.
            if (_sensor.Configurations == null) _sensor.Configurations = new Dictionary<string, string>();
            _sensor.Configurations[path] = descr;
            UpdateList();
        }

        /// <summary>
        /// A changed file name replaces the old entry; an emptied one removes it.
        /// </summary>
        private void CmdEditClick(object sender, EventArgs e)
        {
            if (lvConfigs.SelectedItems.Count == 0) return;

            string oldPath = lvConfigs.SelectedItems[0].Text;
            string path = oldPath;
            string descr = _sensor.Configurations[oldPath];
            if (!RequestConfigDescription("Edit Configuration description", ref path, ref descr)) return;

            _sensor.Configurations.Remove(oldPath);
            if (path != string.Empty) _sensor.Configurations[path] = descr;
            UpdateList();
        }

        private void CmdRemoveClick(object sender, EventArgs e)
        {
            if (lvConfigs.SelectedItems.Count == 0) return;

            _sensor.Configurations.Remove(lvConfigs.SelectedItems[0].Text);
            UpdateList();
        }

        private static bool RequestConfigDescription(string title, ref string path, ref string descr)
        {
            using (var dlg = new FrmConfigDescription { Text = title, ConfigurationPath = path, Description = descr })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return false;

                path = dlg.ConfigurationPath;
                descr = dlg.Description;
                return true;
            }
        }
    }
}
