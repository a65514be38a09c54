/*
 * Keeps one shared modeless status window. ShowStatus creates it on first use, or after it was
 * disposed, and then updates its text. The static Close closes it and drops the reference, so the
 * next call builds a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// Small modeless window that shows what a long-running action is doing. One window at a time:
    /// ShowStatus opens it (or changes its text) and Close hides it again.
    /// </summary>
    public class ProgressForm : Torrerix.Base.FormTemplateDialog
    {
        private Label labelStatus;
        private ProgressBar progressBar;

        private static ProgressForm _instance;

        public ProgressForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelStatus = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(296, 32);
            this.labelStatus.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 48);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(296, 16);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // ProgressForm
            // 
            this.ClientSize = new Size(320, 76);
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Name = "ProgressForm";
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }

        public static void ShowStatus(string AMessage, Form AOwner)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ProgressForm();
                _instance.StartPosition = FormStartPosition.CenterParent;
                if (AOwner != null)
                {
                    _instance.StartPosition = FormStartPosition.Manual;
                    // Centres the window on the owner by hand; for example, owner Left 100 and
                    // Width 800 with window Width 336 give 100 + 464 / 2 = 332.
                    _instance.Location = new Point(
                        AOwner.Left + (AOwner.Width - _instance.Width) / 2,
                        AOwner.Top + (AOwner.Height - _instance.Height) / 2);
                }
                _instance.Show(AOwner);
            }
            _instance.labelStatus.Text = AMessage;
            // Repaints at once so the new text appears even while the caller keeps the UI thread
            // busy.
            _instance.Refresh();
        }

        /// <summary>
        /// Hides Form.Close for static use; the cast calls the instance Close instead of this
        /// method.
        /// </summary>
        public static new void Close()
        {
            if (_instance != null)
            {
                ((Form)_instance).Close();
                _instance = null;
            }
        }
    }
}
