/*
 * Runs one publishing session in a modal progress dialog. PublishTestFiles and Deploy store the
 * context, location, scope and optional explicit list, then call ShowDialog. A one-shot timer
 * fires after the dialog opens and runs timrStart_Elapsed on the form's thread. That method starts
 * publishing through an async command, then polls the session status about every half second.
 * Between polls it pumps messages so the form stays responsive and Cancel can be clicked. When the
 * status reports a result, it shows the outcome, reloads the project, and enables Close and View.
 * A test-file run closes itself with OK on success.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Backend;

#endregion Using Directives

namespace Torrerix.IntraWeb.Studio
{
	public class PublishingProgressForm : Torrerix.Base.FormTemplateDialog
	{
		/// <summary>
		/// AutoReset is false, so the timer fires once. SynchronizingObject is the form, so the
		/// handler may touch controls.
		/// </summary>
		private System.Timers.Timer timrStart;
		private System.Windows.Forms.TabPage lablPath;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button butnClose;
		private System.Windows.Forms.ProgressBar pbarMain;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabControl tabsDeploy;
		private System.Windows.Forms.TabPage tabpLog;
		private System.Windows.Forms.TabPage tabpErrors;
		private System.Windows.Forms.TextBox textErrors;
		private System.Windows.Forms.ListBox lboxLog;
		private Button buttonViewSite;
		private Button butnCancel;
		private Label lablFile;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Returned by StartPublishing and used for every status poll and for CancelPublishing.
		/// </summary>
		private int _publishingSessionID;
		private PublishingScope _publishingScope;
		/// <summary>
		/// Set only by Deploy, so it stays null for test-file runs.
		/// </summary>
		private int[] _explicitList;
		private Context _context;
		private int _publishingLocationID;
		private bool _shouldAutoCloseOnSuccess;
		/// <summary>
		/// Set only when the result is OK. It decides the dialog result and whether the form closes
		/// itself.
		/// </summary>
		private bool _isPublishingSuccessfull;

		public PublishingProgressForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishingProgressForm));
			this.timrStart = new System.Timers.Timer();
			this.tabsDeploy = new System.Windows.Forms.TabControl();
			this.lablPath = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.lablFile = new System.Windows.Forms.Label();
			this.pbarMain = new System.Windows.Forms.ProgressBar();
			this.tabpLog = new System.Windows.Forms.TabPage();
			this.lboxLog = new System.Windows.Forms.ListBox();
			this.tabpErrors = new System.Windows.Forms.TabPage();
			this.textErrors = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonViewSite = new System.Windows.Forms.Button();
			this.butnClose = new System.Windows.Forms.Button();
			this.butnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.timrStart)).BeginInit();
			this.tabsDeploy.SuspendLayout();
			this.lablPath.SuspendLayout();
			this.tabpLog.SuspendLayout();
			this.tabpErrors.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timrStart
			// 
			this.timrStart.AutoReset = false;
			this.timrStart.Enabled = true;
			this.timrStart.SynchronizingObject = this;
			this.timrStart.Elapsed += new System.Timers.ElapsedEventHandler(this.timrStart_Elapsed);
			// 
			// tabsDeploy
			// 
			this.tabsDeploy.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.lablPath,
                                                                                         this.tabpLog,
                                                                                         this.tabpErrors});
			this.tabsDeploy.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabsDeploy.Location = new System.Drawing.Point(0, 0);
			this.tabsDeploy.Name = "tabsDeploy";
			this.tabsDeploy.SelectedIndex = 0;
			this.tabsDeploy.Size = new System.Drawing.Size(378, 128);
			this.tabsDeploy.TabIndex = 5;
			// 
			// lablPath
			// 
			this.lablPath.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.label2,
                                                                                   this.lablFile,
                                                                                   this.pbarMain});
			this.lablPath.Location = new System.Drawing.Point(4, 22);
			this.lablPath.Name = "lablPath";
			this.lablPath.Size = new System.Drawing.Size(370, 102);
			this.lablPath.TabIndex = 0;
			this.lablPath.Text = "Progress";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "File:";
			// 
			// lablFile
			// 
			this.lablFile.Location = new System.Drawing.Point(8, 32);
			this.lablFile.Name = "lablFile";
			this.lablFile.Size = new System.Drawing.Size(338, 16);
			this.lablFile.TabIndex = 3;
			this.lablFile.Text = "Starting Publishing.";
			// 
			// pbarMain
			// 
			this.pbarMain.Location = new System.Drawing.Point(8, 56);
			this.pbarMain.Maximum = 1000;
			this.pbarMain.Name = "pbarMain";
			this.pbarMain.Size = new System.Drawing.Size(352, 23);
			this.pbarMain.TabIndex = 1;
			// 
			// tabpLog
			// 
			this.tabpLog.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.lboxLog});
			this.tabpLog.Location = new System.Drawing.Point(4, 22);
			this.tabpLog.Name = "tabpLog";
			this.tabpLog.Size = new System.Drawing.Size(370, 102);
			this.tabpLog.TabIndex = 1;
			this.tabpLog.Text = "Log";
			// 
			// lboxLog
			// 
			this.lboxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lboxLog.HorizontalScrollbar = true;
			this.lboxLog.Location = new System.Drawing.Point(0, 0);
			this.lboxLog.Name = "lboxLog";
			this.lboxLog.Size = new System.Drawing.Size(370, 95);
			this.lboxLog.TabIndex = 0;
			// 
			// tabpErrors
			// 
			this.tabpErrors.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.textErrors});
			this.tabpErrors.Location = new System.Drawing.Point(4, 22);
			this.tabpErrors.Name = "tabpErrors";
			this.tabpErrors.Size = new System.Drawing.Size(370, 102);
			this.tabpErrors.TabIndex = 2;
			this.tabpErrors.Text = "Messages";
			// 
			// textErrors
			// 
			this.textErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textErrors.Location = new System.Drawing.Point(0, 0);
			this.textErrors.Multiline = true;
			this.textErrors.Name = "textErrors";
			this.textErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textErrors.Size = new System.Drawing.Size(370, 102);
			this.textErrors.TabIndex = 2;
			this.textErrors.WordWrap = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.buttonViewSite,
                                                                                 this.butnClose,
                                                                                 this.butnCancel});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 129);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(378, 50);
			this.panel1.TabIndex = 6;
			// 
			// buttonViewSite
			// 
			this.buttonViewSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonViewSite.Enabled = false;
			this.buttonViewSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonViewSite.Location = new System.Drawing.Point(129, 15);
			this.buttonViewSite.Name = "buttonViewSite";
			this.buttonViewSite.Size = new System.Drawing.Size(75, 23);
			this.buttonViewSite.TabIndex = 7;
			this.buttonViewSite.Text = "View";
			this.buttonViewSite.Click += new System.EventHandler(this.buttonViewSite_Click);
			// 
			// butnClose
			// 
			this.butnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnClose.Enabled = false;
			this.butnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnClose.Location = new System.Drawing.Point(291, 15);
			this.butnClose.Name = "butnClose";
			this.butnClose.Size = new System.Drawing.Size(75, 23);
			this.butnClose.TabIndex = 6;
			this.butnClose.Text = "Close";
			this.butnClose.Click += new System.EventHandler(this.butnClose_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butnCancel.Location = new System.Drawing.Point(210, 15);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new System.Drawing.Size(75, 23);
			this.butnCancel.TabIndex = 5;
			this.butnCancel.Text = "Cancel";
			this.butnCancel.Click += new System.EventHandler(this.butnCancel_Click);
			// 
			// PublishingProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butnClose;
			this.ClientSize = new System.Drawing.Size(378, 179);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.tabsDeploy});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "PublishingProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Publishing";
			((System.ComponentModel.ISupportInitialize)(this.timrStart)).EndInit();
			this.tabsDeploy.ResumeLayout(false);
			this.lablPath.ResumeLayout(false);
			this.lablPath.PerformLayout();
			this.tabpLog.ResumeLayout(false);
			this.tabpErrors.ResumeLayout(false);
			this.tabpErrors.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion private void InitializeComponent()

		#region public static DialogResult PublishTestFiles
		/// <summary>
		/// Returns OK only when publishing succeeded, either through auto-close or through Close.
		/// </summary>
		public static DialogResult PublishTestFiles(Form parentForm, Context context, int publishingLocationID)
		{
			PublishingProgressForm progressForm = new PublishingProgressForm();
			progressForm._context = context;
			progressForm._publishingLocationID = publishingLocationID;
			progressForm._publishingScope = PublishingScope.TestFiles;
			progressForm._shouldAutoCloseOnSuccess = true;

			return progressForm.ShowDialog(parentForm);
		}
		#endregion public static DialogResult PublishTestFiles

		#region public static void Deploy
		public static void Deploy(Form parentForm, Context context, int publishingLocationID, PublishingScope ATypesToDeploy, int[] explicitList)
		{
			PublishingProgressForm progressForm = new PublishingProgressForm();
			progressForm._context = context;
			progressForm._publishingLocationID = publishingLocationID;
			progressForm._publishingScope = ATypesToDeploy;
			progressForm._explicitList = explicitList;

			progressForm.ShowDialog(parentForm);
		}
		#endregion public static void Deploy

		#region private void timrStart_Elapsed
		private void timrStart_Elapsed(object sender, System.Timers.ElapsedEventArgs e) 
		{
			// SetBusy is paired with SetIdle on both the failure path and the normal end.
			MainFormPlus.GetFormMain().SetBusy();
			Cursor = Cursors.WaitCursor;

			try
			{
				_publishingSessionID = (int) _context.Commands.ExecAsyncCommand("StartPublishing",
					_publishingLocationID,
					_publishingScope, _explicitList);
			}
			catch (Exception ex)
			{
				// If the start fails, the form closes and restores the idle state without polling.
				MainFormPlus.HandleException(ex);
				Close();
				MainFormPlus.GetFormMain().SetIdle();
				Cursor = Cursors.Default;
				return;
			}

		
			PublishingStatus publishingStatus = _context.Commands.GetPublishingStatus(_publishingSessionID);
			while (true)
			{
				lablFile.Text = publishingStatus.CurrentFolder + publishingStatus.CurrentFile;

				// Skipping a zero ProgressMax avoids dividing by zero.
				if (publishingStatus.ProgressMax > 0)
				{
					// Scales progress to the 0–1000 bar. For example, 250 of 2000 gives
					// 250*1000/2000 = 125. Decimal math keeps the product from overflowing, and
					// Min caps the value at 1000 if Progress goes past ProgressMax.
					pbarMain.Value = Math.Min(
						decimal.ToInt32(
							(decimal)publishingStatus.Progress * (decimal)pbarMain.Maximum / 
							(decimal)publishingStatus.ProgressMax),
						pbarMain.Maximum);
				}

				if (publishingStatus.DeployedFiles != null)
				{
					// Appends this poll's entries and scrolls so the newest one is visible.
					lboxLog.Items.AddRange(publishingStatus.DeployedFiles);
					lboxLog.TopIndex = lboxLog.Items.Count - 1;
				}

				if (publishingStatus.Errors != null)
				{
					foreach (string s in publishingStatus.Errors)
					{
						// Each error goes on its own line. Any text here later switches the view
						// to the Messages tab.
						textErrors.Text += s + "\r\n";
					}
				}

				// During these stages the stage name replaces the folder and file text set above.
				switch(publishingStatus.CurrentStage)
				{
					case DeployStages.Waiting:
						lablFile.Text = "Preparing.";
						break;
					case DeployStages.Connecting:
						lablFile.Text = "Connecting.";
						break;
					case DeployStages.Disconnecting:
						lablFile.Text = "Disconnecting.";
						break;
					case DeployStages.Finishing:
						lablFile.Text = "Finishing.";
						break;
				}

				// The status that ends the loop is the one used for the result switch below.
				if (publishingStatus.Result != DeployResult.NotFinished)
					break;
	
				// Fifty 10 ms sleeps give roughly 500 ms between polls. DoEvents lets clicks such
				// as Cancel be processed during the wait.
				for (int i = 0; i < 50; i++)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				
				publishingStatus = _context.Commands.GetPublishingStatus(_publishingSessionID);
			}

			switch(publishingStatus.Result)
			{
				case DeployResult.Cancelled:
					lablFile.Text = "Publishing cancelled.";
					break;

				case DeployResult.Errors:
					lablFile.Text = "Publishing failed.";
					break;

				case DeployResult.OK:
					lablFile.Text = "Publishing completed.";
					pbarMain.Value = pbarMain.Maximum;

					// Only a plain OK counts as success. OkWithWarnings does not trigger
					// auto-close.
					_isPublishingSuccessfull = true;
					break;

				case DeployResult.OkWithWarnings:
					lablFile.Text = "Publishing completed with errors.";
					break;
			}

			// The project is reloaded whatever the result was.
			_context.Commands.ExecAsyncCommand("ReloadProject");

			if (textErrors.Text != "")
			{
				tabsDeploy.SelectedTab = tabpErrors;
			}

			Application.DoEvents();
			MainFormPlus.GetFormMain().SetIdle();
			Cursor = Cursors.Default;

			// View is enabled only when the location has a non-empty RootURL.
			if (_context.ProjectDS.PublishingLocation.FindByID(_publishingLocationID).RootURL != "")
			{					
				buttonViewSite.Enabled = true;
			}

			butnCancel.Enabled = false;
			butnClose.Enabled = true;
			butnClose.Focus();
			Win32.MessageBeep(0);

			if (_shouldAutoCloseOnSuccess && _isPublishingSuccessfull)
			{
				// Setting DialogResult on the modal form ends ShowDialog with OK.
				DialogResult = DialogResult.OK;
			}
		}
		#endregion private void timrStart_Elapsed

		#region private void butnClose_Click
		private void butnClose_Click(object sender, System.EventArgs e) 
		{	
			// OK is reported only after success. Otherwise the result is left as None before
			// closing.
			DialogResult = (_isPublishingSuccessfull) ? DialogResult.OK : DialogResult.None;
			Close();
		}
		#endregion private void butnClose_Click


		#region private void butnCancel_Click
		private void butnCancel_Click(object sender, System.EventArgs e) 
		{
			// Only asks the session to stop. The polling loop picks up the Cancelled result on a
			// later status check.
			_context.Commands.ExecAsyncCommand("CancelPublishing", _publishingSessionID);
		}
		#endregion private void butnCancel_Click

		private void buttonViewSite_Click(object sender, EventArgs e)
		{
			// Opens the location's RootURL through the shell.
			System.Diagnostics.Process.Start(_context.ProjectDS.PublishingLocation.FindByID(_publishingLocationID).RootURL);
		}
	}
}
