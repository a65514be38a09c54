using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Table of the hidden texts the unit constructors pass to StringDecryptor; like the other
	/// call sites they hand it an empty text.
	/// </summary>
	internal static class _
	{
		internal static readonly string yEA = "";
		internal static readonly string yPa = "";
	}

	public partial class EIWException
	{
		/// <summary>Class reference of EIWException as IfTrue/Toss take it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ErrorKind : EIWException.ExceptionCodes
		{
			public static new readonly EIWException.ErrorKind Default2 = new EIWException.ErrorKind();
		}
	}

	public partial class TDotNetStringList
	{
		public string get_ValueFromIndex(int Index)
		{
			return GetValueFromIndex(Index);
		}
	}

	public partial class BaseComponentImplementation
	{
		/// <summary>
		/// True when the owning component itself implements IIWInputControl.
		/// </summary>
		public bool SupportsInput()
		{
			return BaseInterfaces.SupportsInterface(this.Component, typeof(IIWInputControl).TypeHandle);
		}
	}

	public partial class ContainerImplementation
	{
		public void AddComponent(TPlatformComponent AComponent)
		{
			componentList.AddObject(AComponent.Name, AComponent);
		}
	}

	public partial class ContainerContext
	{
		/// <summary>
		/// Registers a rendered component: its context under its name, the component as valid and active.
		/// </summary>
		public void AddComponent(BaseComponentContext AContext, MarkupLanguageTag ATag)
		{
			TPlatformComponent LComponent = AContext.Component;
			string LName = LComponent.Name;
			if (FValidComponents.IndexOf(LName) == -1)
			{
				FValidComponents.AddObject(LName, LComponent);
				FActiveComponents.AddObject(LName, LComponent);
			}
			if (FComponentContexts.IndexOf(LName) == -1)
			{
				FComponentContexts.AddObject(LName, AContext);
			}
		}

		internal TPlatformComponent fcb7610282743836(string AControl)
		{
			return getListObject(FValidComponents, FValidComponents.IndexOf(AControl)) as TPlatformComponent;
		}
	}

	/// <summary>Output tag kind of a WAP page context; ottNone is the WML output.</summary>
	public enum OutputTagType : byte
	{
		ottNone = 0,
		ottXHTMLMP = 1
	}

	public partial class PageContextXHTMLMP
	{
		public PageContextXHTMLMP(IWApplication AWebApplication) : base(AWebApplication)
		{
			this.formTagValue = new WAPTag("form", CloseTag.ctTrue, null, ScopeMode.smDefault);
			this.bodyTagValue = new WAPTag("body", CloseTag.ctTrue, null, ScopeMode.smDefault);
			this.WapStyleTag = new WAPTag("style", CloseTag.ctTrue, null, ScopeMode.smDefault);
			this.outputTagKind = WAPOutputTagType.wotXHTMLMP;
		}
	}

	public partial class PaintHandlerDsn
	{
		protected internal void DrawOutline(TColor AColor)
		{
			DrawOutline(0, 0, Control.Width, Control.Height, AColor);
		}

		protected internal void DrawOutline(int ALeft, int ATop, int AWidth, int AHeight, TColor AColor)
		{
			TCanvas LCanvas = ControlCanvas;
			LCanvas.Pen.Style = TPenStyle.psSolid;
			LCanvas.Pen.Width = 1;
			LCanvas.Pen.Color = AColor;
			LCanvas.Brush.Style = TBrushStyle.bsClear;
			LCanvas.Rectangle(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
		}

		/// <summary>Draws a filled triangle pointing in ADirection in the middle of ARect.</summary>
		protected internal void DrawArrow(TRect ARect, TArrowDirection ADirection)
		{
			TCanvas LCanvas = ControlCanvas;
			int LX = (ARect.Left + ARect.Right) / 2;
			int LY = (ARect.Top + ARect.Bottom) / 2;
			LCanvas.Pen.Color = TColor.clBlack;
			LCanvas.Brush.Style = TBrushStyle.bsSolid;
			LCanvas.Brush.Color = TColor.clBlack;
			switch (ADirection)
			{
				case TArrowDirection.adUp:
					LCanvas.Polygon(Elrevia.Vcl.Units.Types.Point(LX - 3, LY + 1), Elrevia.Vcl.Units.Types.Point(LX + 3, LY + 1), Elrevia.Vcl.Units.Types.Point(LX, LY - 2));
					break;
				case TArrowDirection.adDown:
					LCanvas.Polygon(Elrevia.Vcl.Units.Types.Point(LX - 3, LY - 1), Elrevia.Vcl.Units.Types.Point(LX + 3, LY - 1), Elrevia.Vcl.Units.Types.Point(LX, LY + 2));
					break;
				case TArrowDirection.adLeft:
					LCanvas.Polygon(Elrevia.Vcl.Units.Types.Point(LX + 1, LY - 3), Elrevia.Vcl.Units.Types.Point(LX + 1, LY + 3), Elrevia.Vcl.Units.Types.Point(LX - 2, LY));
					break;
				default:
					LCanvas.Polygon(Elrevia.Vcl.Units.Types.Point(LX - 1, LY - 3), Elrevia.Vcl.Units.Types.Point(LX - 1, LY + 3), Elrevia.Vcl.Units.Types.Point(LX + 2, LY));
					break;
			}
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class DsnPaint
	{
		/// <summary>
		/// Draws a button bevel of ABevelWidth (sunken when AIsDown) over a silver face unless
		/// ATransparent, a focus rectangle when AIsFocused; returns the rectangle inside the bevel.
		/// </summary>
		internal static TRect DrawBevel(TCanvas ACanvas, TRect AClient, int ABevelWidth, bool ATransparent, bool AIsDown, bool AIsFocused)
		{
			TRect LRect = AClient;
			if (!ATransparent)
			{
				ACanvas.Brush.Style = TBrushStyle.bsSolid;
				ACanvas.Brush.Color = TColor.clSilver;
				ACanvas.FillRect(LRect);
			}
			if (AIsDown)
				DrawBevel(ACanvas, ref LRect, (TColor)0x808080, TColor.clWhite, ABevelWidth);
			else
				DrawBevel(ACanvas, ref LRect, TColor.clWhite, (TColor)0x808080, ABevelWidth);
			if (AIsFocused)
				ACanvas.DrawFocusRect(LRect);
			return LRect;
		}
	}

	public sealed partial class NetComponent
	{
		/// <summary>Counter appended to the type name to name a component created without a name.</summary>
		internal static int f97ea91df56dcbce;
	}

	// Full names of the types each converter describes, read with Type.GetType.
	public sealed partial class Browser32BehaviourConverterUnit
	{
		internal static string c18399251083a737 = typeof(Browser32Behaviour).FullName;
	}

	public sealed partial class JpegOptionsConverterUnit
	{
		internal static string c18399251083a737 = typeof(JpegOptions).FullName;
		internal static string c2e181febce61586 = typeof(TJPEGPerformance).FullName;
	}

	public sealed partial class TemplateFilesConverterUnit
	{
		internal static string c18399251083a737 = typeof(TemplateFiles).FullName;
	}

	public sealed partial class TemplateFiles32ConverterUnit
	{
		internal static string c18399251083a737 = typeof(TemplateFiles32).FullName;
	}

	public sealed partial class TemplateFilesWapConverterUnit
	{
		internal static string c18399251083a737 = typeof(TemplateFilesWAP).FullName;
	}

	public sealed partial class GridCellConverterUnit
	{
		internal static string c18399251083a737 = typeof(GridCell).FullName;
	}
}
