using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base.Wizard
{
	/// <summary>
	/// Standard pages sit below the header the Wizard draws from their Title and Description.
	/// Welcome and Finish pages fill the whole area above the buttons and draw the welcome image,
	/// title and description themselves.
	/// </summary>
	public enum WizardPageStyle
	{
		Standard,
		Welcome,
		Finish
	}

	public class BeforeSwitchPagesEventArgs : EventArgs
	{
		private int _oldIndex;
		private int _newIndex;
		private bool _cancel;

		public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
		{
			_oldIndex = oldIndex;
			_newIndex = newIndex;
		}

		public int OldIndex
		{
			get { return _oldIndex; }
		}

		/// <summary>
		/// The page the wizard is about to show; a handler may set another one.
		/// </summary>
		public int NewIndex
		{
			get { return _newIndex; }
			set { _newIndex = value; }
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}

	public class WizardPage : Panel
	{
		public delegate void OnVerifyPageEventHandler(object sender, BeforeSwitchPagesEventArgs e);

		/// <summary>
		/// Raised when the user leaves the page forward (Next or Finish); setting Cancel keeps the
		/// wizard on the page.
		/// </summary>
		public event OnVerifyPageEventHandler OnVerifyPage;

		private string _title = "";
		private string _description = "";
		private WizardPageStyle _style = WizardPageStyle.Standard;

		public WizardPage()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		[Category("Appearance")]
		public string Title
		{
			get { return _title; }
			set { _title = value; InvalidateWizard(); }
		}

		[Category("Appearance")]
		public string Description
		{
			get { return _description; }
			set { _description = value; InvalidateWizard(); }
		}

		[Category("Appearance"), DefaultValue(WizardPageStyle.Standard)]
		public WizardPageStyle Style
		{
			get { return _style; }
			set { _style = value; InvalidateWizard(); }
		}

		internal bool VerifyPage(BeforeSwitchPagesEventArgs e)
		{
			if (OnVerifyPage != null)
			{
				OnVerifyPage(this, e);
			}
			return !e.Cancel;
		}

		private void InvalidateWizard()
		{
			Invalidate();
			if (Parent != null)
			{
				Parent.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (_style == WizardPageStyle.Standard)
			{
				Wizard owner = Parent as Wizard;
				if (owner != null)
					owner.PaintHeader(g, this);
				return;
			}

			g.FillRectangle(SystemBrushes.Window, ClientRectangle);

			int textLeft = 16;
			Wizard wizard = Parent as Wizard;
			if (wizard != null && wizard.WelcomeImage != null)
			{
				Image image = wizard.WelcomeImage;
				int width = Math.Min(image.Width, ClientSize.Width / 2);
				g.DrawImage(image, new Rectangle(0, 0, width, ClientSize.Height));
				textLeft = width + 16;
			}

			using (Font titleFont = new Font(Font.FontFamily, 12F, FontStyle.Bold))
			{
				Rectangle titleRect = new Rectangle(textLeft, 16, ClientSize.Width - textLeft - 16, 48);
				TextRenderer.DrawText(g, _title, titleFont, titleRect, SystemColors.WindowText, TextFormatFlags.WordBreak);
			}
			Rectangle descRect = new Rectangle(textLeft, 72, ClientSize.Width - textLeft - 16, ClientSize.Height - 88);
			TextRenderer.DrawText(g, _description, Font, descRect, SystemColors.WindowText, TextFormatFlags.WordBreak);
		}
	}
}
