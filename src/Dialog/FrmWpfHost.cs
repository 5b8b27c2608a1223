/*
 * Hosts a WPF element in an ElementHost filling the form. A hosted dialog's ResultAvailable event
 * becomes the form's DialogResult. Load attaches the element, grows the form toward the element's
 * design size, applies OverrideBounds and the title, then starts a one-shot 500 ms timer that
 * reattaches the element and resends its size. ResizeEnd resends the size; FormClosing stops the
 * timer and unsubscribes.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using OceanView.Interfaces;

namespace OceanView.Dialog
{
    /// <summary>
    ///   Dialog for hosting WPF pages
    /// </summary>
    public partial class FrmWpfHost : FormBase
    {
        #region Fields

        /// <summary>
        /// Kept here because the host only receives it on Load, and the closing handler
        /// unsubscribes from it.
        /// </summary>
        private readonly UIElement _child;

        private Timer _runonce;

        #endregion

        #region Constructors

        public FrmWpfHost(UIElement child)
        {
            InitializeComponent();
            _child = child;
            var r = _child as IHostedWpfDialog;
            if (r != null)
            {
                r.ResultAvailable += ContentOnResultAvailable;
            }
        }

        #endregion

        #region Properties

        public UIElement Child
        {
            get { return _child; }
        }

        /// <summary>
        /// Rectangle.Empty, the default, means no override; any other value replaces the bounds
        /// computed from the design size.
        /// </summary>
        public  System.Drawing.Rectangle OverrideBounds { private get; set; }

        #endregion

        #region Methods

        private void ContentOnResultAvailable(object sender, DialogResult result)
        {
            DialogResult = result;
        }

        private void FrmWpfHostLoad(object sender, EventArgs e)
        {
            ehContent.Child = _child;
            var r = ehContent.Child as IHostedWpf;
            if (r != null)
            {
                // Example: a DesignWidth of 600 with a 362-pixel host gives 238, so the form
                // widens by 238 and the filled host reaches 600.
                var diffW = (int)r.DesignWidth - ehContent.Width;
                var diffH = (int) r.DesignHeight - ehContent.Height;

                var uiE = r as System.Windows.Controls.UserControl;
                if (uiE != null)
                {
                    MinimumSize = new System.Drawing.Size((int) uiE.MinWidth+30, (int) uiE.MinHeight+30);
                }

                Width = Width + diffW;
                Height = Height + diffH;
                if (OverrideBounds != System.Drawing.Rectangle.Empty)
                {
                    Bounds = OverrideBounds;
                }
                r.Resize(ehContent.Width,ehContent.Height);
                Text = r.Title;
            }
            // The tick handler stops the timer and detaches itself, so reattaching and resizing
            // happen once, half a second after Load.
            _runonce = new Timer {Interval = 500};
            _runonce.Tick += RunonceOnTick;
            _runonce.Start();
        }


        private void RunonceOnTick(object sender, EventArgs eventArgs)
        {
            _runonce.Stop();
            _runonce.Tick -= RunonceOnTick;
            ehContent.Child = _child;
            var r = ehContent.Child as IHostedWpf;
            if (r != null)
            {
               r.Resize(ehContent.Width,ehContent.Height);
            }
        }

        private void FrmWpfHostResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///   Property <see cref="Result" /> - Reports the WpfDialog Result
        /// </summary>
        public object Result
        {
            // Null when the hosted element is not a dialog.
            get { return (ehContent.Child as IHostedWpfDialog) != null ? (ehContent.Child as IHostedWpfDialog).Result : null; }
        }

        private void FrmWpfHostResizeEnd(object sender, EventArgs e)
        {
            var r = ehContent.Child as IHostedWpf;
            if (r != null)
            {
                r.Resize(ehContent.Width, ehContent.Height);
            }
        }

        private void FrmWpfHostFormClosing(object sender, FormClosingEventArgs e)
        {
            _runonce.Stop();
            _runonce.Tick -= RunonceOnTick;
            var r = _child as IHostedWpfDialog;
            if (r != null)
            {
                r.ResultAvailable -= ContentOnResultAvailable;
            }
        }

        #endregion
    }
}
