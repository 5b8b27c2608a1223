using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Model.VelvaVio;

namespace OceanView.Dialog
{
    /// <summary>
    /// Lets the user enter the battery pack layout and limits of a battery management system.
    /// </summary>
    public partial class FrmBatteryConfigurationParameter : Form
    {
        private BatteryParameterConfigurationTelegram _batteryStructure;

        public FrmBatteryConfigurationParameter(string name)
        {
            InitializeComponent();
            Text = string.Format("Battery Configuration - {0}", name);
        }

        /// <summary>
        /// Setting fills the fields from a known structure (null leaves them at 0). Reading gives
        /// the structure built from the fields, or null unless Ok was accepted.
        /// </summary>
        public BatteryParameterConfigurationTelegram BatteryStructure
        {
            get { return DialogResult == DialogResult.OK ? _batteryStructure : null; }
            set
            {
                _batteryStructure = value;
                if (value == null) return;

                numCellsP.Value = value.nCellsP;
                numLayersS.Value = value.nLayersS;
                numBatteriesP.Value = value.nBatteriesP;
                numBlocksS.Value = value.nBlocksS;
                numTemp.Value = value.nTemp;
                numCapacity.Value = (decimal)value.NormCapacity;
                numMaxChargeCurrent.Value = (decimal)value.MaxChargeCurrent;
                numMaxDischargeCurrent.Value = (decimal)value.MaxDischargeCurrent;
                numUcellMin.Value = (decimal)value.lowerLimitCellvoltage;
                numUcellMax.Value = (decimal)value.upperLimitCellvoltage;
            }
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // Field order of the BPC telegram after the header: format, LDN, capacity, discharge
            // and charge current, upper and lower cell voltage, then the counts. Format and LDN
            // are 0, as when SensorManagement rebuilds the structure from a saved configuration.
            var parameter = new List<object>
                {
                    0, 0, (double)numCapacity.Value, (double)numMaxDischargeCurrent.Value,
                    (double)numMaxChargeCurrent.Value, (double)numUcellMax.Value, (double)numUcellMin.Value,
                    (int)numCellsP.Value, (int)numLayersS.Value, (int)numBlocksS.Value, (int)numBatteriesP.Value,
                    (int)numTemp.Value
                };
            _batteryStructure = new BatteryParameterConfigurationTelegram(false, 0, 0, parameter);
            DialogResult = DialogResult.OK;
        }
    }
}
