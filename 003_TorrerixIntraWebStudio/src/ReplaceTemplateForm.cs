/*
 * Fills two drop-down lists from the same template source, the second with a different flag, and
 * on Replace sends the IDs of both selected templates with the ReplaceTemplate command. The dialog
 * closes with OK only when that command raises no CoreException; a missing selection or a failure
 * leaves it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Replaces one template by another (or by none) in every document of the project that uses
	/// it, through Commands.ReplaceTemplate.
	/// </summary>
	public class ReplaceTemplateForm : Torrerix.Base.FormTemplateDialog
	{
		private Label label1;
		private ComboBox comboOld;
		private Label label2;
		private ComboBox comboNew;
		private Button butnOK;
		private Button butnCancel;
		private Context _context;

		public ReplaceTemplateForm(Context context)
		{
			InitializeComponent();
			_context = context;

			ExternalTemplatePicker.FillTemplates(comboOld.Items, _context, false);
			ExternalTemplatePicker.FillTemplates(comboNew.Items, _context, true);
			// comboOld may stay empty, but comboNew gets index 0 without a count check, so
			// FillTemplates must put at least one item there or the assignment throws.
			if (comboOld.Items.Count > 0)
				comboOld.SelectedIndex = 0;
			comboNew.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.comboOld = new ComboBox();
			this.label2 = new Label();
			this.comboNew = new ComboBox();
			this.butnOK = new Button();
			this.butnCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new Size(80, 16);
			this.label1.Text = "&Replace:";
			// 
			// comboOld
			// 
			this.comboOld.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboOld.Location = new Point(92, 8);
			this.comboOld.Name = "comboOld";
			this.comboOld.Size = new Size(240, 21);
			this.comboOld.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new Point(8, 39);
			this.label2.Name = "label2";
			this.label2.Size = new Size(80, 16);
			this.label2.Text = "&With:";
			// 
			// comboNew
			// 
			this.comboNew.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboNew.Location = new Point(92, 36);
			this.comboNew.Name = "comboNew";
			this.comboNew.Size = new Size(240, 21);
			this.comboNew.TabIndex = 2;
			// 
			// butnOK
			// 
			this.butnOK.Location = new Point(176, 68);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new Size(75, 23);
			this.butnOK.TabIndex = 3;
			this.butnOK.Text = "&Replace";
			this.butnOK.Click += new EventHandler(this.butnOK_Click);
			// 
			// butnCancel
			// 
			this.butnCancel.DialogResult = DialogResult.Cancel;
			this.butnCancel.Location = new Point(257, 68);
			this.butnCancel.Name = "butnCancel";
			this.butnCancel.Size = new Size(75, 23);
			this.butnCancel.TabIndex = 4;
			this.butnCancel.Text = "&Cancel";
			// 
			// ReplaceTemplateForm
			// 
			this.AcceptButton = this.butnOK;
			this.CancelButton = this.butnCancel;
			this.ClientSize = new Size(340, 99);
			this.Controls.AddRange(new Control[] { this.label1, this.comboOld, this.label2, this.comboNew, this.butnOK, this.butnCancel });
			this.Name = "ReplaceTemplateForm";
			this.Text = "Replace Template";
			this.ResumeLayout(false);
		}

		private void butnOK_Click(object sender, EventArgs e)
		{
			ExternalTemplatePicker.TemplateItem oldItem = comboOld.SelectedItem as ExternalTemplatePicker.TemplateItem;
			ExternalTemplatePicker.TemplateItem newItem = comboNew.SelectedItem as ExternalTemplatePicker.TemplateItem;
			if (oldItem == null || newItem == null)
				return;

			try
			{
				_context.Commands.ExecAsyncCommand("ReplaceTemplate", (int)oldItem.ID, newItem.ID);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
