using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OceanView.Dialog;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved form of a logger window. VisibleTime is held in ticks.
    /// </summary>
    public class SerLoggerWindowV2
    {
        public SerLoggerWindowV2()
        {
            CurveConfigs = new List<CurveConfiguration>();
        }

        public SerLoggerWindowV2(FrmLogger logger)
        {
            Bounds = logger.Bounds;
            WindowState = logger.WindowState;
            CurveConfigs = logger.CurveConfigs;
            VisibleTime = logger.VisibleTime.Ticks;
            Synchronized = logger.IsSynchronized;
            Threshholds = logger.Threshholds;
            AreAlertThreshholdsVisible = logger.AreAlertThreshholdsVisible;
            HasManualYAxisLimits = logger.HasManualYAxisLimits;
            YAxisMax = logger.YAxisMax;
            YAxisMin = logger.YAxisMin;
            TimeMultiplier = logger.TimeMultiplier;
            Title = logger.Text;
        }

        public Rectangle Bounds { get; set; }
        public FormWindowState WindowState { get; set; }
        public List<CurveConfiguration> CurveConfigs { get; set; }
        public long VisibleTime { get; set; }
        public long MemoryTime { get; set; }
        public bool Synchronized { get; set; }
        public List<Threshhold> Threshholds { get; set; }
        public bool AreAlertThreshholdsVisible { get; set; }
        public bool HasManualYAxisLimits { get; set; }
        public string YAxisMax { get; set; }
        public string YAxisMin { get; set; }
        public TimeMultiplier TimeMultiplier { get; set; }
        public string Title { get; set; }
    }
}
