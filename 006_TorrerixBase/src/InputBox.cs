using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base
{
	/// <summary>
	/// Modal prompts for one line or a block of text. Each returns the text entered, or null when
	/// the box is cancelled.
	/// </summary>
	public class InputBox
	{
		private InputBox()
		{
		}

		public static string ShowInputBox(IWin32Window owner, string title, string prompt)
		{
			return ShowInputBox(owner, title, prompt, "");
		}

		public static string ShowInputBox(IWin32Window owner, string title, string prompt, string defaultValue)
		{
			return Show(owner, title, prompt, defaultValue, false, false);
		}

		public static string ShowMultiLineInputBox(IWin32Window owner, string title, string prompt, string text, bool rightToLeft)
		{
			return Show(owner, title, prompt, text, true, rightToLeft);
		}

		private static string Show(IWin32Window owner, string title, string prompt, string text, bool multiLine, bool rightToLeft)
		{
			// Disposing the form also disposes its controls, so the text is read inside the using
			// block.
			using (FormTemplateDialog form = new FormTemplateDialog())
			{
				// Layout for one line: width 360, box height 20, buttons at y 64, client 360x99.
				// For a block: 480, 240, y 284, client 480x319.
				int width = multiLine ? 480 : 360;
				int boxHeight = multiLine ? 240 : 20;

				Label label = new Label();
				label.Text = prompt;
				label.AutoSize = false;
				label.SetBounds(12, 9, width - 24, 20);

				TextBox textBox = new TextBox();
				textBox.Multiline = multiLine;
				textBox.AcceptsReturn = multiLine;
				if (multiLine)
				{
					textBox.ScrollBars = ScrollBars.Vertical;
				}
				// A null text shows an empty box.
				textBox.Text = (text != null) ? text : "";
				textBox.RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
				textBox.SetBounds(12, 32, width - 24, boxHeight);

				Button buttonOK = new Button();
				buttonOK.Text = "&OK";
				buttonOK.DialogResult = DialogResult.OK;
				buttonOK.SetBounds(width - 174, 44 + boxHeight, 75, 23);

				Button buttonCancel = new Button();
				buttonCancel.Text = "&Cancel";
				buttonCancel.DialogResult = DialogResult.Cancel;
				// Cancel sits 12 px from the right edge (480 - 87 = 393 to 468), and OK sits 12 px
				// to its left.
				buttonCancel.SetBounds(width - 87, 44 + boxHeight, 75, 23);

				form.Text = title;
				form.ClientSize = new Size(width, 79 + boxHeight);
				form.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
				// Enter in a multi-line box starts a new line, so only the one-line box takes it
				// as OK.
				if (!multiLine)
				{
					form.AcceptButton = buttonOK;
				}
				form.CancelButton = buttonCancel;

				if (form.ShowDialog(owner) == DialogResult.OK)
				{
					return textBox.Text;
				}
				return null;
			}
		}
	}
}
