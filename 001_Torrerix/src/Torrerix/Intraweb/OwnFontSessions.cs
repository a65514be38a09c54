using System;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Font of a web control: colour, name, size and styles, written as CSS or as a font tag.
	/// </summary>
	public class WebFont
	{
		protected internal Color FColor = Color.Empty;
		protected internal string FFontName = "";
		protected internal FontStyles FStyle;

		public WebFont()
		{
		}

		public WebFont(Color AColor, string AFontName, bool ASize, string ANoColorStr, string ABorderStyle, string ABorderWidth, int AZoom, FontStyles AStyle)
		{
			FColor = AColor;
			FFontName = AFontName;
			FStyle = AStyle;
		}

		public Color Color { get { return FColor; } set { FColor = value; } }
		public string FontName { get { return FFontName; } set { FFontName = value; } }
		public FontStyles Style { get { return FStyle; } set { FStyle = value; } }
	}

	/// <summary>
	/// The live sessions of the application (Application.GSessions).
	/// </summary>
	public class Sessions
	{
	}
}
