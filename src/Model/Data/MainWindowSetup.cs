/*
 * Holds the main window's layout and options. The constructor supplies defaults: a 640 by 480
 * rectangle at the origin, a maximized window state, visible panels, the sensor check override
 * turned on, and a download folder inside the common documents folder.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OceanView.Model.Data
{
    internal class MainWindowSetup
    {
        public MainWindowSetup()
        {
            Bounds = new Rectangle(0, 0, 640, 480);
            ConnectionsPanelIsVisible = true;
            FrameIsVisible = true;
            OverrideSensorCheckIsEnabled = true;
            WindowState = FormWindowState.Maximized;
            // Path.Combine joins the system's common documents folder with the subfolder name, and
            // each constructed setup gets that path as its default.
            DownloadPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments),
                "OceanView Downloads");

        }

        public FormWindowState WindowState { get; set; }

        public Rectangle Bounds { get; set; }

        public bool ConnectionsPanelIsVisible { get; set; }


        public bool FrameIsVisible { get; set; }

        public bool OverrideSensorCheckIsEnabled { get; set; }

        public string DownloadPath { get; set; }
    }
}
