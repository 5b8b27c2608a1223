/*
 * Edits the user log writer settings through a folder label, two linked interval combo boxes, two
 * check boxes and a checkable descriptor tree. On Load the interval catalogue and tree are built,
 * the file interval combo is filled, and any settings held by the UserLogsWriter service are
 * copied into the controls. AfterCheck is attached only afterwards, so restoring saved checks does
 * not cascade to children. OK builds a new settings object from the controls, exposes it as
 * Result, saves it to the workspace config file and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

using TreeNode = System.Windows.Forms.TreeNode;

namespace OceanView.Dialog
{
    public partial class FrmUserLogsSetup : FormBase
    {
        /// <summary>
        /// Each file interval carries the data intervals allowed with it; PopulateIntervals fills
        /// this list on Load.
        /// </summary>
        private readonly List<FileInterval> _fileIntervals = new List<FileInterval>();
        /// <summary>
        /// Replaced on Load by the writer service's settings when that service exists; OK builds a
        /// fresh object rather than editing this one.
        /// </summary>
        private UserLogWriterSettings _settings = new UserLogWriterSettings();


        public FrmUserLogsSetup(IApplicationContext context)
        {
            Context = context;
            InitializeComponent();
        }

        private void SetupViewFromSettings(UserLogWriterSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            lblFolder.Text = settings.FolderPath;
            // Split is set before the file interval is matched, so a matched interval of 12 hours
            // or less hides and unchecks the box again through its change handler.
            SplitcheckBox.Checked = settings.split;
            seperatedLogsChkbox.Checked = settings.separatedFiles;
            // Intervals are stored in milliseconds, so a saved 86400000 becomes one day and
            // matches 1 Day; matching needs exact TimeSpan equality, and without a match the first
            // entry chosen on Load stays selected.
            var fileCreationInterval = TimeSpan.FromMilliseconds(settings.FileCreationIntervall);
            foreach (var item in cmbFileInterval.Items)
            {
                var fileInterval = item as FileInterval;
                if (fileInterval != null)
                {
                    var timeSpan = fileInterval.Length;
                    if (timeSpan.Equals(fileCreationInterval))
                    {
                        // Selecting here refills the data interval combo with this interval's
                        // children, so the search below only sees choices allowed for it.
                        cmbFileInterval.SelectedIndex = cmbFileInterval.Items.IndexOf(item);
                    }
                }
            }

            var writeInterval = TimeSpan.FromMilliseconds(settings.WriteIntervall);
            foreach (var item in cmbDataInterval.Items)
            {
                var dataInterval = item as DataInterval;
                if (dataInterval != null)
                {
                    var timeSpan = dataInterval.Length;
                    if (timeSpan.Equals(writeInterval))
                    {
                        cmbDataInterval.SelectedIndex = cmbDataInterval.Items.IndexOf(item);
                    }
                }
            }

            MarkSelectedValues(trvValues, settings);
        }

        /// <summary>
        /// Checks the leaves named in the settings, then derives every root and inner node from its
        /// children; a null selection list changes nothing.
        /// </summary>
        private static void MarkSelectedValues(TreeView treeView, UserLogWriterSettings settings)
        {
            if (settings.SelectedValues == null)
            {
                return;
            }
            var list = new List<DescriptorNode>();
            foreach (TreeNode node in treeView.Nodes)
            {
                list.AddRange(GetDescriptorNodes(node));
            }
            if (settings.SelectedValues.Count > 0)
            {
                foreach (var valueIdentifier in settings.SelectedValues)
                {
                    foreach (var valueNode in list)
                    {
                        // Only the first node matching an identifier is checked; later nodes with
                        // the same descriptor stay unchecked.
                        if (valueNode.Descriptor.PointsToSameAs(valueIdentifier))
                        {
                            valueNode.Checked = true;
                            break;
                        }
                    }
                }
            }
            // This pass also runs for an empty selection list, so parents always follow the
            // leaves; a root without subnodes counts as fully checked.
            foreach (var treeNode in treeView.Nodes)
            {
                var node = treeNode as TreeNode;
                if (node != null)
                {
                    node.Checked = AreAllSubnodesChecked(node);
                }
            }
        }

        /// <summary>
        /// Recursively sets each inner node to checked only when all its subnodes are, and returns
        /// that state; leaves keep theirs and every branch is visited. Example: leaves (true, true)
        /// under B and (true, false) under C give B true, C false, parent false.
        /// </summary>
        private static bool AreAllSubnodesChecked(TreeNode node)
        {
            var allSubChecked = true;

            foreach (var subNode in node.Nodes)
            {
                var currentNode = subNode as TreeNode;
                if (currentNode != null)
                {
                    if (currentNode.Nodes.Count > 0)
                    {
                        currentNode.Checked = AreAllSubnodesChecked(currentNode);
                    }
                    if (!currentNode.Checked)
                    {
                        allSubChecked = false;
                    }
                }
            }
            return allSubChecked;
        }

        private void PopulateTreeview()
        {
            trvValues.Nodes.Clear();
            var nodes = TreeBuilder.Build(Context, TreeDepth.Descriptors);
            trvValues.Nodes.AddRange(nodes);
        }

        private void PopulateIntervals()
        {
            var dataIntervals = new List<DataInterval>
				{
					new DataInterval { Length = new TimeSpan(0, 0, 1), Name = "1 Second" }, 
                    new DataInterval { Length = new TimeSpan(0, 0, 10), Name = "10 Seconds" }, 
					new DataInterval { Length = new TimeSpan(0, 0, 20), Name = "20 Seconds" },
					new DataInterval { Length = new TimeSpan(0, 0, 30), Name = "30 Seconds" }, 
					new DataInterval { Length = new TimeSpan(0, 1, 0), Name = "1 Minute" }, 
					new DataInterval { Length = new TimeSpan(0, 5, 0), Name = "5 Minutes" },
					new DataInterval { Length = new TimeSpan(0, 10, 0), Name = "10 Minutes" },	
					new DataInterval { Length = new TimeSpan(0, 15, 0), Name = "15 Minutes" }, 
					new DataInterval { Length = new TimeSpan(0, 30, 0), Name = "30 Minutes" }, 
					new DataInterval { Length = new TimeSpan(1, 0, 0), Name = "1 Hour" },
					new DataInterval { Length = new TimeSpan(6, 0, 0), Name = "6 Hours" }, 
					new DataInterval { Length = new TimeSpan(12, 0, 0), Name = "12 Hours" },
					new DataInterval { Length = new TimeSpan(24, 0, 0), Name = "24 Hours" }
				};
            // Of the 13 data intervals, 1 Hour allows the first six (1 second to 5 minutes), 6
            // Hours seven (up to 10 minutes), and 12 Hours and every longer file interval eight
            // (up to 15 minutes); entries from 30 minutes up are never offered, and the same
            // DataInterval objects are shared.
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(1, 0, 0), Name = "1 Hour" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 6));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(6, 0, 0), Name = "6 Hours" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 7));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(12, 0, 0), Name = "12 Hours" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 8));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(1, 0, 0, 0), Name = "1 Day" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 8));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(7, 0, 0, 0), Name = "1 Week" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 8));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(14, 0, 0, 0), Name = "2 Weeks" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 8));
            _fileIntervals.Add(new FileInterval { Length = new TimeSpan(28, 0, 0, 0), Name = "4 Weeks" });
            _fileIntervals.Last().Children.AddRange(dataIntervals.GetRange(0, 8));
        }

        /// <summary>
        /// Intervals must exist before the combo is filled and the tree before saved checks are
        /// marked. Setting index 0 raises SelectedIndexChanged, which fills the data interval combo
        /// and sets split visibility.
        /// </summary>
        private void UserLogsSetupLoad(object sender, EventArgs e)
        {
            PopulateIntervals();
            PopulateTreeview();
            cmbFileInterval.Items.Clear();
            foreach (var fileInterval in _fileIntervals)
            {
                cmbFileInterval.Items.Add(fileInterval);
            }
            cmbFileInterval.SelectedIndex = 0;
            // get the current settings and setup the view
            var logsRunner = Context.GetService<UserLogsWriter>();
            // Without the writer service the form keeps its defaults: first file and data
            // interval, no folder, nothing checked.
            if (logsRunner != null)
            {
                _settings = logsRunner.Settings;
                SetupViewFromSettings(_settings);
            }

            trvValues.AfterCheck += TrvValuesAfterCheck;
        }

        private void CmbFileIntervalSelectedIndexChanged(object sender, EventArgs e)
        {
            var fileInterval = cmbFileInterval.SelectedItem as FileInterval;
            if (fileInterval != null)
            {
                cmbDataInterval.Items.Clear();
                foreach (var dataInterval in fileInterval.Children)
                {
                    cmbDataInterval.Items.Add(dataInterval);
                }
                cmbDataInterval.SelectedIndex = 0;

                // Strictly longer than 12 hours, so split shows for 1 Day, 1 Week, 2 Weeks and 4
                // Weeks but not for 12 Hours.
                if (fileInterval.Length > new TimeSpan(12, 0, 0))
                {
                    SplitcheckBox.Visible = true;
                }
                else
                {
                    SplitcheckBox.Visible = false;
                    // Unchecking while hidden keeps a split choice made for an earlier file
                    // interval from being saved on OK.
                    SplitcheckBox.Checked = false;
                }

            }
        }

        private void TrvValuesAfterCheck(object sender, TreeViewEventArgs e)
        {
            SetChildNodes(e.Node);
        }

        /// <summary>
        /// Each child's subtree is visited before the child is assigned, so it is first set from
        /// the child's previous state; assigning the child then raises AfterCheck, which reruns
        /// this from the child with the new state.
        /// </summary>
        private void SetChildNodes(TreeNode node)
        {
            foreach (var treeNode in node.Nodes)
            {
                var currentNode = treeNode as TreeNode;
                if (currentNode != null)
                {
                    SetChildNodes(currentNode);
                    currentNode.Checked = node.Checked;
                }
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblFolder.Text))
            {
                MessageBox.Show("You need to specifiy a folder.", "No folder specified", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var settings = new UserLogWriterSettings();
            settings.FolderPath = lblFolder.Text;
            var fileInterval = cmbFileInterval.SelectedItem as FileInterval;
            if (fileInterval != null)
            {
                // Stored as milliseconds: 1 Day becomes 86400000 and 10 Seconds 10000, which
                // SetupViewFromSettings converts back.
                settings.FileCreationIntervall = fileInterval.Length.TotalMilliseconds;
            }
            var dataInterval = cmbDataInterval.SelectedItem as DataInterval;
            if (dataInterval != null)
            {
                settings.WriteIntervall = dataInterval.Length.TotalMilliseconds;
            }
            // Only checked childless descriptor nodes are saved; parent states are not stored and
            // are recomputed from the leaves on the next load.
            var valueIdentifiers = new List<ValueIdentifier>();
            foreach (var treeNode in trvValues.Nodes)
            {
                var nodes = GetDescriptorNodes(treeNode as TreeNode);
                foreach (var node in nodes)
                {
                    if (node.Checked)
                    {
                        valueIdentifiers.Add(new ValueIdentifier(node.Descriptor));
                    }
                }
            }
            settings.IsRunning = true;
            settings.SelectedValues = valueIdentifiers;
            settings.split = SplitcheckBox.Checked;
            settings.separatedFiles = seperatedLogsChkbox.Checked;
            Result = settings;
            var filePath = Context.GetService<WorkspaceManagement>().GetUserLogsConfigFile();
            UserLogsWriter.SaveSettings(filePath, settings);
            // OK is set only after saving returns; if saving throws, DialogResult stays unset.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Collects childless DescriptorNode objects anywhere below the node, never the node
        /// itself; descriptor nodes with children are searched further and childless nodes of other
        /// types add nothing. A null node yields null, not an empty list.
        /// </summary>
        private static IEnumerable<DescriptorNode> GetDescriptorNodes(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            var valueNodes = new List<DescriptorNode>();
            foreach (TreeNode subNode in node.Nodes)
            {
                if (subNode.LastNode == null && subNode as DescriptorNode != null)
                {
                    var valueNode = subNode as DescriptorNode;
                    valueNodes.Add(valueNode);
                }
                else
                {
                    valueNodes.AddRange(GetDescriptorNodes(subNode));
                }
            }
            return valueNodes;
        }

        public UserLogWriterSettings Result { get; private set; }

        /// <summary>
        /// The label holds the only copy of the chosen folder; cancelling the browser leaves it
        /// unchanged.
        /// </summary>
        private void BtnSelectFolderClick(object sender, EventArgs e)
        {
            using (var dia = new FolderBrowserDialog())
            {
                var dr = dia.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    lblFolder.Text = dia.SelectedPath;
                }
            }
        }

        private void SplitcheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
