/*
 * A calendar grid cell that adds an owned image, a date and an owned list of date information to
 * the base grid cell, and renders itself as an HTML tag. For a visible cell, RenderSelf points
 * Grid at the rendering grid and lets a Calendar grid adjust the cell through DoRenderCell. It
 * then builds a header or data tag from alignment, wrap, size, colour and font, and clears Grid in
 * a finally block. RenderCellContent renders the image, when its source has a location, followed
 * by the text. Dispose frees the owned objects once, and a nested factory builds cells for a
 * collection.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using Torrerix.Intraweb;
using System.Security.Cryptography;
using System.Drawing;

[TUnitName("Torrerix.Intraweb.CompCalendar")]
public class CalendarCell : GridCell {
	/// <summary>
	/// Owned; both constructors create it and Dispose frees it.
	/// </summary>
	internal ImageFile ImageValue;
	internal TDateTime CellDateValue;
	/// <summary>
	/// Owned list; the setter copies into it, so the reference itself stays the same after
	/// construction.
	/// </summary>
	internal TStringList DateInformationList;
	[BrowsableAttribute(false)]
	public ImageFile ImageFile{
		get {
			return ImageValue;
		}
	}
	[BrowsableAttribute(false)]
	public TDateTime CellDate{
		get {
			return CellDateValue;
		}
		[param: In]
		set {
			SetCellDate(value);
		}
	}
	[BrowsableAttribute(false)]
	public TStringList DateInformation{
		get {
			return DateInformationList;
		}
		[param: In]
		set {
			SetDateInformation(value);
		}
	}
	internal void SetCellDate([In] TDateTime Value) {
		CellDateValue = Value;
	}
	internal void SetDateInformation([In] TStringList Value) {
		// Assign copies the entries, so the caller keeps Value and later changes to it don't reach
		// the cell.
		DateInformationList.Assign(Value);
	}
	internal String RenderCellContent(Component40Context AContext) {
		String result;
		HTMLTag tmp;
		FileReference IconLocation;
		// Unnamed wrapper tag that only collects content; its rendered text is taken before the
		// finally block frees it.
		tmp = new HTMLTag(null);
		try {
			IconLocation = ImageValue.FileSource;
			// The image is added only when its file source resolves to a non-empty location, with
			// size attributes turned off.
			if (!String.IsNullOrEmpty(IconLocation.Location(String.Intern("")))){
				ImageValue.UseSize = false;
				tmp.Contents.AddTagAsObject(ImageValue.RenderHTML(AContext), false);
				// A line break separates image and text only when both exist; an image with empty
				// text yields just the image.
				if (!String.IsNullOrEmpty(Text)){
					tmp.Contents.AddTag(String.Intern("br"), false);
				}
			}
			if (!String.IsNullOrEmpty(Text)){
				tmp.Contents.AddText(Text, false);
			}
			result = tmp.Render();
		}
		finally {
			tmp.Free();
		}
		return result;
	}
	public CalendarCell(TCollection ACollection) : base(ACollection) {
		ImageValue = new ImageFile();
		// The second constructor does not set CellDateValue, so only this one explicitly zeroes
		// the date.
		CellDateValue = 0;
		DateInformationList = new TStringList();
	}
	public CalendarCell(TAlignment AAlignment, Color ABGColor, CustomControl AControl, bool ADoSubmitValidation, WebFont AWebFont, bool AHeader, string AHeight, string AHint, object ATag, string AText, GridVAlign AVAlign, bool AVisible, string AWidth, bool AWrap) : base(AAlignment, ABGColor, AControl, ADoSubmitValidation, AWebFont, AHeader, AHeight, AHint, ATag, AText, AVAlign, AVisible, AWidth, AWrap) {
		ImageValue = new ImageFile();
		DateInformationList = new TStringList();
	}
	public override void Dispose() {
		// The Disposed_ guard makes repeated Dispose calls free the image and list only once.
		if (!Disposed_){
			ImageValue.Free();
			DateInformationList.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}
	public override HTMLTag RenderSelf(CustomGrid AGrid, [In] int ARow, [In] int AColumn, Component40Context AContext, [DefaultParameterValue("")] string AText) {
		HTMLTag result;//virtual
		HTMLTag tmp;
		String vAlign;
		AnsiString divOrTD;
		// A hidden cell returns a tag with empty content without calling DoRenderCell or touching
		// Grid. The caller owns that tag, and it is freed here only if adding content throws.
		if (!Visible){
			divOrTD = String.Intern(((char) 84)+""+((char) 68));
			tmp = new HTMLTag(divOrTD, null, 0);
			try {
				tmp.Contents.AddText(String.Intern(""), false);
				result = tmp;
				return result;
			}
			catch (Exception){
				object emptyTag = tmp;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref emptyTag);
				throw;
			}
		}
		// Grid points at AGrid only while rendering; the finally block resets it to null even when
		// rendering throws.
		this.Grid = AGrid;
		if (AGrid is Calendar){
			((Calendar)AGrid).DoRenderCell(this, ARow, AColumn);
		}
		try {
			vAlign = "";
			// A value outside the four cases leaves vAlign empty.
			switch (FVAlign) {
				case GridVAlign.vaTop:
					vAlign = String.Intern("");
					break;
				case GridVAlign.vaMiddle:
					vAlign = String.Intern("");
					break;
				case GridVAlign.vaBottom:
					vAlign = String.Intern("");
					break;
				case GridVAlign.vaBaseline:
					vAlign = String.Intern("");
					break;
			}
			// An empty AText falls back to the cell's own Text.
			if (String.IsNullOrEmpty(AText)){
				AText = Text;
			}
			// The tag name is chosen by Header.
			divOrTD = Header?String.Intern(((char) 84)+""+((char) 72))
								:String.Intern(((char) 84)+""+((char) 68));
			tmp = new HTMLTag(divOrTD, null, 0);
			try {
				tmp.Add(vAlign);
				// Alignment's ordinal indexes the IWGridAlignments table.
				tmp.AddStringParam(String.Intern(""), Units.GridCommon.IWGridAlignments[(int)Alignment]);
				tmp.Add((!Wrap)?(String.Intern("")):(""));
				tmp.Add((!String.IsNullOrEmpty(Width) && (Width != String.Intern("")))?(String.Intern("")+Width):(""));
				tmp.Add((!String.IsNullOrEmpty(Height) && (Height != String.Intern("")))?(String.Intern("")+Height):(""));
				tmp.Add(Units.ColorUnit.HTMLColor(BGColor, String.Intern("")));
				tmp.Add((!String.IsNullOrEmpty(Font.CSSStyle))?(String.Intern("")+Font.CSSStyle):(""));
				// With a CSS style the text is added as is. Otherwise a font tag wraps it, and
				// when FontToStringTag yields nothing (AddTagAsObject returns null) the plain text
				// is added instead.
				if (!String.IsNullOrEmpty(Font.CSSStyle)){
					tmp.Contents.AddText(AText, false);
				}else if (tmp.Contents.AddTagAsObject(Font.FontToStringTag(AText), false) == null){
					tmp.Contents.AddText(AText, false);
				}
			}
			catch (Exception){
				// On failure the half-built tag is freed before rethrowing; on success the caller
				// owns it.
				object cellTag = tmp;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref cellTag);
				throw;
			}
		}
		finally {
			this.Grid = null;
		}
		result = tmp;
		return result;
	}

	[ComVisible(false), CLSCompliant(false)]
	public class CalendarCellClassFactory : GridCell.GridCellClassFactory {
		/// <summary>
		/// The new modifier hides the base factory's Instance; FClassParent still links to it.
		/// </summary>
		public static new CalendarCellClassFactory Instance = new CalendarCellClassFactory();
		public CalendarCellClassFactory() {
			FInstanceTypeHandle = typeof(CalendarCell).TypeHandle;
			FClassParent = GridCell.GridCellClassFactory.Instance;
		}
		public override object CreateInstance(TCollection ACollection) {
			return new CalendarCell(ACollection);
		}
		public override object CreateItem(TAlignment AAlignment, Color ABGColor, CustomControl AControl, bool ADoSubmitValidation, WebFont AWebFont, bool AHeader, string AHeight, string AHint, object ATag, string AText, GridVAlign AVAlign, bool AVisible, string AWidth, bool AWrap) {
			return new CalendarCell(AAlignment, ABGColor, AControl, ADoSubmitValidation, AWebFont, AHeader, AHeight, AHint, ATag, AText, AVAlign, AVisible, AWidth, AWrap);
		}
	}
}

}
