using System;
using System.Collections;
using System.Windows.Forms;

namespace Torrerix.Base
{
	/// <summary>
	/// The link between the page editor and the program that opened it: the editor reads the
	/// document, saves it and asks for dialogs and imports only through these members.
	/// </summary>
	public abstract class DataProviderBase
	{
		public abstract int DocItemID { get; }
		public abstract int DocItemParentFolderID { get; }
		public abstract ArrayList ProjectLanguages { get; }
		public abstract bool HasRSSFeed { get; }

		public abstract bool ShouldShowSummaryPage();
		public abstract bool SummaryPageExpanded();
		public abstract string GetTitle();
		public abstract string GetSummary();
		public abstract string GetDisplayName();
		public abstract string GetCaption();
		public abstract string GetDocumentLanguage();

		/// <summary>
		/// Whether the editor shows its bar for inserting variables.
		/// </summary>
		public virtual bool ShouldShowVars()
		{
			return true;
		}

		public abstract void EditorOpening(Form AForm);
		public abstract void EditorClosing();
		public abstract void ShowPropertiesForm();
		public abstract void ShowAboutBox(Form AParent);
		public abstract void ViewDocument();

		public abstract void Save(string AContent, string ATitle, string ASummary, bool AUnlock);
		public abstract string Revert();

		public abstract bool ShowHyperlinkDialog(string html, string displayAS, string target, string url, int? defaultIWSFolderID, object[] bookmarks);
		public abstract string GetHyperlinkUrl();
		public abstract string GetHyperlinkTarget();
		public abstract string GetHyperlinkDisplayText();

		public abstract bool ShowImageDialog(string AStartUrl);
		public abstract string[] GetImageUrls();
		public abstract string GetVariable();
		public abstract string ShowIteratorDialog();

		public abstract string ImportBitmap(string path);
		public abstract string ImportFile(string path);
		public abstract string ImportImageFile(string path);

		/// <summary>
		/// Returns true when the exception was dealt with.
		/// </summary>
		public abstract bool HandleException(Exception ex);

		public abstract IDictionary GetConfig();
		public abstract void SetConfig(IDictionary AConfig);
	}
}
