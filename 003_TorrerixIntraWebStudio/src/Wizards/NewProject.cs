/*
 * Collects a site name, short name, default language and an initial-content choice, then on Finish
 * runs the CreateNewProject command and makes the returned project current through
 * SetCurrentProject. Typing in the name box rewrites the short name until a key is pressed in the
 * short name box. The details page must pass its checks before the wizard moves on. The language
 * list is filled from the context's project data when the form is built.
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
	/// Wizard for a new web site: name, short name, default language and whether to start with a
	/// template and a default document. The new project becomes the current one.
	/// </summary>
	public class NewProject : BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard wizard1;
		private WizardPage pageDetails;
		private WizardPage pageReady;
		private Label label1;
		private TextBox textName;
		private Label label2;
		private TextBox textShortName;
		private Label label3;
		private ComboBox comboLanguage;
		private CheckBox checkInitialContent;

		private Context _context;
		private bool _shortNameEdited;

		public NewProject(Context context)
		{
			InitializeComponent();
			_context = context;
			this.Init("New web site wizard", wizard1);

			// Rows come sorted by Name. The first row whose ISO code is EN, in any letter case, is
			// preselected, and the SelectedIndex check stops a later EN row from replacing it.
			foreach (ProjectDS.LanguageRow lang in _context.ProjectDS.Language.Select("", "Name"))
			{
				comboLanguage.Items.Add(lang);
				if (lang.ISOCode.ToUpper() == "EN" && comboLanguage.SelectedIndex < 0)
					comboLanguage.SelectedItem = lang;
			}
			// With no EN row the first language by name is chosen. With no rows at all nothing is
			// selected, and the details page then refuses to continue.
			if (comboLanguage.SelectedIndex < 0 && comboLanguage.Items.Count > 0)
				comboLanguage.SelectedIndex = 0;
		}

		public static DialogResult ShowWizard(Context context)
		{
			NewProject w = new NewProject(context);
			return w.ShowDialog(MainFormPlus.GetFormMain());
		}

		private void InitializeComponent()
		{
			this.wizard1 = new Torrerix.Base.Wizard.Wizard();
			this.pageDetails = new WizardPage();
			this.pageReady = new WizardPage();
			this.label1 = new Label();
			this.textName = new TextBox();
			this.label2 = new Label();
			this.textShortName = new TextBox();
			this.label3 = new Label();
			this.comboLanguage = new ComboBox();
			this.checkInitialContent = new CheckBox();
			this.wizard1.SuspendLayout();
			this.pageDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.pageDetails);
			this.wizard1.Controls.Add(this.pageReady);
			this.wizard1.Location = new Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new WizardPage[] { this.pageDetails, this.pageReady });
			this.wizard1.Size = new Size(496, 323);
			this.wizard1.TabIndex = 0;
			// 
			// pageDetails
			// 
			this.pageDetails.Controls.AddRange(new Control[] { this.label1, this.textName, this.label2, this.textShortName,
				this.label3, this.comboLanguage, this.checkInitialContent });
			this.pageDetails.Description = "Enter the name of the new web site, a short name without spaces and its default language";
			this.pageDetails.Name = "pageDetails";
			this.pageDetails.Title = "New Web Site";
			this.pageDetails.OnVerifyPage += new WizardPage.OnVerifyPageEventHandler(this.pageDetails_OnVerifyPage);
			this.label1.SetBounds(48, 86, 110, 16);
			this.label1.Text = "&Name:";
			this.textName.SetBounds(164, 83, 300, 20);
			this.textName.TextChanged += new EventHandler(this.textName_TextChanged);
			this.label2.SetBounds(48, 116, 110, 16);
			this.label2.Text = "&Short name:";
			this.textShortName.SetBounds(164, 113, 160, 20);
			this.textShortName.KeyPress += new KeyPressEventHandler(this.textShortName_KeyPress);
			this.label3.SetBounds(48, 146, 110, 16);
			this.label3.Text = "Default &language:";
			this.comboLanguage.DisplayMember = "Name";
			this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboLanguage.SetBounds(164, 143, 160, 21);
			this.checkInitialContent.Checked = true;
			this.checkInitialContent.SetBounds(164, 176, 300, 20);
			this.checkInitialContent.Text = "&Create a default template and document";
			// 
			// pageReady
			// 
			this.pageReady.Description = "The wizard is now ready to create the web site. Press Finish when ready.";
			this.pageReady.Name = "pageReady";
			this.pageReady.Style = WizardPageStyle.Finish;
			this.pageReady.Title = "Ready";
			// 
			// NewProject
			// 
			this.ClientSize = new Size(496, 323);
			this.Controls.Add(this.wizard1);
			this.Name = "NewProject";
			this.pageDetails.ResumeLayout(false);
			this.wizard1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void textName_TextChanged(object sender, EventArgs e)
		{
			// The short name follows the name until the user types one of his own.
			if (!_shortNameEdited)
				textShortName.Text = Context.GetNameFromTitle(textName.Text).ToLower();
		}

		private void textShortName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Any key press sets this, even one that leaves the text unchanged, and nothing clears
			// it for the life of the dialog.
			_shortNameEdited = true;
		}

		private void pageDetails_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e)
		{
			// Checks run in order and only the first failure is shown. Whitespace-only input is
			// rejected before the validators see it, and Cancel keeps the wizard on this page.
			if (textName.Text.Trim() == "" || !Context.IsValidProjectName(textName.Text))
			{
				ShowValidationError("Please enter a valid name.");
				e.Cancel = true;
			}
			else if (textShortName.Text.Trim() == "" || !Context.IsValidShortProjectName(textShortName.Text))
			{
				ShowValidationError("Please enter a valid short name (no spaces).");
				e.Cancel = true;
			}
			else if (comboLanguage.SelectedItem == null)
			{
				ShowValidationError("Please select the default language.");
				e.Cancel = true;
			}
		}

		public override void DoFinish()
		{
			try
			{
				int languageID = ((ProjectDS.LanguageRow)comboLanguage.SelectedItem).ID;
				// If CreateNewProject throws a CoreException, SetCurrentProject is skipped and the
				// main form handles the error; other exception types are not caught here.
				int projectID = (int)_context.Commands.ExecAsyncCommand("CreateNewProject",
					textName.Text.Trim(), textShortName.Text.Trim(), languageID, checkInitialContent.Checked);

				_context.Commands.ExecAsyncCommand("SetCurrentProject", projectID);
			}
			catch (CoreException ce)
			{
				MainFormPlus.HandleException(ce);
			}
		}
	}
}
