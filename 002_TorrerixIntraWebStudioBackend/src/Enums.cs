using System;

namespace Torrerix.IntraWeb.Studio.Backend
{
	/// <summary>
	/// Type of a document, stored as an integer in DOC.DOCUMENT_TYPE (see
	/// DataAccess.Document.IntToDocumentType). The parts of the program name the same eight values
	/// in several ways; those names are aliases of the value whose meaning they share.
	/// </summary>
	public enum DocumentType
	{
		FileDownload = 0,
		HTML = 1,
		Form = 2,
		File = 3,
		Template = 4,
		BinaryVariable = 5,
		Pasta = 6,
		TextVariable = 7,

		// Stored values as BackEnd.DocumentTypeToInt writes them
		stNone = FileDownload,
		stHTML = HTML,
		stScriptedHTML = Form,
		stText = File,
		stImage = Template,
		stBinary = BinaryVariable,
		stLibcssjs = Pasta,
		stXML = TextVariable,

		// Back end and renderer names
		Unset = HTML,
		Document = HTML,
		EntryDocument = HTML,
		FolderDocument = HTML,
		HTMLDoc = HTML,
		ScriptDocument = Form,
		ASPNET = Form,
		OtherDoc = File,
		Variable = BinaryVariable,
		VariableDocument = BinaryVariable,
		ManagedDoc = Pasta,
		RSSFeed = Pasta,
		StyleSheet = Pasta,
		Style = Pasta,
		CSS = Pasta,
		JS = Pasta,
		IncludeVariable = TextVariable,
		Text = TextVariable,

		// Names of the studio
		Other = FileDownload,
		ToolFile = FileDownload,
		StaticAsset = File,
		dtItemWithExtension = FileDownload,
		HtmlDocument = HTML,
		Regular = HTML,
		htmlpage = HTML,
		TextFile = HTML,
		StaticFile = HTML,
		dtHTMLPage = HTML,
		IWForm = Form,
		Css = Form,
		CSharpFile = Form,
		DynamicFile = Form,
		Binary = File,
		Asset = FileDownload,
		JavaScript = File,
		dtFile = File,
		TemplateFile = Template,
		DelphiForm = Template,
		dtTemplate = Template,
		Behaviour = BinaryVariable,
		BinarySourceFile = BinaryVariable,
		htmlinclude = BinaryVariable,
		DelphiSource = BinaryVariable,
		dtVariable = BinaryVariable,
		ManagedDocument = Pasta,
		SourceFile = Pasta,
		TextTemplatedFile = Pasta,
		WebResource = Pasta,
		Anchor = Pasta,
		dtManagedDocument = Pasta,
		PairVariables = TextVariable,
		Condition = TextVariable,
		dtTextVariable = TextVariable,
	}

	/// <summary>
	/// How the content of a document item is read or written.
	/// </summary>
	public enum ContentRenderType
	{
		None,
		Raw,
		RawContent = Raw,
		Edit,
		crtEditor = Edit,
		Preview,
		Deploy,
		Relink,
	}

	/// <summary>
	/// Actions checked by BackEnd.CanDoAction.
	/// </summary>
	public enum SecuredAction
	{
		ViewProjectInfo,
		ViewDocInfo,
		ViewDocs,
		ViewProject,
		ListDocs,
		AddDocs,
		AddFolders,
		UpdateDocs,
		AddDocLanguages,
		Deploy,
		RemoveDocs,
		RemoveDocLanguages,
		MoveDocs,
		RemoveFolders,
		ChangeProjects,
		ChangeProjectUsers,
		SetDeploy,
		AddUsers,
		RemoveUsers,
		AddProjects,
		ChangeDBSettings,
	}

	public enum LicenseEditions
	{
		Invalid,
		Desktop,
		Team,
	}

	/// <summary>
	/// Which documents a publishing run takes.
	/// </summary>
	public enum PublishingScope
	{
		OnlyModified,
		All = OnlyModified,
		AllDocuments,
		Documents = AllDocuments,
		AllFiles,
		Files = AllFiles,
		ExplicitList,
		Selected = ExplicitList,
		TestFiles,
	}

	public enum DeployStages
	{
		Waiting,
		Connecting,
		Deploying,
		Disconnecting,
		Finishing,
		Finished,
	}

	/// <summary>
	/// Result of a publishing run; NotFinished while it runs.
	/// </summary>
	public enum DeployResult
	{
		NotFinished,
		InProgess = NotFinished,
		OK,
		Finished = OK,
		OkWithWarnings,
		Errors,
		Failed = Errors,
		Cancelled,
	}

	public enum TestDeployStages
	{
		Waiting,
		Connecting,
		Testing,
		Finished,
	}

	/// <summary>
	/// Codes of BackEnd.DoAsyncAction.
	/// </summary>
	public enum ASyncActionType
	{
		Relink = 0,
		RepairDB = 1,
		AggressiveRepairDB = 2,
		MarkAllForDeployment = 3,
		MoveFolder = 4,
		SaveDocItem = 5,
	}

	public enum AsyncAction
	{
		aaRelink = 0,
		aaRepairDB = 1,
		aaAggressiveRepairDB = 2,
		aaMarkAllForDeployment = 3,
		aaMoveFolder = 4,
		aaSaveDocItem = 5,
	}

	public enum AsyncActionCode
	{
		Relink = 0,
		RepairDB = 1,
		AggressiveRepairDB = 2,
		MarkAllForDeployment = 3,
		MoveFolder = 4,
		SaveDocItem = 5,
	}

	/// <summary>
	/// Markup the renderer writes: HTML, or XAML for the "xl" language.
	/// </summary>
	public enum MarkupSchema
	{
		HTML,
		XAML,
	}

	public delegate string ReplaceDelegate(string ASource, object AO);
}
