namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla.TagButtons
{
	/// <summary>Type of the form's GlobalArttributesControl field; nothing uses it.</summary>
	internal class GlobalAttributesButtons
	{
	}

	/// <summary>Type of the form's LanguagesArttributesControl field; nothing uses it.</summary>
	internal class LanguagesButtons
	{
	}
}
