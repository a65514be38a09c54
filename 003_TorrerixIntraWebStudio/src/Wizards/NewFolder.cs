/*
 * Asks for one folder name on a single wizard page and checks it against the folder-name rule and
 * the parent's existing contents before the page may be left. It then sends the parent ID and the
 * trimmed name with CreateNewFolder. A CoreException from that command goes to
 * MainFormPlus.HandleException.
 */
namespace Torrerix.IntraWeb.Studio.Wizards
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Torrerix.Base.Wizard;
	using Torrerix.Base.Jobs;
	using Torrerix.IntraWeb.Studio.Backend;

	/// <summary>
	/// Wizard for a new folder below the given parent folder, through Commands.CreateNewFolder.
	/// </summary>
	public class NewFolder : BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard wizard1;
		private WizardPage pageName;
		private Label label1;
		private TextBox textName;

		private Context _context;
		private int _parentFolderID;

		public NewFolder(Context context, int parentFolderID)
		{
			InitializeComponent();
			_context = context;
			_parentFolderID = parentFolderID;
			this.Init("New folder wizard", wizard1);

			ProjectDS.FolderRow parent = _context.GetFolderByID(parentFolderID);
			// A parent with no ParentFolderID, or one that GetFolderByID does not find, keeps the
			// generic page description.
			if (parent != null && !parent.IsParentFolderIDNull())
				this.pageName.Description = "Enter the name of the new folder in '" + parent.Name + "'";
		}

		public static DialogResult ShowWizard(Context context, int parentFolderID)
		{
			NewFolder w = new NewFolder(context, parentFolderID);
			return w.ShowDialog(MainFormPlus.GetFormMain());
		}

		private void InitializeComponent()
		{
			this.wizard1 = new Torrerix.Base.Wizard.Wizard();
			this.pageName = new WizardPage();
			this.label1 = new Label();
			this.textName = new TextBox();
			this.wizard1.SuspendLayout();
			this.pageName.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.pageName);
			this.wizard1.Location = new Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new WizardPage[] { this.pageName });
			this.wizard1.Size = new Size(496, 220);
			this.wizard1.TabIndex = 0;
			// 
			// pageName
			// 
			this.pageName.Controls.AddRange(new Control[] { this.label1, this.textName });
			this.pageName.Description = "Enter the name of the new folder";
			this.pageName.Name = "pageName";
			this.pageName.Title = "New Folder";
			this.pageName.OnVerifyPage += new WizardPage.OnVerifyPageEventHandler(this.pageName_OnVerifyPage);
			this.label1.SetBounds(48, 86, 90, 16);
			this.label1.Text = "&Folder name:";
			this.textName.SetBounds(144, 83, 300, 20);
			// 
			// NewFolder
			// 
			this.ClientSize = new Size(496, 220);
			this.Controls.Add(this.wizard1);
			this.Name = "NewFolder";
			this.pageName.ResumeLayout(false);
			this.wizard1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void pageName_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e)
		{
			string name = textName.Text.Trim();
			// The trimmed text is checked; setting e.Cancel keeps the wizard on this page.
			if (name == "" || !Context.IsValidFolderName(name))
			{
				ShowValidationError("Please enter a valid folder name.");
				e.Cancel = true;
			}
			else if (_context.GetFolderContentByName(_parentFolderID, name) != null)
			{
				ShowValidationError("A file or folder with the specified name already exists.");
				e.Cancel = true;
			}
		}

		public override void DoFinish()
		{
			try
			{
				// The name is trimmed again so that the name sent is the one that passed
				// verification.
				_context.Commands.ExecAsyncCommand("CreateNewFolder", _parentFolderID, textName.Text.Trim());
			}
			catch (CoreException ce)
			{
				MainFormPlus.HandleException(ce);
			}
		}
	}
}
