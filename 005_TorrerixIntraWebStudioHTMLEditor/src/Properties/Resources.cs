using System.Drawing;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla.Properties
{
	/// <summary>
	/// The project's image resources are not shipped: each is a blank 16x16 placeholder.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Notepage1 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Photo { get { return new Bitmap(16, 16); } }
		internal static Bitmap Paste { get { return new Bitmap(16, 16); } }
	}
}
