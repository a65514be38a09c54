using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base.Wizard
{
	/// <summary>
	/// Shows its Pages one at a time above a bar with Back, Next and Cancel; on the last page, or
	/// on a page of style Finish, Next reads Finish. Standard pages get a header with their Title,
	/// Description and the HeaderImage.
	/// </summary>
	public class Wizard : UserControl
	{
		public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);

		/// <summary>
		/// Raised before Back or Next moves to another page. The handler may change NewIndex to
		/// skip pages, or set Cancel to stay.
		/// </summary>
		public event BeforeSwitchPagesEventHandler BeforeSwitchPages;

		/// <summary>
		/// Raised when Finish is pressed and the page has been verified.
		/// </summary>
		public event EventHandler Finish;

		public event EventHandler Cancel;

		private const int HeaderHeight = 67;
		private const int ButtonBarHeight = 48;

		private List<WizardPage> _pages = new List<WizardPage>();
		private int _selectedIndex = -1;
		private Image _headerImage;
		private Image _welcomeImage;
		private Font _headerTitleFont;
		private Button buttonBack;
		private Button buttonNext;
		private Button buttonCancel;

		public Wizard()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			_headerTitleFont = new Font(Font, FontStyle.Bold);

			buttonBack = new Button();
			buttonBack.Text = "< &Back";
			buttonBack.Click += new EventHandler(buttonBack_Click);
			buttonNext = new Button();
			buttonNext.Text = "&Next >";
			buttonNext.Click += new EventHandler(buttonNext_Click);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			Controls.AddRange(new Control[] { buttonBack, buttonNext, buttonCancel });
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<WizardPage> Pages
		{
			get { return _pages; }
		}

		public Image HeaderImage
		{
			get { return _headerImage; }
			set { _headerImage = value; Invalidate(); }
		}

		public Image WelcomeImage
		{
			get { return _welcomeImage; }
			set { _welcomeImage = value; Invalidate(true); }
		}

		public Font HeaderTitleFont
		{
			get { return _headerTitleFont; }
			set { _headerTitleFont = value; Invalidate(); }
		}

		private WizardPage SelectedPage
		{
			get { return (_selectedIndex >= 0 && _selectedIndex < _pages.Count) ? _pages[_selectedIndex] : null; }
		}

		private bool IsFinishPage
		{
			get { return _selectedIndex == _pages.Count - 1 || SelectedPage.Style == WizardPageStyle.Finish; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// Pages are added hidden; only the selected one shows.
			if (e.Control is WizardPage && e.Control != SelectedPage)
			{
				e.Control.Visible = false;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_selectedIndex < 0 && _pages.Count > 0)
			{
				ShowPage(0);
			}
		}

		private void ShowPage(int index)
		{
			WizardPage oldPage = SelectedPage;
			_selectedIndex = index;
			WizardPage page = SelectedPage;
			if (!Controls.Contains(page))
			{
				Controls.Add(page);
			}
			LayoutPage();
			page.Visible = true;
			page.BringToFront();
			if (oldPage != null && oldPage != page)
			{
				oldPage.Visible = false;
			}

			buttonBack.Enabled = index > 0;
			buttonNext.Text = IsFinishPage ? "&Finish" : "&Next >";
			Invalidate();
			page.SelectNextControl(page, true, true, true, false);
		}

		private void LayoutPage()
		{
			WizardPage page = SelectedPage;
			if (page == null)
			{
				return;
			}
			// Every page fills the area above the button bar; a standard page draws the header at its top.
			page.Bounds = new Rectangle(0, 0, Width, Math.Max(0, Height - ButtonBarHeight));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int top = Height - ButtonBarHeight + (ButtonBarHeight - 23) / 2;
			buttonCancel.SetBounds(Width - 87, top, 75, 23);
			buttonNext.SetBounds(Width - 174, top, 75, 23);
			buttonBack.SetBounds(Width - 249, top, 75, 23);
			LayoutPage();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int barTop = Height - ButtonBarHeight;
			g.DrawLine(SystemPens.ControlDark, 0, barTop, Width, barTop);
			g.DrawLine(SystemPens.ControlLightLight, 0, barTop + 1, Width, barTop + 1);
		}

		/// <summary>
		/// Draws the header band of a standard page: its title and description, and the header image.
		/// </summary>
		internal void PaintHeader(Graphics g, WizardPage page)
		{
			int pageWidth = page.Width;
			g.FillRectangle(SystemBrushes.Window, 0, 0, pageWidth, HeaderHeight - 2);
			g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 2, pageWidth, HeaderHeight - 2);
			g.DrawLine(SystemPens.ControlLightLight, 0, HeaderHeight - 1, pageWidth, HeaderHeight - 1);

			int textRight = pageWidth - 8;
			if (_headerImage != null)
			{
				int size = Math.Min(_headerImage.Height, HeaderHeight - 10);
				int width = _headerImage.Width * size / Math.Max(1, _headerImage.Height);
				g.DrawImage(_headerImage, new Rectangle(pageWidth - width - 8, (HeaderHeight - 2 - size) / 2, width, size));
				textRight = pageWidth - width - 16;
			}
			TextRenderer.DrawText(g, page.Title, _headerTitleFont, new Rectangle(16, 8, textRight - 16, 20), SystemColors.WindowText, TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(g, page.Description, Font, new Rectangle(32, 30, textRight - 32, HeaderHeight - 34), SystemColors.WindowText, TextFormatFlags.WordBreak);
		}

		/// <summary>
		/// Moves by one page in the given direction after BeforeSwitchPages had its say. Going
		/// forward, the page being left is verified first.
		/// </summary>
		private void SwitchPage(int step)
		{
			if (step > 0 && !SelectedPage.VerifyPage(new BeforeSwitchPagesEventArgs(_selectedIndex, _selectedIndex + step)))
			{
				return;
			}
			BeforeSwitchPagesEventArgs e = new BeforeSwitchPagesEventArgs(_selectedIndex, _selectedIndex + step);
			if (BeforeSwitchPages != null)
			{
				BeforeSwitchPages(this, e);
			}
			if (!e.Cancel && e.NewIndex >= 0 && e.NewIndex < _pages.Count)
			{
				ShowPage(e.NewIndex);
			}
		}

		private void buttonBack_Click(object sender, EventArgs e)
		{
			SwitchPage(-1);
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			if (!IsFinishPage)
			{
				SwitchPage(1);
			}
			else if (SelectedPage.VerifyPage(new BeforeSwitchPagesEventArgs(_selectedIndex, _selectedIndex)) && Finish != null)
			{
				Finish(this, EventArgs.Empty);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (Cancel != null)
			{
				Cancel(this, EventArgs.Empty);
			}
		}
	}
}
