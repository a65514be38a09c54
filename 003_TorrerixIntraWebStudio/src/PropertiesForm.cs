/*
 * Builds a tabbed dialog that edits one row of the data set from GetDataSetForUpdate. Each entry
 * point picks the row (project, folder, document or document item), stores it in _row, then adds
 * pages and fields. Each field is recorded in _fields and loaded from _row at the moment it is
 * added. AddControl stacks controls down a page and keeps the next free y position in the page's
 * Tag. OK checks the names, writes back only changed values, renumbers the hand-ordered documents
 * and sends the data set, then adds or removes folder roles one command at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Properties of a project, folder, document or language item. The fields edit one row of an
	/// update copy of the project data (only the columns the back end writes back), which OK sends
	/// with UpdateProjectContentProperties. A folder also has its document order and its roles.
	/// </summary>
	public class PropertiesForm : FormTemplateDialog
	{
		/// <summary>
		/// One edited column: the control and how its value goes to and from the row.
		/// </summary>
		private class Field
		{
			/// <summary>
			/// The column of _row that the editor is loaded from and saved to.
			/// </summary>
			public string Column;
			public Control Editor;
		}

		private TabControl tabPages;
		private Button butnOK;
		private Button butnCancel;

		private Context _context;
		private ProjectDS _updateDS;
		private DataRow _row;
		/// <summary>
		/// Kept in the order the fields were added; OK checks and writes them in this order.
		/// </summary>
		private List<Field> _fields = new List<Field>();

		private TabPage _orderPage;
		private ListBox _orderList;
		/// <summary>
		/// Stays -1 until AddOrderPage runs. OK uses it for the role commands.
		/// </summary>
		private int _folderID = -1;
		private CheckedListBox _rolesList;

		public PropertiesForm(Context context)
		{
			InitializeComponent();
			_context = context;
			// The editors and the order page work on rows of this data set, while HasRole reads
			// _context.ProjectDS.
			_updateDS = context.GetDataSetForUpdate();
		}

		private void InitializeComponent()
		{
			this.tabPages = new TabControl();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// tabPages
			// 
			this.tabPages.Location = new Point(8, 8);
			this.tabPages.Name = "tabPages";
			this.tabPages.Size = new Size(420, 320);
			this.tabPages.TabIndex = 0;
			// 
			// butnOK
			// 
			this.butnOK.Location = new Point(272, 336);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 1;
			this.butnOK.Text = "&OK";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(353, 336);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 2;
			this.butnCancel.Text = "&Cancel";
			// 
			// PropertiesForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(436, 367);
			this.Controls.Add(this.tabPages);
			this.Controls.Add(this.butnOK);
			this.Controls.Add(this.butnCancel);
			this.Name = "PropertiesForm";
			this.Text = "Properties";
			this.ResumeLayout(false);
		}

		#region Building the pages

		private TabPage AddPage(string title)
		{
			TabPage page = new TabPage(title);
			// Tag holds the top of the next control; 10 is the first row.
			page.Tag = 10;
			tabPages.TabPages.Add(page);
			return page;
		}

		private void AddControl(TabPage page, string label, Control editor, int height)
		{
			// Example: the first text field on a new page gets top 10, its label at y 13 and the
			// editor at (152, 10) sized 248x20, and Tag becomes 38. A memo added next starts at 38
			// and moves Tag to 106.
			int top = (int)page.Tag;
			// A null label only skips the Label; the editor takes the same position either way.
			if (label != null)
			{
				Label l = new Label();
				l.SetBounds(8, top + 3, 140, 16);
				l.Text = label;
				page.Controls.Add(l);
				editor.SetBounds(152, top, 248, height);
			}
			else
			{
				editor.SetBounds(152, top, 248, height);
			}
			page.Controls.Add(editor);
			page.Tag = top + height + 8;
		}

		private void Add(TabPage page, string column, string label, Control editor, int height)
		{
			Field f = new Field();
			f.Column = column;
			f.Editor = editor;
			_fields.Add(f);

			// The row value must be set, since every editor loads from it here. DBNull maps to
			// unchecked, 0, the template item with a null ID, or empty text.
			object value = _row[column];
			if (editor is CheckBox)
				((CheckBox)editor).Checked = value != DBNull.Value && (bool)value;
			else if (editor is NumericUpDown)
				((NumericUpDown)editor).Value = value == DBNull.Value ? 0 : Math.Min((int)value, (int)((NumericUpDown)editor).Maximum);
			else if (editor is ComboBox)
			{
				ComboBox combo = (ComboBox)editor;
				// The cast requires that the combo holds only TemplateItem entries, as AddTemplate
				// fills it. A null ID matches DBNull, and if no item matches, the first entry is
				// chosen.
				foreach (ExternalTemplatePicker.TemplateItem item in combo.Items)
					if ((value == DBNull.Value && item.ID == null) || (value != DBNull.Value && item.ID == (int)value))
						combo.SelectedItem = item;
				if (combo.SelectedIndex < 0)
					combo.SelectedIndex = 0;
			}
			else
				editor.Text = value == DBNull.Value ? "" : value.ToString();

			// A CheckBox carries its own text, so it gets no label.
			AddControl(page, editor is CheckBox ? null : label, editor, height);
		}

		private void AddText(TabPage page, string column, string label)
		{
			Add(page, column, label, new TextBox(), 20);
		}

		private void AddMemo(TabPage page, string column, string label)
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			box.ScrollBars = ScrollBars.Vertical;
			Add(page, column, label, box, 60);
		}

		private void AddCheck(TabPage page, string column, string text)
		{
			CheckBox box = new CheckBox();
			box.Text = text;
			Add(page, column, null, box, 20);
		}

		private void AddNumber(TabPage page, string column, string label)
		{
			NumericUpDown num = new NumericUpDown();
			num.Maximum = 100000;
			Add(page, column, label, num, 20);
		}

		private void AddTemplate(TabPage page, string column, string label)
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			ExternalTemplatePicker.FillTemplates(combo.Items, _context, true);
			Add(page, column, label, combo, 21);
		}

		private void AddReadOnly(TabPage page, string label, string text)
		{
			TextBox box = new TextBox();
			box.ReadOnly = true;
			box.Text = text;
			AddControl(page, label, box, 20);
		}

		/// <summary>
		/// Lists the folder's documents that Context.CanDocumentBeOrdered accepts, sorted by
		/// OrderNumber then Name. On OK, the order of this list becomes their new OrderNumbers.
		/// </summary>
		private void AddOrderPage(ProjectDS.FolderRow folder)
		{
			_folderID = folder.ID;
			_orderPage = AddPage("Order");

			Label l = new Label();
			l.SetBounds(8, 8, 390, 16);
			l.Text = "Order of the documents (used when the folder orders its documents by hand):";
			_orderPage.Controls.Add(l);

			_orderList = new ListBox();
			_orderList.SetBounds(8, 28, 300, 250);
			_orderPage.Controls.Add(_orderList);

			List<ProjectDS.DocumentRow> docs = new List<ProjectDS.DocumentRow>();
			foreach (ProjectDS.DocumentRow doc in _updateDS.Document.Select("FolderID=" + folder.ID, "OrderNumber, Name"))
				if (Context.CanDocumentBeOrdered(doc))
					docs.Add(doc);
			foreach (ProjectDS.DocumentRow doc in docs)
				_orderList.Items.Add(new OrderItem(doc));

			Button up = new Button();
			up.SetBounds(316, 28, 80, 23);
			up.Text = "Move &Up";
			up.Click += new EventHandler(this.buttonUp_Click);
			_orderPage.Controls.Add(up);

			Button down = new Button();
			down.SetBounds(316, 58, 80, 23);
			down.Text = "Move &Down";
			down.Click += new EventHandler(this.buttonDown_Click);
			_orderPage.Controls.Add(down);
		}

		private class OrderItem
		{
			public ProjectDS.DocumentRow Doc;

			public OrderItem(ProjectDS.DocumentRow doc)
			{
				Doc = doc;
			}

			public override string ToString()
			{
				return Doc.Name;
			}
		}

		/// <summary>
		/// The step is -1 or +1. Example with 3 items: index 0 and step -1 stops on the bounds
		/// check, while index 1 and step +1 moves the item to index 2 and keeps it selected.
		/// </summary>
		private void MoveOrderItem(int step)
		{
			int i = _orderList.SelectedIndex;
			if (i < 0 || i + step < 0 || i + step >= _orderList.Items.Count)
				return;
			object item = _orderList.Items[i];
			_orderList.Items.RemoveAt(i);
			_orderList.Items.Insert(i + step, item);
			_orderList.SelectedIndex = i + step;
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			MoveOrderItem(-1);
		}

		private void buttonDown_Click(object sender, EventArgs e)
		{
			MoveOrderItem(1);
		}

		private void AddRolesPage(ProjectDS.FolderRow folder)
		{
			TabPage page = AddPage("Roles");

			Label l = new Label();
			l.SetBounds(8, 8, 390, 16);
			l.Text = "Roles that may see this folder:";
			page.Controls.Add(l);

			_rolesList = new CheckedListBox();
			_rolesList.CheckOnClick = true;
			_rolesList.DisplayMember = "Name";
			_rolesList.SetBounds(8, 28, 390, 250);
			page.Controls.Add(_rolesList);

			// Lists the roles of the current project by Name. Each role is ticked when
			// FolderHasRole has a row for this folder and that role.
			foreach (ProjectDS.RoleRow role in _updateDS.Role.Select("ProjectID=" + _context.CurrentProject.ID, "Name"))
				_rolesList.Items.Add(role, HasRole(folder.ID, role.ID));
		}

		private bool HasRole(int folderID, int roleID)
		{
			return _context.ProjectDS.FolderHasRole.Select("FolderID=" + folderID + " AND RoleID=" + roleID).Length > 0;
		}

		#endregion

		#region Saving

		/// <summary>The message of the New dialogs for a web-site or folder name they refuse, else null.</summary>
		private string CheckName(Field f)
		{
			// Only ShortName and Name fields are checked, and the Name rule depends on the row
			// type, so documents and document items accept any name. The trimmed text is used only
			// for the check; the untrimmed text is saved.
			string name = f.Editor.Text.Trim();
			if (f.Column == "ShortName" && (name == "" || !Context.IsValidShortProjectName(name)))
				return "Please enter a valid short name (no spaces).";
			if (f.Column == "Name" && _row is ProjectDS.ProjectRow && (name == "" || !Context.IsValidProjectName(name)))
				return "Please enter a valid name.";
			if (f.Column == "Name" && _row is ProjectDS.FolderRow && (name == "" || !Context.IsValidFolderName(name)))
				return "Please enter a valid folder name.";
			return null;
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			// Every field is checked before any is written, so a refused name leaves the row
			// untouched.
			foreach (Field f in _fields)
			{
				string message = CheckName(f);
				if (message != null)
				{
					MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			try
			{
				foreach (Field f in _fields)
				{
					object value;
					if (f.Editor is CheckBox)
						value = ((CheckBox)f.Editor).Checked;
					else if (f.Editor is NumericUpDown)
						value = (int)((NumericUpDown)f.Editor).Value;
					else if (f.Editor is ComboBox)
					{
						int? id = ((ExternalTemplatePicker.TemplateItem)((ComboBox)f.Editor).SelectedItem).ID;
						value = id.HasValue ? (object)id.Value : DBNull.Value;
					}
					else
						value = f.Editor.Text;

					// The comparison uses boxed values: an unchanged int 5 against a stored 5, or
					// DBNull against DBNull, counts as equal, so only changed columns are
					// assigned.
					if (!value.Equals(_row[f.Column]))
						_row[f.Column] = value;
				}

				// A document with a template uses it.
				ProjectDS.DocumentRow doc = _row as ProjectDS.DocumentRow;
				// The two flags disagree when ShouldUseTemplate equals IsTemplateIDNull. A
				// template set with ShouldUseTemplate false turns the flag on; no template with
				// the flag true turns it off.
				if (doc != null && doc.ShouldUseTemplate == doc.IsTemplateIDNull())
					doc.ShouldUseTemplate = !doc.IsTemplateIDNull();

				if (_orderList != null)
				{
					// Numbers start at 1 and follow the list order, so the list B, A gives B 1 and
					// A 2. Documents left out of the list keep their numbers.
					for (int i = 0; i < _orderList.Items.Count; i++)
					{
						ProjectDS.DocumentRow d = ((OrderItem)_orderList.Items[i]).Doc;
						if (d.OrderNumber != i + 1)
							d.OrderNumber = i + 1;
					}
				}

				// The role commands run after this call. Each role is compared with HasRole, so a
				// command is sent only where the tick differs from the stored link.
				_context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", _updateDS);

				if (_rolesList != null)
				{
					for (int i = 0; i < _rolesList.Items.Count; i++)
					{
						ProjectDS.RoleRow role = (ProjectDS.RoleRow)_rolesList.Items[i];
						bool has = HasRole(_folderID, role.ID);
						bool wanted = _rolesList.GetItemChecked(i);
						if (wanted && !has)
							_context.Commands.ExecAsyncCommand("AddRoleToFolder", _folderID, role.ID);
						else if (!wanted && has)
							_context.Commands.ExecAsyncCommand("RemoveRoleFromFolder", _folderID, role.ID);
					}
				}
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
				// Returns the rows of _updateDS to their loaded values and keeps the dialog open.
				// The editors keep the user's input, and a later OK writes it again.
				_updateDS.RejectChanges();
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region Entry points

		public static void ShowProjectProperties(Form AParent, Context context, int projectID)
		{
			PropertiesForm form = new PropertiesForm(context);
			ProjectDS.ProjectRow project = form._updateDS.Project.FindByID(projectID);
			form._row = project;
			form.Text = "Web Site Properties";

			TabPage page = form.AddPage("General");
			form.AddText(page, "Name", "&Name:");
			form.AddText(page, "ShortName", "&Short name:");
			form.AddMemo(page, "Description", "&Description:");
			form.AddText(page, "DefaultDocumentName", "De&fault document:");
			form.AddCheck(page, "ShouldImposeSizeQuota", "&Limit the size of the web site");
			form.AddNumber(page, "SizeQuota", "Size &quota (MB):");
			form.AddReadOnly(page, "Current size:", project.IsCurrentSizeNull() ? "" : project.CurrentSize.ToString());

			// Only repository administrators may change the quota.
			if (!context.CanChangeProjectSizeQuota())
			{
				foreach (Field f in form._fields)
					if (f.Column == "ShouldImposeSizeQuota" || f.Column == "SizeQuota")
						f.Editor.Enabled = false;
			}

			form.ShowDialog(AParent);
		}

		private static PropertiesForm CreateFolderForm(Context context, int folderID)
		{
			PropertiesForm form = new PropertiesForm(context);
			ProjectDS.FolderRow folder = form._updateDS.Folder.FindByID(folderID);
			form._row = folder;
			form.Text = "Folder Properties";

			TabPage page = form.AddPage("General");
			form.AddText(page, "Name", "&Name:");
			form.AddText(page, "Title", "&Title:");
			form.AddCheck(page, "ShouldInheritParentProperties", "&Inherit the template of the parent folder");
			form.AddTemplate(page, "DefaultTemplateID", "Default te&mplate:");
			form.AddCheck(page, "SubfoldersAreOrdered", "Order the &subfolders by hand");
			form.AddCheck(page, "DocumentsAreOrdered", "Order the &documents by hand");
			form.AddCheck(page, "IsPrivateFolder", "&Private folder (only for its roles)");
			form.AddReadOnly(page, "Identifier:", folder.IsIWSIdentifierNull() ? "" : folder.IWSIdentifier);

			TabPage rss = form.AddPage("RSS");
			form.AddCheck(rss, "ShouldPublishRSSFeed", "&Publish an RSS feed of this folder");
			form.AddMemo(rss, "RSSFeedDescription", "Feed &description:");
			form.AddCheck(rss, "ShouldLimitRSSFeedItemNumber", "&Limit the number of items");
			form.AddNumber(rss, "RSSFeedItemNumberLimit", "&Items in the feed:");

			// AddOrderPage must run here because it sets _folderID, which OK needs for the role
			// commands.
			form.AddOrderPage(folder);
			form.AddRolesPage(folder);
			return form;
		}

		public static void ShowFolderProperties(Form AParent, Context context, int folderID)
		{
			CreateFolderForm(context, folderID).ShowDialog(AParent);
		}

		public static void ShowReorderPage(Form AParent, Context context, int folderID)
		{
			PropertiesForm form = CreateFolderForm(context, folderID);
			// Opens the same folder form as ShowFolderProperties, with the Order tab already
			// selected.
			form.tabPages.SelectedTab = form._orderPage;
			form.ShowDialog(AParent);
		}

		public static void ShowDocumentProperties(Form AParent, Context context, int documentID)
		{
			PropertiesForm form = new PropertiesForm(context);
			ProjectDS.DocumentRow doc = form._updateDS.Document.FindByID(documentID);
			form._row = doc;
			form.Text = "Document Properties";

			TabPage page = form.AddPage("General");
			form.AddText(page, "Name", "&Name:");
			form.AddMemo(page, "Description", "&Description:");
			form.AddReadOnly(page, "Type:", doc.IsDocumentTypeNameNull() ? "" : doc.DocumentTypeName);
			form.AddTemplate(page, "TemplateID", "Te&mplate:");
			form.AddCheck(page, "ShouldAlwaysPublish", "&Always publish");
			form.AddCheck(page, "ShouldIncludeInRSSFeedAndIterators", "Include in the &RSS feed and iterators");
			form.AddReadOnly(page, "Identifier:", doc.IsIWSIdentifierNull() ? "" : doc.IWSIdentifier);
			form.AddReadOnly(page, "URL:", doc.IsLocalURLNull() ? "" : doc.LocalURL);

			form.ShowDialog(AParent);
		}

		public static void ShowDocumentItemProperties(Form AParent, Context context, int documentItemID)
		{
			PropertiesForm form = new PropertiesForm(context);
			ProjectDS.DocumentItemRow item = form._updateDS.DocumentItem.FindByID(documentItemID);
			form._row = item;
			form.Text = "Language Item Properties";

			TabPage page = form.AddPage("General");
			form.AddText(page, "Title", "&Title:");
			form.AddCheck(page, "IsInSyncWithOtherItems", "&Current (in step with the other languages)");
			// Read-only boxes are not in _fields, so OK never writes them.
			form.AddReadOnly(page, "Language:", item.LanguageRow == null ? "" : item.LanguageRow.Name);
			form.AddReadOnly(page, "Modified:", item.IsModifiedDateTimeNull() ? "" : item.ModifiedDateTime.ToString());
			form.AddReadOnly(page, "Size:", item.IsSizeNull() ? "" : item.Size.ToString());
			form.AddReadOnly(page, "Locked by:", item.IsLockedByNameNull() ? "" : item.LockedByName);

			form.ShowDialog(AParent);
		}

		#endregion
	}
}
