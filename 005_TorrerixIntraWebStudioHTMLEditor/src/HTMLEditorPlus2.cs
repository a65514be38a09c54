namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>Type of the form's editor field; nothing uses it.</summary>
	internal class HTMLEditorPlus2
	{
	}
}
