using System;
using System.ComponentModel;
using System.Drawing;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>
	/// The form's designer resources (button images, window icon) are not shipped: every image it
	/// asks for is a blank 16x16 placeholder, and the icon is the default one.
	/// </summary>
	internal class BlankResources : ComponentResourceManager
	{
		public BlankResources(Type t) : base(t) { }

		public override object GetObject(string name)
		{
			if (name.EndsWith(".Icon"))
				return null;
			return new Bitmap(16, 16);
		}
	}
}
