/*
 * Runs a Windows Forms wizard that creates or edits a publishing location for the current project.
 * A location is either a file-copy target folder or a set of FTP connection details, plus a name
 * and a root URL. Edit and CreateNew show the dialog in a loop. On finish, DoFinish calls _Save,
 * which builds a detached PublishingLocationRow and sends it through an async command, and then
 * may run IISProbe, which can set _shouldRestartWizard so that the wizard reopens in edit mode.
 * wizard1_BeforeSwitchPages skips whichever of the file-copy or FTP pages does not apply, and
 * OnClosing keeps the dialog open after a failed save.
 */
namespace Torrerix.IntraWeb.Studio.Wizards
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Web;
	using System.Data;
	using Torrerix.Base.Wizard;
	using Torrerix.Base.Jobs;
	using Torrerix.IntraWeb.Studio.Backend;

	public class PublishingLocationWizard : BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard wizard1;
		private Torrerix.Base.Wizard.WizardPage pageStart;
		private Torrerix.Base.Wizard.WizardPage pageNameAndURL;
		private Torrerix.Base.Wizard.WizardPage pageFTPDetails;
		private Torrerix.Base.Wizard.WizardPage pageReady;
		public System.Windows.Forms.TextBox textLocationName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textWebSiteRoot;
		private Torrerix.Base.Wizard.WizardPage pageFileCopy;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label3;
		private Torrerix.Base.Wizard.WizardPage pageChooseMethod;
		public System.Windows.Forms.RadioButton radioButtonFTP;
		public System.Windows.Forms.RadioButton radioButtonFileCopy;
		public System.Windows.Forms.TextBox textFileCopyLocation;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textFTPRemoteRoot;
		public System.Windows.Forms.TextBox textFTPPassword;
		public System.Windows.Forms.TextBox textFTPUsername;
		public System.Windows.Forms.TextBox textFTPPort;
		public System.Windows.Forms.TextBox textFTPHost;
		public System.Windows.Forms.CheckBox checkBoxFTPPassiveTransfer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelFileCopyInfo2;
		private System.Windows.Forms.Label labelFileCopyInfo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;

		/// <summary>
		/// Supplies the project data set, the current project and the command channel that _Save
		/// uses.
		/// </summary>
		private Context _context;

		/// <summary>
		/// Stays -1 for a new location until _Save stores the ID returned by the create command.
		/// CreateNew reads it to reopen in edit mode, and the IIS test receives it.
		/// </summary>
		private int _publishingLocationID = -1;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Label label6;
		private WizardPage pageAskToTest;
		private CheckBox checkBoxShouldTest;
		private bool _shouldCreateNew;
		/// <summary>
		/// Only IISProbe.PerformTest sets this, through its out parameter. When it is true and the
		/// result is OK, Edit and CreateNew open a fresh wizard.
		/// </summary>
		private bool _shouldRestartWizard;
		/// <summary>
		/// _Save sets this when it catches an error, and both DoFinish and OnClosing read it.
		/// </summary>
		private bool _saveFailed;


		public PublishingLocationWizard(Context context, bool shouldCreateNew, int publishingLocationID)
		{
			InitializeComponent();
			labelFileCopyInfo.Visible = false;
			labelFileCopyInfo2.Visible = false;

			_context = context;
			_shouldCreateNew = shouldCreateNew;
			_publishingLocationID = publishingLocationID;

			if (shouldCreateNew)
			{
				this.Init("New publishing location wizard", wizard1);
			}
			else
			{
				this.Init("Edit publishing location wizard", wizard1);
				this.pageStart.Description = "This wizard helps you to edit your publishing location";
				this.pageStart.Title = "Edit Publishing Location";

				// In edit mode the controls are filled from the stored row, so
				// publishingLocationID must already exist in _context.ProjectDS.
				_Load();
			}
		}

		public static DialogResult Edit(Form parentForm, Context context, int publishingLocationID)
		{
			PublishingLocationWizard w ;
			DialogResult dr ;
			// Each pass builds a new edit-mode wizard for the same ID. The loop ends on any non-OK
			// result, or when the test did not ask for a restart.
			do
			{
				w = new PublishingLocationWizard(context, false, publishingLocationID);
				dr = w.ShowDialog(parentForm);
			}
			while (dr == DialogResult.OK && w._shouldRestartWizard);

			return dr;
		}


		public static DialogResult CreateNew(Form parentForm, Context context)
		{
			PublishingLocationWizard w ;
			DialogResult dr ;

			bool first = true;
			int publishingLocationID = -1;
			do
			{
				// The first pass creates the location. Later passes edit it, using the ID the
				// first wizard stored after saving. If the first run is cancelled, dr is not OK,
				// so the loop ends before the -1 ID is ever edited.
				if (first)
				{
					w = new PublishingLocationWizard(context, true, -1);
					dr = w.ShowDialog(parentForm);
					publishingLocationID = w._publishingLocationID;

					first = false;
				}
				else
				{
					w = new PublishingLocationWizard(context, false, publishingLocationID);
					dr = w.ShowDialog();
				}		
			}
			while (dr == DialogResult.OK && w._shouldRestartWizard );

			return dr;
		}


		public override void DoFinish()
		{
			_saveFailed = false;
			_Save();

			// The test runs only after a successful save, so the probe receives a stored ID.
			if (!_saveFailed && this.checkBoxShouldTest.Checked)
			{
				IISProbe.PerformTest(this, _context, _publishingLocationID, out _shouldRestartWizard);
			}
		}

		private void _Load()
		{
			// The FindByID result is used without a check, so the ID has to be present in the data
			// set.
			ProjectDS.PublishingLocationRow row = _context.ProjectDS.PublishingLocation.FindByID(_publishingLocationID);

			textLocationName.Text = row.Name;
			textWebSiteRoot.Text = row.RootURL;
			
			// FTP fields are filled only for FTP rows. For file-copy rows they keep their designer
			// defaults, such as port 21.
			if (row.IsFTP)
			{
				radioButtonFTP.Checked = true;
				textFTPHost.Text = row.FTPHost;
				textFTPUsername.Text = row.FTPUsername;
				textFTPPassword.Text = row.FTPPassword;
				textFTPRemoteRoot.Text = row.FTPRoot;
				textFTPPort.Text = row.FTPPort.ToString();
				checkBoxFTPPassiveTransfer.Checked = row.FTPIsPassive;
			}
			else
			{
				radioButtonFileCopy.Checked = true;
				textFileCopyLocation.Text = row.LocalPublishingUNCPath;
			}
		}
	
		private void _Save()
		{
			try
			{
				// A fresh ProjectDS holds only this one row, so the update command receives just
				// this location.
				ProjectDS ds = new ProjectDS();

				ProjectDS.PublishingLocationRow pubRow = ds.PublishingLocation.NewPublishingLocationRow();

				if (_shouldCreateNew)
				{
					// Let IW assign a new ID
					pubRow.ID = -1;
					// A new location starts out as neither default nor tested.
					pubRow.IsDefault = false;
					pubRow.IsTestedOK = false;
				}
				else
				{
					ProjectDS.PublishingLocationRow srcPubRow = _context.ProjectDS.PublishingLocation.FindByID(_publishingLocationID);
					pubRow.ID = srcPubRow.ID;
					pubRow.IsDefault = srcPubRow.IsDefault;
					// ID and IsDefault carry over from the stored row, but IsTestedOK is reset to
					// false even if the stored row had passed.
					pubRow.IsTestedOK = false;
				}

				if (radioButtonFTP.Checked)
				{
					// The argument is true for FTP and false for file copy. A CoreException thrown
					// here is handled by the catch below and marks the save as failed.
					_context.CheckCanChangeDeploy(true);

					pubRow.IsFTP = true;

					pubRow.FTPHost = textFTPHost.Text;
					pubRow.FTPUsername = textFTPUsername.Text;
					pubRow.FTPPassword = textFTPPassword.Text;
					pubRow.FTPRoot = textFTPRemoteRoot.Text;
					// For example, "2121" gives 2121. Empty or non-numeric text throws
					// FormatException, which the catch below reports as a port error.
					pubRow.FTPPort = Int32.Parse(textFTPPort.Text);
					pubRow.FTPIsPassive = checkBoxFTPPassiveTransfer.Checked;					
				}
				else
				{
					_context.CheckCanChangeDeploy(false);

					pubRow.IsFTP = false;

					pubRow.LocalPublishingUNCPath = textFileCopyLocation.Text;
				}

				pubRow.ProjectID = _context.CurrentProject.ID;
				pubRow.Name = textLocationName.Text;
				pubRow.RootURL = textWebSiteRoot.Text;
				pubRow.OutputType = 2;

				ds.PublishingLocation.AddPublishingLocationRow(pubRow);

				// On creation, the command's return value is cast to int and becomes the new ID.
				// FileExtension is passed as null when its column is null, and its position
				// differs between the two commands.
				if (this._shouldCreateNew)
				{
					if (pubRow.IsFTP)
					{
						_publishingLocationID =
							(int)_context.Commands.ExecAsyncCommand(
							"CreateNewFTPPublishingLocation",
								pubRow.ProjectID,
								pubRow.Name,
								pubRow.RootURL,
								(pubRow.IsFileExtensionNull()) ? (object)null : pubRow.FileExtension,
								pubRow.FTPHost,
								pubRow.FTPPort,
								pubRow.FTPUsername,
								pubRow.FTPPassword,
								pubRow.FTPRoot,
								pubRow.FTPIsPassive
							);
					}
					else
					{
						_publishingLocationID =
							(int)_context.Commands.ExecAsyncCommand
							(
								"CreateNewLocalPublishingLocation",
								pubRow.ProjectID,
								pubRow.Name,
								pubRow.RootURL,
								pubRow.LocalPublishingUNCPath,
								(pubRow.IsFileExtensionNull()) ? (object)null : pubRow.FileExtension
							);
					}
				}
				else
				{
					// AcceptChanges moves the Added row to Unchanged, and SetModified then marks
					// it Modified. The update command therefore sees a change to the existing ID
					// rather than an insert.
					pubRow.AcceptChanges();
					pubRow.SetModified();

					_context.Commands.ExecAsyncCommand(
						"UpdateProjectContentProperties", 
						ds);
				}
			}
			catch (CoreException ce)
			{
				_saveFailed = true;
				// Setting _saveFailed here makes OnClosing cancel the OK close, so the entries
				// remain editable.
				Context.ShowStatus(ce.Status);
			}
			catch (FormatException)
			{
				_saveFailed = true;
				ShowValidationError("Please enter a valid port number.");
			}
		}

		/// <summary>
		/// Finish after a failed save leaves the wizard open, so the entries can be corrected or the
		/// wizard cancelled.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (_saveFailed && this.DialogResult == DialogResult.OK)
			{
				e.Cancel = true;
			}
			base.OnClosing(e);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishingLocationWizard));
			this.wizard1 = new Torrerix.Base.Wizard.Wizard();
			this.pageAskToTest = new Torrerix.Base.Wizard.WizardPage();
			this.checkBoxShouldTest = new System.Windows.Forms.CheckBox();
			this.pageNameAndURL = new Torrerix.Base.Wizard.WizardPage();
			this.textWebSiteRoot = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textLocationName = new System.Windows.Forms.TextBox();
			this.pageFTPDetails = new Torrerix.Base.Wizard.WizardPage();
			this.textFTPRemoteRoot = new System.Windows.Forms.TextBox();
			this.textFTPPassword = new System.Windows.Forms.TextBox();
			this.textFTPUsername = new System.Windows.Forms.TextBox();
			this.textFTPPort = new System.Windows.Forms.TextBox();
			this.textFTPHost = new System.Windows.Forms.TextBox();
			this.checkBoxFTPPassiveTransfer = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.pageFileCopy = new Torrerix.Base.Wizard.WizardPage();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textFileCopyLocation = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.pageChooseMethod = new Torrerix.Base.Wizard.WizardPage();
			this.label6 = new System.Windows.Forms.Label();
			this.labelFileCopyInfo2 = new System.Windows.Forms.Label();
			this.labelFileCopyInfo = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.radioButtonFTP = new System.Windows.Forms.RadioButton();
			this.radioButtonFileCopy = new System.Windows.Forms.RadioButton();
			this.pageStart = new Torrerix.Base.Wizard.WizardPage();
			this.pageReady = new Torrerix.Base.Wizard.WizardPage();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.wizard1.SuspendLayout();
			this.pageAskToTest.SuspendLayout();
			this.pageNameAndURL.SuspendLayout();
			this.pageFTPDetails.SuspendLayout();
			this.pageFileCopy.SuspendLayout();
			this.pageChooseMethod.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.pageStart);
			this.wizard1.Controls.Add(this.pageReady);
			this.wizard1.Controls.Add(this.pageAskToTest);
			this.wizard1.Controls.Add(this.pageNameAndURL);
			this.wizard1.Controls.Add(this.pageFTPDetails);
			this.wizard1.Controls.Add(this.pageFileCopy);
			this.wizard1.Controls.Add(this.pageChooseMethod);
			this.wizard1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizard1.HeaderImage")));
			this.wizard1.HeaderTitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizard1.Location = new System.Drawing.Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new Torrerix.Base.Wizard.WizardPage[] {
            this.pageStart,
            this.pageChooseMethod,
            this.pageFileCopy,
            this.pageFTPDetails,
            this.pageNameAndURL,
            this.pageAskToTest,
            this.pageReady});
			this.wizard1.Size = new System.Drawing.Size(496, 323);
			this.wizard1.TabIndex = 0;
			this.wizard1.WelcomeImage = ((System.Drawing.Image)(resources.GetObject("wizard1.WelcomeImage")));
			this.wizard1.BeforeSwitchPages += new Torrerix.Base.Wizard.Wizard.BeforeSwitchPagesEventHandler(this.wizard1_BeforeSwitchPages);
			// 
			// pageAskToTest
			// 
			this.pageAskToTest.Controls.Add(this.checkBoxShouldTest);
			this.pageAskToTest.Description = "It is strongly recommended to test the publishing location.";
			this.pageAskToTest.Location = new System.Drawing.Point(0, 0);
			this.pageAskToTest.Name = "pageAskToTest";
			this.pageAskToTest.Size = new System.Drawing.Size(428, 208);
			this.pageAskToTest.TabIndex = 18;
			this.pageAskToTest.Title = "Publishing Location Test";
			// 
			// checkBoxShouldTest
			// 
			this.checkBoxShouldTest.AutoSize = true;
			this.checkBoxShouldTest.Checked = true;
			this.checkBoxShouldTest.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShouldTest.Location = new System.Drawing.Point(12, 77);
			this.checkBoxShouldTest.Name = "checkBoxShouldTest";
			this.checkBoxShouldTest.Size = new System.Drawing.Size(86, 17);
			this.checkBoxShouldTest.TabIndex = 0;
			this.checkBoxShouldTest.Text = "Perform Test";
			this.checkBoxShouldTest.UseVisualStyleBackColor = true;
			// 
			// pageNameAndURL
			// 
			this.pageNameAndURL.Controls.Add(this.textWebSiteRoot);
			this.pageNameAndURL.Controls.Add(this.label3);
			this.pageNameAndURL.Controls.Add(this.label1);
			this.pageNameAndURL.Controls.Add(this.textLocationName);
			this.pageNameAndURL.Description = "Enter the name you want to give this location as well as the web site root";
			this.pageNameAndURL.Location = new System.Drawing.Point(0, 0);
			this.pageNameAndURL.Name = "pageNameAndURL";
			this.pageNameAndURL.Size = new System.Drawing.Size(428, 208);
			this.pageNameAndURL.TabIndex = 11;
			this.pageNameAndURL.Title = "Web Site";
			this.pageNameAndURL.Enter += new System.EventHandler(this.wizardPage2_Enter);
			this.pageNameAndURL.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.pageNameAndURL_OnVerifyPage);
			// 
			// textWebSiteRoot
			// 
			this.textWebSiteRoot.Location = new System.Drawing.Point(48, 144);
			this.textWebSiteRoot.Name = "textWebSiteRoot";
			this.textWebSiteRoot.Size = new System.Drawing.Size(368, 20);
			this.textWebSiteRoot.TabIndex = 4;
			this.textWebSiteRoot.Text = "http://";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(48, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Web site URL:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(48, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name:";
			// 
			// textLocationName
			// 
			this.textLocationName.Location = new System.Drawing.Point(48, 96);
			this.textLocationName.Name = "textLocationName";
			this.textLocationName.Size = new System.Drawing.Size(272, 20);
			this.textLocationName.TabIndex = 0;
			// 
			// pageFTPDetails
			// 
			this.pageFTPDetails.Controls.Add(this.textFTPRemoteRoot);
			this.pageFTPDetails.Controls.Add(this.textFTPPassword);
			this.pageFTPDetails.Controls.Add(this.textFTPUsername);
			this.pageFTPDetails.Controls.Add(this.textFTPPort);
			this.pageFTPDetails.Controls.Add(this.textFTPHost);
			this.pageFTPDetails.Controls.Add(this.checkBoxFTPPassiveTransfer);
			this.pageFTPDetails.Controls.Add(this.label2);
			this.pageFTPDetails.Controls.Add(this.label4);
			this.pageFTPDetails.Controls.Add(this.label7);
			this.pageFTPDetails.Controls.Add(this.label8);
			this.pageFTPDetails.Controls.Add(this.label9);
			this.pageFTPDetails.Description = "Enter the information to connect to an FTP site";
			this.pageFTPDetails.Location = new System.Drawing.Point(0, 0);
			this.pageFTPDetails.Name = "pageFTPDetails";
			this.pageFTPDetails.Size = new System.Drawing.Size(428, 208);
			this.pageFTPDetails.TabIndex = 12;
			this.pageFTPDetails.Title = "FTP";
			// 
			// textFTPRemoteRoot
			// 
			this.textFTPRemoteRoot.Location = new System.Drawing.Point(48, 200);
			this.textFTPRemoteRoot.Name = "textFTPRemoteRoot";
			this.textFTPRemoteRoot.Size = new System.Drawing.Size(272, 20);
			this.textFTPRemoteRoot.TabIndex = 20;
			// 
			// textFTPPassword
			// 
			this.textFTPPassword.Location = new System.Drawing.Point(192, 144);
			this.textFTPPassword.Name = "textFTPPassword";
			this.textFTPPassword.Size = new System.Drawing.Size(128, 20);
			this.textFTPPassword.TabIndex = 18;
			this.textFTPPassword.UseSystemPasswordChar = true;
			// 
			// textFTPUsername
			// 
			this.textFTPUsername.Location = new System.Drawing.Point(48, 144);
			this.textFTPUsername.Name = "textFTPUsername";
			this.textFTPUsername.Size = new System.Drawing.Size(128, 20);
			this.textFTPUsername.TabIndex = 17;
			// 
			// textFTPPort
			// 
			this.textFTPPort.Location = new System.Drawing.Point(280, 88);
			this.textFTPPort.Name = "textFTPPort";
			this.textFTPPort.Size = new System.Drawing.Size(40, 20);
			this.textFTPPort.TabIndex = 15;
			this.textFTPPort.Text = "21";
			// 
			// textFTPHost
			// 
			this.textFTPHost.Location = new System.Drawing.Point(48, 88);
			this.textFTPHost.Name = "textFTPHost";
			this.textFTPHost.Size = new System.Drawing.Size(224, 20);
			this.textFTPHost.TabIndex = 13;
			// 
			// checkBoxFTPPassiveTransfer
			// 
			this.checkBoxFTPPassiveTransfer.Location = new System.Drawing.Point(48, 232);
			this.checkBoxFTPPassiveTransfer.Name = "checkBoxFTPPassiveTransfer";
			this.checkBoxFTPPassiveTransfer.Size = new System.Drawing.Size(144, 24);
			this.checkBoxFTPPassiveTransfer.TabIndex = 21;
			this.checkBoxFTPPassiveTransfer.Text = "Use passive transfer";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(48, 184);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Remote path:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 19;
			this.label4.Text = "Password:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(48, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Username:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(280, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "Port:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(48, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 11;
			this.label9.Text = "FTP Server:";
			// 
			// pageFileCopy
			// 
			this.pageFileCopy.Controls.Add(this.buttonBrowse);
			this.pageFileCopy.Controls.Add(this.textFileCopyLocation);
			this.pageFileCopy.Controls.Add(this.label5);
			this.pageFileCopy.Description = "Enter the path you would like to publish to";
			this.pageFileCopy.Location = new System.Drawing.Point(0, 0);
			this.pageFileCopy.Name = "pageFileCopy";
			this.pageFileCopy.Size = new System.Drawing.Size(428, 208);
			this.pageFileCopy.TabIndex = 14;
			this.pageFileCopy.Title = "File Copy";
			this.pageFileCopy.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.pageFileCopy_OnVerifyPage);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(302, 102);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 27;
			this.buttonBrowse.Text = "B&rowse";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textFileCopyLocation
			// 
			this.textFileCopyLocation.Location = new System.Drawing.Point(24, 104);
			this.textFileCopyLocation.Name = "textFileCopyLocation";
			this.textFileCopyLocation.Size = new System.Drawing.Size(272, 20);
			this.textFileCopyLocation.TabIndex = 26;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(115, 13);
			this.label5.TabIndex = 25;
			this.label5.Text = "Full path on server:";
			// 
			// pageChooseMethod
			// 
			this.pageChooseMethod.Controls.Add(this.label6);
			this.pageChooseMethod.Controls.Add(this.labelFileCopyInfo2);
			this.pageChooseMethod.Controls.Add(this.labelFileCopyInfo);
			this.pageChooseMethod.Controls.Add(this.panel3);
			this.pageChooseMethod.Description = "Choose between File Copy publishing or FTP";
			this.pageChooseMethod.Location = new System.Drawing.Point(0, 0);
			this.pageChooseMethod.Name = "pageChooseMethod";
			this.pageChooseMethod.Size = new System.Drawing.Size(428, 208);
			this.pageChooseMethod.TabIndex = 17;
			this.pageChooseMethod.Title = "Location";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 217);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(417, 13);
			this.label6.TabIndex = 7;
			this.label6.Text = "* Please note that the server that will be published to must have ASP.NET 2.0 inst" +
    "alled.";
			// 
			// labelFileCopyInfo2
			// 
			this.labelFileCopyInfo2.AutoSize = true;
			this.labelFileCopyInfo2.Location = new System.Drawing.Point(16, 256);
			this.labelFileCopyInfo2.Name = "labelFileCopyInfo2";
			this.labelFileCopyInfo2.Size = new System.Drawing.Size(136, 13);
			this.labelFileCopyInfo2.TabIndex = 6;
			this.labelFileCopyInfo2.Text = "in the Team edition of IWS.";
			// 
			// labelFileCopyInfo
			// 
			this.labelFileCopyInfo.AutoSize = true;
			this.labelFileCopyInfo.Location = new System.Drawing.Point(8, 240);
			this.labelFileCopyInfo.Name = "labelFileCopyInfo";
			this.labelFileCopyInfo.Size = new System.Drawing.Size(424, 13);
			this.labelFileCopyInfo.TabIndex = 5;
			this.labelFileCopyInfo.Text = "* Please note that File Copy publishing refers to the machine where the Server is" +
    " located ";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label11);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Controls.Add(this.radioButtonFTP);
			this.panel3.Controls.Add(this.radioButtonFileCopy);
			this.panel3.Location = new System.Drawing.Point(12, 73);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(400, 131);
			this.panel3.TabIndex = 4;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(48, 97);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(283, 13);
			this.label11.TabIndex = 5;
			this.label11.Text = "Select this option if you would like to publish to an FTP site";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(48, 30);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(298, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "Select this option if you would like to publish to the file system.";
			// 
			// radioButtonFTP
			// 
			this.radioButtonFTP.Location = new System.Drawing.Point(32, 70);
			this.radioButtonFTP.Name = "radioButtonFTP";
			this.radioButtonFTP.Size = new System.Drawing.Size(104, 24);
			this.radioButtonFTP.TabIndex = 3;
			this.radioButtonFTP.Text = "FTP";
			// 
			// radioButtonFileCopy
			// 
			this.radioButtonFileCopy.Checked = true;
			this.radioButtonFileCopy.Location = new System.Drawing.Point(32, 3);
			this.radioButtonFileCopy.Name = "radioButtonFileCopy";
			this.radioButtonFileCopy.Size = new System.Drawing.Size(104, 24);
			this.radioButtonFileCopy.TabIndex = 2;
			this.radioButtonFileCopy.TabStop = true;
			this.radioButtonFileCopy.Text = "File Copy";
			// 
			// pageStart
			// 
			this.pageStart.Description = resources.GetString("pageStart.Description");
			this.pageStart.Location = new System.Drawing.Point(0, 0);
			this.pageStart.Name = "pageStart";
			this.pageStart.Size = new System.Drawing.Size(496, 275);
			this.pageStart.Style = Torrerix.Base.Wizard.WizardPageStyle.Welcome;
			this.pageStart.TabIndex = 10;
			this.pageStart.Title = "Publishing Location";
			// 
			// pageReady
			// 
			this.pageReady.Description = "The wizard is now ready to create a publishing location. Press Finish when ready" +
    ". If you would like to change some setting, click on the Back button";
			this.pageReady.Location = new System.Drawing.Point(0, 0);
			this.pageReady.Name = "pageReady";
			this.pageReady.Size = new System.Drawing.Size(496, 275);
			this.pageReady.Style = Torrerix.Base.Wizard.WizardPageStyle.Finish;
			this.pageReady.TabIndex = 13;
			this.pageReady.Title = "Ready";
			// 
			// PublishingLocationWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 323);
			this.Controls.Add(this.wizard1);
			this.Name = "PublishingLocationWizard";
			this.wizard1.ResumeLayout(false);
			this.pageAskToTest.ResumeLayout(false);
			this.pageAskToTest.PerformLayout();
			this.pageNameAndURL.ResumeLayout(false);
			this.pageNameAndURL.PerformLayout();
			this.pageFTPDetails.ResumeLayout(false);
			this.pageFTPDetails.PerformLayout();
			this.pageFileCopy.ResumeLayout(false);
			this.pageFileCopy.PerformLayout();
			this.pageChooseMethod.ResumeLayout(false);
			this.pageChooseMethod.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);

		}


		#endregion

		private void wizard1_BeforeSwitchPages(object sender, BeforeSwitchPagesEventArgs e)
		{
			// The pages are ordered 0 start, 1 choose method, 2 file copy, 3 FTP, 4 name and URL,
			// 5 ask to test, 6 ready. A true entry marks a page the walk below may stop on.
			bool[] exclude = new bool[wizard1.Pages.Count];
			int i;

			for(i=0;i<this.wizard1.Pages.Count;i++)
			{
				exclude[i] = true;
			}

			// Of the two method pages, only the one for the selected method stays true.
			exclude[2] = this.radioButtonFileCopy.Checked;
			exclude[3] = this.radioButtonFTP.Checked;

			int j;

			// The step starts from OldIndex, so navigation moves one visitable page at a time. For
			// example, with FTP chosen, going forward from 1 checks j=2 (false) and then j=3
			// (true), so NewIndex is 3. With file copy chosen, going back from 4 checks j=3
			// (false) and lands on 2.
			if (e.NewIndex > e.OldIndex)
			{
				for(j = e.OldIndex + 1; !exclude[j]; j++);
				e.NewIndex = j;
			}
			else
			{				
				for(j = e.OldIndex - 1; !exclude[j]; j--);
				e.NewIndex = j;
			}
		}

		private void pageNameAndURL_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e)
		{
			if (textLocationName.Text == "")
			{
				e.Cancel = true;
				ShowValidationError("Please enter a name for the publishing location.");
				textLocationName.Focus();

				return;
			}

			if (textWebSiteRoot.Text == "")
			{
				e.Cancel = true;
				ShowValidationError("Please enter the root of the website.");
				textWebSiteRoot.Focus();

				return;
			}

			if (!textWebSiteRoot.Text.StartsWith("http://") && 
				!textWebSiteRoot.Text.StartsWith("https://"))
			{
				e.Cancel = true;
				ShowValidationError("Please use an absolute URL starting with http:// or https:// for the root of the website.");
				textWebSiteRoot.Focus();

				return;
			}
		}

		/// <summary>
		/// This handler is wired to the Enter event of pageNameAndURL and puts the cursor in the
		/// name box.
		/// </summary>
		private void wizardPage2_Enter(object sender, EventArgs e)
		{
			this.textLocationName.Focus();
		}

		/// <summary>
		/// The chosen folder replaces the typed path only when the dialog returns OK.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				this.textFileCopyLocation.Text = folderBrowserDialog.SelectedPath;
		}

		/// <summary>
		/// An empty path is rejected first, then Directory.Exists is checked on the machine running
		/// this wizard. Directory.Exists also returns false for a malformed path or a folder the
		/// user cannot access, so those cases cancel the switch as well.
		/// </summary>
		private void pageFileCopy_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e)
		{
			bool valid = false;
			valid = true;

			if (this.textFileCopyLocation.Text == string.Empty)
			{
				e.Cancel = true;
				ShowValidationError("Path is empty.");
				this.textFileCopyLocation.Focus();

				return;
			}

			if (valid)
			{
				if (!System.IO.Directory.Exists(this.textFileCopyLocation.Text))
				{
					e.Cancel = true;
					ShowValidationError("Path does not exist.");
					this.textFileCopyLocation.Focus();

					return;
				}
			}
		}
	}
}
