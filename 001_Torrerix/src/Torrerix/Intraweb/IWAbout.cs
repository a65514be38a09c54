/*
 * Shows an about box: a fixed-size form centred on its parent, kept on top and out of the taskbar,
 * with a logo background loaded from the assembly's resources and a top-right version label. A
 * nested factory holds one shared instance whose CreateInstance builds a new form each call.
 * Clicking the form itself closes it.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.NETMainAbout")]
    public class IWAbout : System.Windows.Forms.Form
    {
        [System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class AboutFactory : Elrevia.Delphi.ClassReference
        {
            public static IWAbout.AboutFactory Instance;
            public AboutFactory()
            {
                FInstanceTypeHandle = typeof(IWAbout).TypeHandle;
            }

            /// <summary>
            /// Runs once. It builds the shared factory, then forces IWAbout's static constructor so
            /// that unit's initialisation has run before any form is created.
            /// </summary>
            static AboutFactory()
            {
                Instance = new IWAbout.AboutFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IWAbout).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                System.Object result_ = new IWAbout();
                return result_;
            }

        }

        private System.ComponentModel.Container components;

        private System.Windows.Forms.Label versionLabel;

        private void InitializeComponent()
        {
            this.versionLabel = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            base.ClientSize = new System.Drawing.Size(408, 262);
            base.ControlBox = false;
            base.Controls.Add(this.versionLabel);
            base.Name = "IWAbout";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.TopMost = true;
            this.versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Location = new System.Drawing.Point(200, 8);
            this.versionLabel.Name = "cds";
            this.versionLabel.Size = new System.Drawing.Size(200, 23);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "Version %s";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Click += new System.EventHandler(this.IWAbout_Click);
            base.Load += new System.EventHandler(this.IWAbout_Load);
            base.ResumeLayout(false);
        }

        private void IWAbout_Click(System.Object sender, System.EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Overwrites the design-time placeholder text. When the LOGO object is not a Bitmap, the
        /// as-cast yields null and the form has no background image rather than throwing.
        /// </summary>
        private void IWAbout_Load(System.Object sender, System.EventArgs e)
        {
            System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager("Torrerix.Intraweb.Main.Torrerix.Intraweb", System.Reflection.Assembly.GetExecutingAssembly());

            this.BackgroundImage = _Resources.GetObject("LOGO") as System.Drawing.Bitmap;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.versionLabel.Text = "Version 7.2.99";
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal when it exists. The base
        /// form is always asked to release its controls.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && !(components == null))
            {
                components.Dispose();
            }
            base.Dispose(Disposing);
        }

        static IWAbout()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETMainAbout).TypeHandle);
        }

        public IWAbout()
        {
            InitializeComponent();
        }
    }
}
