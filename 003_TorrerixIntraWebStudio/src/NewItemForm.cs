/*
 * Collects a new document's type, title, file name, insert position and whether to open it. The
 * caller sets AllowPosition, AllowRelativePosition and UseTodaysDate before showing the dialog and
 * reads the properties afterwards. The Types table maps each list entry to its DocumentType by
 * index. The name box follows the title through Context.GetNameFromTitle until a key is pressed in
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Where a new document goes in a folder whose documents are ordered by hand.
	/// </summary>
	public enum FileInsertPosition
	{
		First,
		Sorted,
		Before,
		After,
		Last,
	}

	/// <summary>
	/// Asks for the type, title and name of a new document and where to put it. The caller reads
	/// the choices and creates the document.
	/// </summary>
	public class NewItemForm : Torrerix.Base.FormTemplateDialog
	{
		/// <summary>
		/// Each row holds a display text and its DocumentType; a list index is a row index here, so
		/// the row order matters.
		/// </summary>
		private static readonly object[][] Types = new object[][] {
			new object[] { "HTML Document", DocumentType.HTML },
			new object[] { "Template", DocumentType.Template },
			new object[] { "Variable", DocumentType.Variable },
			new object[] { "Text Variable", DocumentType.TextVariable },
			new object[] { "IntraWeb Form", DocumentType.Form },
		};

		private Label label1;
		private ListBox listTypes;
		private Label label2;
		private TextBox textTitle;
		private Label label3;
		private TextBox textName;
		private GroupBox groupPosition;
		private RadioButton radioFirst;
		private RadioButton radioSorted;
		private RadioButton radioBefore;
		private RadioButton radioAfter;
		private RadioButton radioLast;
		private CheckBox checkOpen;
		private Button butnOK;
		private Button butnCancel;

		private Context _context;
		/// <summary>
		/// Set by the first key pressed in the name box; from then on, title edits no longer
		/// overwrite the name.
		/// </summary>
		private bool _nameEdited;
		private bool _allowPosition = true;
		private bool _allowRelativePosition = true;

		public int FolderID;
		public bool UseTodaysDate;

		public NewItemForm(Context context)
		{
			InitializeComponent();
			_context = context;
			foreach (object[] t in Types)
				listTypes.Items.Add(t[0]);
			listTypes.SelectedIndex = 0;
		}

		public bool AllowPosition
		{
			get { return _allowPosition; }
			set { _allowPosition = value; UpdatePositionControls(); }
		}

		public bool AllowRelativePosition
		{
			get { return _allowRelativePosition; }
			set { _allowRelativePosition = value; UpdatePositionControls(); }
		}

		public FileInsertPosition InsertPosition
		{
			get
			{
				if (radioFirst.Checked) return FileInsertPosition.First;
				if (radioSorted.Checked) return FileInsertPosition.Sorted;
				if (radioBefore.Checked) return FileInsertPosition.Before;
				if (radioAfter.Checked) return FileInsertPosition.After;
				// When no radio button is checked, as before any is set, the result is Last.
				return FileInsertPosition.Last;
			}
			set
			{
				// Each assignment also clears the other buttons, so only the chosen one stays
				// checked.
				radioFirst.Checked = value == FileInsertPosition.First;
				radioSorted.Checked = value == FileInsertPosition.Sorted;
				radioBefore.Checked = value == FileInsertPosition.Before;
				radioAfter.Checked = value == FileInsertPosition.After;
				radioLast.Checked = value == FileInsertPosition.Last;
			}
		}

		public DocumentType DocumentType
		{
			// SelectedIndex is -1 when nothing is selected; Math.Max turns that into 0, so HTML
			// Document is returned.
			get { return (DocumentType)Types[Math.Max(listTypes.SelectedIndex, 0)][1]; }
		}

		public string Title
		{
			get { return textTitle.Text; }
		}

		public string Filename
		{
			// Only the name is trimmed; the title is returned as typed.
			get { return textName.Text.Trim(); }
		}

		public bool OpenItem
		{
			get { return checkOpen.Checked; }
		}

		private void UpdatePositionControls()
		{
			// Disabling the group disables all five buttons; Before and After can also be disabled
			// on their own.
			groupPosition.Enabled = _allowPosition;
			radioBefore.Enabled = _allowRelativePosition;
			radioAfter.Enabled = _allowRelativePosition;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.listTypes = new ListBox();
			this.label2 = new Label();
			this.textTitle = new TextBox();
			this.label3 = new Label();
			this.textName = new TextBox();
			this.groupPosition = new GroupBox();
			this.radioFirst = new RadioButton();
			this.radioSorted = new RadioButton();
			this.radioBefore = new RadioButton();
			this.radioAfter = new RadioButton();
			this.radioLast = new RadioButton();
			this.checkOpen = new CheckBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.groupPosition.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(160, 16);
			this.label1.Text = "&Type:";
			// 
			// listTypes
			// 
			this.listTypes.Location = new Point(8, 28);
			this.listTypes.Name = "listTypes";
			this.listTypes.Size = new Size(160, 134);
			this.listTypes.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new Point(180, 8);
			this.label2.Size = new Size(220, 16);
			this.label2.Text = "T&itle:";
			// 
			// textTitle
			// 
			this.textTitle.Location = new Point(180, 28);
			this.textTitle.Name = "textTitle";
			this.textTitle.Size = new Size(220, 20);
			this.textTitle.TabIndex = 2;
			this.textTitle.TextChanged += new EventHandler(this.textTitle_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new Point(180, 56);
			this.label3.Size = new Size(220, 16);
			this.label3.Text = "&Name:";
			// 
			// textName
			// 
			this.textName.Location = new Point(180, 76);
			this.textName.Name = "textName";
			this.textName.Size = new Size(220, 20);
			this.textName.TabIndex = 3;
			this.textName.KeyPress += new KeyPressEventHandler(this.textName_KeyPress);
			// 
			// groupPosition
			// 
			this.groupPosition.Controls.AddRange(new Control[] { this.radioFirst, this.radioSorted, this.radioBefore, this.radioAfter, this.radioLast });
			this.groupPosition.Location = new Point(8, 170);
			this.groupPosition.Name = "groupPosition";
			this.groupPosition.Size = new Size(392, 68);
			this.groupPosition.TabIndex = 4;
			this.groupPosition.TabStop = false;
			this.groupPosition.Text = "Position";
			this.radioFirst.SetBounds(8, 18, 120, 20);
			this.radioFirst.Text = "&First";
			this.radioSorted.SetBounds(136, 18, 120, 20);
			this.radioSorted.Text = "&Sorted by name";
			this.radioLast.SetBounds(264, 18, 120, 20);
			this.radioLast.Text = "&Last";
			this.radioBefore.SetBounds(8, 42, 120, 20);
			this.radioBefore.Text = "&Before selected";
			this.radioAfter.SetBounds(136, 42, 120, 20);
			this.radioAfter.Text = "&After selected";
			// 
			// checkOpen
			// 
			this.checkOpen.Checked = true;
			this.checkOpen.Location = new Point(8, 248);
			this.checkOpen.Name = "checkOpen";
			this.checkOpen.Size = new Size(200, 20);
			this.checkOpen.TabIndex = 5;
			this.checkOpen.Text = "&Open the new document";
			// 
			// butnOK
			// 
			this.butnOK.DialogResult = DialogResult.OK;
			this.butnOK.Location = new Point(244, 246);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 6;
			this.butnOK.Text = "&OK";
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(325, 246);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 7;
			this.butnCancel.Text = "&Cancel";
			// 
			// NewItemForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(408, 277);
			this.Controls.AddRange(new Control[] { this.label1, this.listTypes, this.label2, this.textTitle, this.label3, this.textName,
				this.groupPosition, this.checkOpen, this.butnOK, this.butnCancel });
			this.Name = "NewItemForm";
			this.Text = "New Document";
			this.Load += new EventHandler(this.NewItemForm_Load);
			this.groupPosition.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void NewItemForm_Load(object sender, EventArgs e)
		{
			// Documents of a folder with an RSS feed are usually news items: they start with
			// today's date as their title.
			if (UseTodaysDate && textTitle.Text == "")
				textTitle.Text = DateTime.Today.ToString("yyyy-MM-dd");
			textTitle.Focus();
		}

		private void textTitle_TextChanged(object sender, EventArgs e)
		{
			// The name follows the title until the user types a name of his own.
			if (!_nameEdited)
				textName.Text = Context.GetNameFromTitle(textTitle.Text);
		}

		private void textName_KeyPress(object sender, KeyPressEventArgs e)
		{
			_nameEdited = true;
		}
	}
}
