/*
 * Lets the user pick a list type, a folder, a display style, an item limit and two flags on one
 * page. On Finish it turns them into a single iterator tag string exposed through IteratorCode.
 */
namespace Torrerix.IntraWeb.Studio.Wizards
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Torrerix.Base.Wizard;

	/// <summary>
	/// Builds an {%ITERATOR ...%}...{%/ITERATOR%} block in the form the renderer reads (TYPE,
	/// BASEDIR, DISPLAY, MAXITEMS, INCLUDESUBDIRS, REVERSE). IteratorCode stays null when the
	/// wizard is cancelled.
	/// </summary>
	public class NewIterator : BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard wizard1;
		private WizardPage pageIterator;
		private Label label1;
		private ComboBox comboType;
		private Label label2;
		private TextBox textBaseDir;
		private Label label3;
		private ComboBox comboDisplay;
		private Label label4;
		private NumericUpDown numericMaxItems;
		private CheckBox checkSubdirs;
		private CheckBox checkReverse;

		private string _iteratorCode;

		public NewIterator()
		{
			InitializeComponent();
			this.Init("Iterator wizard", wizard1);
			comboType.Items.AddRange(new object[] { "FILES", "TOC", "SUBDIRS" });
			comboType.SelectedIndex = 0;
			// The order matters: DoFinish treats indexes 0 and 1 as DISPLAY values and index 2 as
			// a link body.
			comboDisplay.Items.AddRange(new object[] { "BULLETS", "NUMBERS", "(links)" });
			comboDisplay.SelectedIndex = 0;
		}

		public string IteratorCode
		{
			get { return _iteratorCode; }
		}

		private void InitializeComponent()
		{
			this.wizard1 = new Torrerix.Base.Wizard.Wizard();
			this.pageIterator = new WizardPage();
			this.label1 = new Label();
			this.comboType = new ComboBox();
			this.label2 = new Label();
			this.textBaseDir = new TextBox();
			this.label3 = new Label();
			this.comboDisplay = new ComboBox();
			this.label4 = new Label();
			this.numericMaxItems = new NumericUpDown();
			this.checkSubdirs = new CheckBox();
			this.checkReverse = new CheckBox();
			this.wizard1.SuspendLayout();
			this.pageIterator.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.pageIterator);
			this.wizard1.Location = new Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new WizardPage[] { this.pageIterator });
			this.wizard1.Size = new Size(496, 323);
			this.wizard1.TabIndex = 0;
			// 
			// pageIterator
			// 
			this.pageIterator.Controls.AddRange(new Control[] { this.label1, this.comboType, this.label2, this.textBaseDir,
				this.label3, this.comboDisplay, this.label4, this.numericMaxItems, this.checkSubdirs, this.checkReverse });
			this.pageIterator.Description = "Choose what the iterator lists and how it shows it";
			this.pageIterator.Name = "pageIterator";
			this.pageIterator.Title = "Iterator";
			this.label1.SetBounds(48, 86, 150, 16);
			this.label1.Text = "&List:";
			this.comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboType.SetBounds(204, 83, 160, 21);
			this.label2.SetBounds(48, 116, 150, 16);
			this.label2.Text = "&Folder (empty: this one):";
			this.textBaseDir.SetBounds(204, 113, 260, 20);
			this.label3.SetBounds(48, 146, 150, 16);
			this.label3.Text = "&Display as:";
			this.comboDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboDisplay.SetBounds(204, 143, 160, 21);
			this.label4.SetBounds(48, 176, 150, 16);
			this.label4.Text = "&Maximum items (0: all):";
			this.numericMaxItems.Maximum = 10000;
			this.numericMaxItems.SetBounds(204, 173, 80, 20);
			this.checkSubdirs.SetBounds(204, 203, 260, 20);
			this.checkSubdirs.Text = "Include &subfolders";
			this.checkReverse.SetBounds(204, 227, 260, 20);
			this.checkReverse.Text = "&Reverse order";
			// 
			// NewIterator
			// 
			this.ClientSize = new Size(496, 323);
			this.Controls.Add(this.wizard1);
			this.Name = "NewIterator";
			this.pageIterator.ResumeLayout(false);
			this.wizard1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public override void DoFinish()
		{
			// Attributes are appended in a fixed order, each only when set. For example TOC,
			// folder " docs ", NUMBERS, 5 and Reverse give {%ITERATOR TYPE=TOC BASEDIR="docs"
			// DISPLAY=NUMBERS MAXITEMS=5 REVERSE=TRUE%}{%/ITERATOR%}.
			string code = "{%ITERATOR TYPE=" + comboType.Text;
			if (textBaseDir.Text.Trim() != "")
				code += " BASEDIR=\"" + textBaseDir.Text.Trim() + "\"";
			string body = "";
			if (comboDisplay.SelectedIndex < 2)
				code += " DISPLAY=" + comboDisplay.Text;
			else
				body = "<A HREF=\"{%DISPLAY_URL%}\">{%DISPLAY_NAME%}</A><BR>";
			if (numericMaxItems.Value > 0)
				code += " MAXITEMS=" + numericMaxItems.Value.ToString("0");
			if (checkSubdirs.Checked)
				code += " INCLUDESUBDIRS=TRUE";
			if (checkReverse.Checked)
				code += " REVERSE=TRUE";
			_iteratorCode = code + "%}" + body + "{%/ITERATOR%}";
		}
	}
}
