/*
 * Shows an error message in a modal dialog with a detail text box that can be expanded or
 * collapsed, and lets the user decide whether to send a report. Message, Details and Email are the
 * inputs the caller sets. ShouldSendReport, Email and Description carry the outcome. Pressing Send
 * opens an ErrorReportInfo dialog prefilled with the email. Only when that dialog returns OK does
 * this form store the reply and close with OK. Do Not Send is the cancel button and leaves
 * ShouldSendReport false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	public class ErrorHandlerForm : Form
	{
		private Button buttonDetails;
		private Label label1;
		private TextBox textBox1;
		private PictureBox pictureBox1;
		private Button buttonSend;
		private Button buttonDoNotSend;
		private Container components = null;
		private bool shouldSendReport;
		private string email;
		private string description;

		public ErrorHandlerForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		#region private void InitializeComponent()
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorHandlerForm));
			this.buttonDetails = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.buttonDoNotSend = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonDetails
			// 
			this.buttonDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDetails.Location = new System.Drawing.Point(16, 75);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonDetails.TabIndex = 1;
			this.buttonDetails.Text = "&Details";
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point(72, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(343, 56);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(16, 104);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(399, 216);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "textBox1";
			this.textBox1.WordWrap = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 32);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSend.Location = new System.Drawing.Point(207, 75);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(100, 23);
			this.buttonSend.TabIndex = 2;
			this.buttonSend.Text = "Send";
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// buttonDoNotSend
			// 
			this.buttonDoNotSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDoNotSend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDoNotSend.Location = new System.Drawing.Point(315, 75);
			this.buttonDoNotSend.Name = "buttonDoNotSend";
			this.buttonDoNotSend.Size = new System.Drawing.Size(100, 23);
			this.buttonDoNotSend.TabIndex = 3;
			this.buttonDoNotSend.Text = "Do Not Send";
			this.buttonDoNotSend.UseVisualStyleBackColor = true;
			// 
			// ErrorHandlerForm
			// 
			this.AcceptButton = this.buttonSend;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonDoNotSend;
			this.ClientSize = new System.Drawing.Size(431, 338);
			this.ControlBox = false;
			this.Controls.Add(this.buttonDoNotSend);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorHandlerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Intraweb Studio error";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion private void InitializeComponent()

		/// <summary>
		/// Switches between the collapsed height (140) and the expanded height (370). The text box
		/// starts at y=104, so it only fits in the taller form.
		/// </summary>
		private void buttonDetails_Click(object sender, EventArgs e)
		{
			if (textBox1.Visible)
			{
				textBox1.Visible = false;
				Height = 140;
			}
			else
			{
				textBox1.Visible = true;
				Height = 370;
			}		
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// The form always opens collapsed, whatever the designer's client size of 338 says.
			textBox1.Visible = false;
			Height = 140;
		}


		#region public bool ShouldSendReport
		public bool ShouldSendReport
		{
			get {return shouldSendReport;}
		}
		#endregion public bool ShouldSendReport

		#region public string Message
		public string Message
		{
			get{return label1.Text;}
			set{label1.Text = value;}			
		}
		#endregion public string Message

		#region public string Details
		public string Details
		{
			get{return textBox1.Text;}
			// Splitting on '\n' puts each line into its own Lines entry. A null value throws here.
			set{textBox1.Lines = value.Split('\n');}		
		}
		#endregion public string Details

		#region public string Description
		public string Description
		{
			get{return description;}
		}
		#endregion public string Description

		#region public string Email
		public string Email
		{
			get{return email;}
			set{email = value;}
		}
		#endregion public string Email

		/// <summary>
		/// The second dialog starts with the current email, so a value supplied by the caller or
		/// typed earlier is carried over.
		/// </summary>
		private void buttonSend_Click(object sender, EventArgs e)
		{
			ErrorReportInfo erri = new ErrorReportInfo();
			erri.Email = email;

			if (erri.ShowDialog() == DialogResult.OK)
			{
				shouldSendReport = true;
				email = erri.Email;
				description = erri.Description;
				DialogResult = DialogResult.OK;
			}
			else
			{
				// The dialog stays open after a cancelled report dialog, so the user can still
				// pick Send or Do Not Send.
				shouldSendReport = false;
			}
		}
	}
}
