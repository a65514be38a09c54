/*
 * Shows one tip at a time from a fixed list. The index is static, so every dialog opened in the
 * process shares it, and a new dialog resumes from the tip the last one showed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Tip of the day: shows one tip at a time, Next goes round the list.
	/// </summary>
	public class formTipDay : Torrerix.Base.FormTemplateDialog
	{
		private static readonly string[] Tips = new string[] {
			"Press F2 to rename the selected folder or document.",
			"Hold down Ctrl while dragging documents to copy them instead of moving them.",
			"Drag files from the desktop onto the document list to import them; HTML pages bring their images along.",
			"A template set on a folder is used by every document of the folder that does not choose its own.",
			"Test a publishing location before publishing to it: the test writes a small page and reads it back.",
			"Publish Selected publishes only the selected documents; Publish publishes everything modified since the last run.",
			"Use Copy IWS Identifier to put a link tag for the selected document on the clipboard.",
		};

		/// <summary>
		/// Chosen once, when the type is first used: with 7 tips, Next gives a value from 0 to 6.
		/// </summary>
		private static int _tipIndex = new Random().Next(Tips.Length);

		private Label labelTitle;
		private Label labelTip;
		private Button butnNext;
		private Button butnClose;

		public formTipDay()
		{
			InitializeComponent();
			labelTip.Text = Tips[_tipIndex];
		}

		private void InitializeComponent()
		{
			this.labelTitle = new Label();
			this.labelTip = new Label();
			this.butnNext = new Button();
			this.butnClose = new Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);
			this.labelTitle.Location = new Point(12, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new Size(336, 20);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Did you know...";
			// 
			// labelTip
			// 
			this.labelTip.BackColor = SystemColors.Window;
			this.labelTip.BorderStyle = BorderStyle.FixedSingle;
			this.labelTip.Location = new Point(12, 36);
			this.labelTip.Name = "labelTip";
			this.labelTip.Padding = new Padding(6);
			this.labelTip.Size = new Size(336, 88);
			this.labelTip.TabIndex = 1;
			// 
			// butnNext
			// 
			this.butnNext.Location = new Point(192, 132);
			this.butnNext.Name = "butnNext";
			this.butnNext.Size = new Size(75, 23);
			this.butnNext.TabIndex = 2;
			this.butnNext.Text = "&Next Tip";
			this.butnNext.Click += new EventHandler(this.butnNext_Click);
			// 
			// butnClose
			// 
			this.butnClose.DialogResult = DialogResult.OK;
			this.butnClose.Location = new Point(273, 132);
			this.butnClose.Name = "butnClose";
			this.butnClose.Size = new Size(75, 23);
			this.butnClose.TabIndex = 3;
			this.butnClose.Text = "&Close";
			// 
			// formTipDay
			// 
			this.AcceptButton = this.butnClose;
			this.CancelButton = this.butnClose;
			this.ClientSize = new Size(360, 163);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelTip);
			this.Controls.Add(this.butnNext);
			this.Controls.Add(this.butnClose);
			this.Name = "formTipDay";
			this.Text = "Tip of the Day";
			this.ResumeLayout(false);
		}

		private void butnNext_Click(object sender, EventArgs e)
		{
			// Wraps round: with 7 tips, index 6 goes to (6 + 1) % 7 = 0.
			_tipIndex = (_tipIndex + 1) % Tips.Length;
			labelTip.Text = Tips[_tipIndex];
		}
	}
}
