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

		internal TPlatformComponent GetValidComponent(string AControl)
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
		internal static int ComponentNameCounter;
	}

	// Full names of the types each converter describes, read with Type.GetType.
	public sealed partial class Browser32BehaviourConverterUnit
	{
		internal static string TargetTypeName = typeof(Browser32Behaviour).FullName;
	}

	public sealed partial class JpegOptionsConverterUnit
	{
		internal static string TargetTypeName = typeof(JpegOptions).FullName;
		internal static string PerformanceTypeName = typeof(TJPEGPerformance).FullName;
	}

	public sealed partial class TemplateFilesConverterUnit
	{
		internal static string TargetTypeName = typeof(TemplateFiles).FullName;
	}

	public sealed partial class TemplateFiles32ConverterUnit
	{
		internal static string TargetTypeName = typeof(TemplateFiles32).FullName;
	}

	public sealed partial class TemplateFilesWapConverterUnit
	{
		internal static string TargetTypeName = typeof(TemplateFilesWAP).FullName;
	}

	public sealed partial class GridCellConverterUnit
	{
		internal static string TargetTypeName = typeof(GridCell).FullName;
	}
}

namespace Torrerix.Intraweb
{
	public partial class TPlatformComponent
	{
		/// <summary>The VCL component state flags; csDesigning while the component is in design mode.</summary>
		protected internal TComponentState ComponentState
		{
			get { return IsDesignMode ? TComponentState.csDesigning : (TComponentState)0; }
		}
	}

	public partial class Grid32
	{
		/// <summary>Resizes the grid to AValue rows; cells of the rows dropped are freed.</summary>
		protected internal void SetRowCount([In] int AValue)
		{
			GridCommon.SetRowCount(this, ref FCells, ref FRowCount, FColumnCount, FCellCollection, AValue);
		}
	}

	public partial class GridWAP
	{
		/// <summary>Resizes every row to AValue columns; cells beyond it are freed.</summary>
		protected internal void SetColumnCount([In] int AValue)
		{
			if (AValue != FColumnCount && AValue > 0)
			{
				if (!IsDesignMode)
				{
					for (int i = 0; i < (FCells != null ? FCells.Length : 0); i++)
					{
						GridCellWAP[] LRow = FCells[i] ?? new GridCellWAP[0];
						for (int j = AValue; j < LRow.Length; j++)
						{
							if (LRow[j] != null)
							{
								FCellCollection.Delete(LRow[j].Index);
							}
						}
						System.Array.Resize(ref LRow, AValue);
						FCells[i] = LRow;
					}
				}
				FColumnCount = AValue;
			}
		}

		/// <summary>Resizes the grid to AValue rows; cells of the rows dropped are freed.</summary>
		protected internal void SetRowCount([In] int AValue)
		{
			GridCommon.SetRowCount(this, ref FCells, ref FRowCount, FColumnCount, FCellCollection, AValue);
		}
	}

	public partial class GridCell32
	{
		/// <summary>
		/// The cell as a TD (TH for a header cell) holding AText, or the cell's Text when AText is
		/// empty; an invisible cell is an empty TD.
		/// </summary>
		public virtual HTMLTag RenderSelf(CustomGrid32 AGrid, int ARow, int AColumn, Component32Context AContext, string AText)
		{
			return GridCommon.RenderCell(Header, Visible, AText, Text);
		}
	}

	public partial class CustomImage
	{
		/// <summary>The IMG tag showing AURL, with the alternate text and, when UseSize, the control's size.</summary>
		protected internal HTMLTag ImageHTML(BaseHTMLComponentContext AContext, string AURL)
		{
			return ImageTag(AURL, AltText, UseSize, Width, Height);
		}

		/// <summary>The IMG tag showing AURL with AAltText and, when AUseSize, the given size; CustomImage32 shows its image with it too.</summary>
		internal static HTMLTag ImageTag(string AURL, string AAltText, bool AUseSize, int AWidth, int AHeight)
		{
			HTMLTag Result = new HTMLTag("IMG", null, 0);
			Result.AddStringParam("SRC", AURL);
			Result.AddStringParam("ALT", AAltText);
			Result.AddIntegerParam("BORDER", 0);
			if (AUseSize)
			{
				Result.AddIntegerParam("WIDTH", AWidth);
				Result.AddIntegerParam("HEIGHT", AHeight);
			}
			return Result;
		}
	}

	public partial class CustomImage32
	{
		/// <summary>The IMG tag showing AURL, with the alternate text and, when UseSize, the control's size.</summary>
		protected internal HTMLTag ImageHTML(string AURL)
		{
			return CustomImage.ImageTag(AURL, AltText, UseSize, Width, Height);
		}
	}

	public partial class CustomImageWAP
	{
		/// <summary>
		/// The img tag showing AURL (the local source alone when AURL is empty), with the alternate
		/// text, spacing, alignment and, when UseSize, the control's size.
		/// </summary>
		protected internal WAPTag ImageWAP(string AURL, BaseWAPComponentContext AContext)
		{
			WAPTag Result = new WAPTag("img", CloseTag.ctSelfClose, null, ScopeMode.smDefault);
			Result.AddStringParam("alt", FAltText ?? "");
			Result.AddStringParam("src", AURL);
			if (!string.IsNullOrEmpty(FLocalsrc))
				Result.AddStringParam("localsrc", FLocalsrc);
			if (!string.IsNullOrEmpty(FVSpace))
				Result.AddStringParam("vspace", FVSpace);
			if (!string.IsNullOrEmpty(FHSpace))
				Result.AddStringParam("hspace", FHSpace);
			switch (FAlign)
			{
				case TWAPImgAlign.twiaBottom: Result.AddStringParam("align", "bottom"); break;
				case TWAPImgAlign.twiaMiddle: Result.AddStringParam("align", "middle"); break;
				default: Result.AddStringParam("align", "top"); break;
			}
			if (FUseSize)
			{
				Result.AddIntegerParam("width", Width);
				Result.AddIntegerParam("height", Height);
			}
			return Result;
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class SWStrings
	{
		/// <summary>Separator of the text and the value of a list item ("text=value") when ItemsHaveValues.</summary>
		public const string kValueItemSeparator = "=";
	}
}

namespace Torrerix.Intraweb
{
	public partial class TPlatformComponent
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	public partial class ObjectParams
	{
		/// <summary>The last parameter of the collection.</summary>
		public ObjectParam Last
		{
			get { return GetItem(Count - 1); }
		}
	}

	public partial class TDotNetStringList
	{
		/// <summary>Enumerator over the strings of a TDotNetStringList (IEnumerable.GetEnumerator).</summary>
		private sealed class az : System.Collections.IEnumerator
		{
			private readonly TDotNetStringList FList;
			private int FIndex = -1;

			public az(TDotNetStringList AList)
			{
				FList = AList;
			}

			public object Current
			{
				get { return FList.get_Strings(FIndex); }
			}

			public bool MoveNext()
			{
				FIndex++;
				return FIndex < FList.Count;
			}

			public void Reset()
			{
				FIndex = -1;
			}
		}
	}

	public partial class NETBaseControl
	{
		/// <summary>
		/// Places AControl on the AAlign edge of what is left of AParent's client area and takes
		/// its room off that area; alClient fills the rest, alNone leaves the control where it is.
		/// </summary>
		internal void bss(NETBaseControl AParent, TAlign AAlign, NETBaseControl AControl)
		{
			System.Drawing.Rectangle r = AParent.clientRect;
			switch (AAlign)
			{
				case TAlign.alTop:
					AControl.SetBounds(r.Left, r.Top, r.Width, AControl.Height);
					AParent.clientRect = new System.Drawing.Rectangle(r.Left, r.Top + AControl.Height, r.Width, System.Math.Max(0, r.Height - AControl.Height));
					break;
				case TAlign.alBottom:
					AControl.SetBounds(r.Left, r.Bottom - AControl.Height, r.Width, AControl.Height);
					AParent.clientRect = new System.Drawing.Rectangle(r.Left, r.Top, r.Width, System.Math.Max(0, r.Height - AControl.Height));
					break;
				case TAlign.alLeft:
					AControl.SetBounds(r.Left, r.Top, AControl.Width, r.Height);
					AParent.clientRect = new System.Drawing.Rectangle(r.Left + AControl.Width, r.Top, System.Math.Max(0, r.Width - AControl.Width), r.Height);
					break;
				case TAlign.alRight:
					AControl.SetBounds(r.Right - AControl.Width, r.Top, AControl.Width, r.Height);
					AParent.clientRect = new System.Drawing.Rectangle(r.Left, r.Top, System.Math.Max(0, r.Width - AControl.Width), r.Height);
					break;
				case TAlign.alClient:
					AControl.SetBounds(r.Left, r.Top, r.Width, r.Height);
					break;
			}
		}
	}

	public partial class CustomControl
	{
		/// <summary>Name of the form the control submits, empty when there is no active form.</summary>
		internal string bxc(TPlatformComponent AForm)
		{
			return AForm != null ? AForm.Name : "";
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class InCharsets
	{
		/// <summary>Unit initialization: the internal charset names start as the charset names.</summary>
		private static void fib()
		{
			System.Array.Copy(IdCharsetNames, InternalCharsetNames, System.Math.Min(IdCharsetNames.Length, InternalCharsetNames.Length));
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>The region container control (CustomRegion with its published properties).</summary>
	[TUnitName("Torrerix.Intraweb.Region")]
	public class Region : CustomRegion
	{
		public Region() : base()
		{
		}

		public Region(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}

	public partial class NETBaseControl
	{
		public EventHandler get_OnResize()
		{
			return resizeHandler;
		}

		public void set_OnResize(EventHandler Value)
		{
			resizeHandler = Value;
		}
	}

	public abstract partial class TInThread
	{
		/// <summary>
		/// A thread named AName that runs Run once, or in a loop when ALoop; counted in
		/// GThreadCount until it is disposed, and started at once unless ACreateSuspended.
		/// </summary>
		public TInThread(bool ACreateSuspended, bool ALoop, string AName) : base(true)
		{
			FLoop = ALoop;
			FName = AName;
			FStopMode = TInThreadStopMode.smTerminate;
			FLock = new TIdCriticalSection();
			Units.InThread.GThreadCount.Increment();
			if (!ACreateSuspended)
			{
				Start();
			}
		}

		/// <summary>Frees the thread's yarn and, when it owns it, its data; the cleanup is then done.</summary>
		protected internal virtual void Cleanup()
		{
			FOptions &= ~TInThreadOptions.itoReqCleanup;
			FYarn = null;
			if ((FOptions & TInThreadOptions.itoDataOwner) != 0)
			{
				TObjectHelper.Free(FData);
				FData = null;
			}
		}

		/// <summary>Starts (resumes) the thread.</summary>
		public void Start()
		{
			Resume();
		}
	}

	public partial class TTempFileStream
	{
		public TTempFileStream([In] string FileName, ushort Mode) : base(FileName, Mode)
		{
			TempFilePath = FileName;
		}

		public TTempFileStream([In] string FileName, ushort Mode, uint Rights) : base(FileName, Mode, Rights)
		{
			TempFilePath = FileName;
		}

		public TTempFileStream(System.IO.Stream AHandle) : base(AHandle)
		{
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class BaseHTMLInterfaces
	{
		/// <summary>The object's IIWBaseHTMLControl, or null.</summary>
		public static IIWBaseHTMLControl BaseHTMLControlInterface(object AObject)
		{
			IIWBaseHTMLControl result = null;
			if (AObject != null)
			{
				object obj2;
				BaseInterfaces.GetIWInterface(AObject, typeof(IIWBaseHTMLControl).TypeHandle, out obj2);
				result = obj2 as IIWBaseHTMLControl;
			}
			return result;
		}
	}

	public sealed partial class HTML40Interfaces
	{
		/// <summary>Sets DoRefreshControl of the object's IIWHTML40Component, when it has one.</summary>
		public static void SetDoRefreshControl(object AObject, bool AValue)
		{
			IIWHTML40Component LComponent = HTML40ComponentInterface(AObject);
			if (LComponent != null)
			{
				LComponent.DoRefreshControl = AValue;
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>Log of the server's requests (IWServer.Log / LogBytes), written to the trace listeners.</summary>
	internal static class LogWriter
	{
		internal enum LogChannel
		{
			Server2
		}

		internal static void Log(LogChannel AChannel, string AMsg)
		{
			System.Diagnostics.Trace.WriteLine(AMsg, AChannel.ToString());
		}

		internal static void LogBytes(LogChannel AChannel, int ABytes)
		{
			System.Diagnostics.Trace.WriteLine(ABytes.ToString(), AChannel.ToString());
		}
	}

	/// <summary>
	/// User-agent signatures of the WAP browsers DetermineWapBrowser looks for. The texts are not in
	/// the tree, so the entries are empty and match nothing.
	/// </summary>
	internal static class BrowserSignatures
	{
		internal static readonly string[] WapSignatures = new string[] { "", "", "", "", "", "", "", "", "", "", "" };
	}

	/// <summary>The connection speeds (bits per second) of the speed list, in its order; 0 is no limit.</summary>
	internal static class SpeedLimits
	{
		internal static readonly int[] DefConnSpeeds = new int[] { 0, 28800, 33600, 64000, 128000, 384000, 10000000 };
	}

	public partial class Main
	{
		protected internal void NOnCreateSession()
		{
			SetActiveSessions();
		}

		protected internal void NOnDestroySession()
		{
			SetActiveSessions();
		}
	}

	public partial class IWApplication
	{
		/// <summary>Runs the active form on the submitted request.</summary>
		public void ExecuteActiveForm(TStrings AParams)
		{
			BaseForm LForm = ActiveForm as BaseForm;
			if (LForm != null)
			{
				LForm.ExecuteForm();
			}
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class Application
	{
		/// <summary>Number of sessions started under the session limit, guarded by SessionLimitLock.</summary>
		internal static int SessionLimitCount;
		internal static TCriticalSection SessionLimitLock = new TCriticalSection();
	}

	public sealed partial class Server
	{
		/// <summary>Day and month names of an HTTP date.</summary>
		internal static readonly string[] CDaysOfWeek = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
		internal static readonly string[] CMonthsOfYear = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
	}

	public sealed partial class Utils
	{
		/// <summary>The MIME type of a file name or extension (the text after its last dot, up to a '/').</summary>
		public static AnsiString GetContentType(AnsiString AFileName)
		{
			string LName = Elrevia.Delphi.Units.System.BytesToStr(AFileName.Data) ?? "";
			int LDot = LName.LastIndexOf('.');
			string LExt = LDot >= 0 ? LName.Substring(LDot) : LName;
			int LSlash = LExt.IndexOf('/');
			if (LSlash >= 0)
			{
				LExt = LExt.Substring(0, LSlash);
			}
			AnsiString Result = default(AnsiString);
			Result.Data = Elrevia.Delphi.Units.System.StrToBytes(System.Web.MimeMapping.GetMimeMapping("file" + LExt));
			return Result;
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>Marks a control that has no visible part in a submitted form.</summary>
	public interface IIWSubmitInvisible
	{
	}

	public partial class StandAloneServer
	{
		/// <summary>
		/// Makes the server controller of the application (its InitControl registers it) and the
		/// HTTP server module.
		/// </summary>
		protected internal void Initialize()
		{
			if (Global.GServerController == null && Global.GServerControllerClass_NET != null)
			{
				Activator.CreateInstance(Global.GServerControllerClass_NET);
			}
			if (Global.GHTTPServerInitProc != null)
			{
				Global.GHTTPServerInitProc();
			}
		}
	}

	/// <summary>Base of the rectangle control: the derived control adds the published properties.</summary>
	public class CustomRectangle : CustomControl
	{
		protected internal TAlignment FAlignment;
		protected internal GridVAlign FVAlign;
		public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }
		public GridVAlign VAlign { get { return FVAlign; } set { FVAlign = value; } }
		protected internal BorderOptions FBorderOptions = new BorderOptions();
		public BorderOptions BorderOptions { get { return FBorderOptions; } set { FBorderOptions.Assign(value); } }

		public CustomRectangle() : base()
		{
		}

		public CustomRectangle(TPlatformComponent AOwner) : base(AOwner)
		{
		}
	}
}

namespace Torrerix.Intraweb.Units
{
	public sealed partial class GIF
	{
		/// <summary>
		/// Index of AColor in the palette being filled: an entry already there, else a new entry
		/// while there is room, else the nearest entry.
		/// </summary>
		internal static byte GetPaletteIndex(ref PaletteState APalette, System.Drawing.Color AColor)
		{
			System.Drawing.Color[] LEntries = APalette.LPalette.Entries;
			int LBest = 0;
			int LBestDistance = int.MaxValue;
			for (int i = 0; i < APalette.LEntriesInPalette; i++)
			{
				System.Drawing.Color LEntry = LEntries[i];
				if (LEntry.A != 0 && LEntry.R == AColor.R && LEntry.G == AColor.G && LEntry.B == AColor.B)
				{
					return (byte)i;
				}
				int LDistance = (LEntry.R - AColor.R) * (LEntry.R - AColor.R) + (LEntry.G - AColor.G) * (LEntry.G - AColor.G) + (LEntry.B - AColor.B) * (LEntry.B - AColor.B);
				if (LEntry.A != 0 && LDistance < LBestDistance)
				{
					LBest = i;
					LBestDistance = LDistance;
				}
			}
			if (APalette.LEntriesInPalette < LEntries.Length)
			{
				LEntries[APalette.LEntriesInPalette] = System.Drawing.Color.FromArgb(255, AColor);
				APalette.LEntriesInPalette++;
				return (byte)(APalette.LEntriesInPalette - 1);
			}
			return (byte)LBest;
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>The layout manager of a form whose controls stand where they are placed (grid layout).</summary>
	[TUnitName("Torrerix.Intraweb.LayoutMgrForm")]
	public class LayoutMgrForm : ContainerLayout
	{
		public LayoutMgrForm() : base()
		{
		}

		public LayoutMgrForm(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		protected internal override void InitControl()
		{
			base.InitControl();
			SetLayoutType(Torrerix.Intraweb.LayoutType.ltGrid);
		}
	}

	public partial class ContainerBorderOptions
	{
		/// <summary>
		/// A DIV framing AContent with the border (style, pixel width, colour), the background
		/// colour and scroll bars of these options.
		/// </summary>
		public HTMLTag CreateFrame([In] HTMLTag AContent, PageContext40 APageContext, IIWBaseHTMLControl AControl)
		{
			HTMLTag Result = new HTMLTag("DIV", null, 0);
			string LStyle = "";
			if (Style != ContainerBorderStyle.cbsNone)
			{
				LStyle = "border-style:" + Style.ToString().Substring(3).ToLower() + ";border-width:" + PixelWidth.ToString() + "px;";
				if (ColorUnit.toTColor(Color) != (TColor)536870911)
				{
					LStyle = LStyle + "border-color:" + ColorUnit.ColorToRGBString(Color) + ";";
				}
			}
			if (ColorUnit.toTColor(BGColor) != (TColor)536870911)
			{
				LStyle = LStyle + "background-color:" + ColorUnit.ColorToRGBString(BGColor) + ";";
			}
			LStyle = LStyle + "overflow:" + (HorizScrollBar || VertScrollBar ? "auto" : "hidden") + ";";
			Result.AddStringParam("style", LStyle);
			if (AContent != null)
			{
				Result.Contents.AddTagAsObject(AContent, false);
			}
			return Result;
		}
	}

	public partial class TemplateProcessorHTML
	{
		/// <summary>Registers a control the template shows as an active component of its container.</summary>
		private static void RegisterTemplateControl(ref PageRenderState AState, string AName)
		{
			BaseComponentContext LContext = AState.AContainerContext.get_ComponentContext(AName);
			if (LContext != null)
			{
				AState.AContainerContext.AddComponent(LContext, null);
			}
		}
	}

	public partial class TemplateProcessorHTML32
	{
		/// <summary>
		/// Copies the template to AStream with each control tag ({%Name%}, or &lt;#Name&gt; for
		/// ttElrevia tags) replaced by the control's HTML; a name that is no control of the
		/// container goes to OnUnknownTag.
		/// </summary>
		public void ProcessStream(RenderStream AStream, TStream ATemplateStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			TCopyParser parser = new TCopyParser(ATemplateStream, AStream);
			try
			{
				while (parser.Token != '\x00')
				{
					if (parser.Token == '{' && TagType == TemplateLayoutHTMLTagType.ttIntraWeb)
					{
						if (parser.SkipTo(2) == "{%")
						{
							Utils.StreamWrite(AStream, RenderTemplateToken(parser, AContainerContext, '%', '}'));
						}
						else
						{
							Utils.StreamWrite(AStream, "{");
							parser.CopyTokenToOutput();
							parser.SkipToken(true);
						}
						continue;
					}
					if (parser.Token == '<' && TagType == TemplateLayoutHTMLTagType.ttElrevia)
					{
						if (parser.SkipToken(false) == '#')
						{
							Utils.StreamWrite(AStream, RenderTemplateToken(parser, AContainerContext, '#', '>'));
						}
						else
						{
							Utils.StreamWrite(AStream, "<");
						}
						continue;
					}
					parser.CopyTokenToOutput();
					parser.SkipToken(true);
				}
			}
			finally
			{
				parser.Free();
			}
		}

		private string RenderTemplateToken(TCopyParser AParser, ContainerContext AContainerContext, char AOpenChar, char ACloseChar)
		{
			string result = "";
			AParser.SkipToken(false);
			string name = AParser.TokenString();
			AParser.SkipToken(false);
			while (AParser.Token == '.')
			{
				AParser.SkipToken(false);
				name = name + "." + AParser.TokenString();
				AParser.SkipToken(false);
			}
			if (AContainerContext.IsValidComponent(name))
			{
				IIWBaseHTMLComponent component = BaseHTMLInterfaces.BaseHTMLComponentInterface(AContainerContext.get_Components(name));
				BaseHTMLComponentContext context = AContainerContext.get_ComponentContext(name) as BaseHTMLComponentContext;
				if (component != null && context != null && context.HTMLTag != null)
				{
					RenderStream output = new RenderStream();
					try
					{
						component.MakeHTMLTag(context.HTMLTag, output);
						result = output.Extract();
					}
					finally
					{
						output.Free();
					}
				}
			}
			else
			{
				result = DoUnknownTag(name);
			}
			if (AOpenChar == '%')
			{
				AParser.CheckToken(AOpenChar);
				AParser.SkipToken(false);
			}
			AParser.CheckToken(ACloseChar);
			AParser.SkipToken(true);
			return result;
		}
	}

	internal partial class WebRequestReader
	{
		/// <summary>
		/// Position (1-based, 0 when absent) of APattern in the request content from AStart on; the
		/// content from AStart up to the pattern, less its last ATrailing characters (the line
		/// break before a boundary), goes to the fill handler.
		/// </summary>
		public int BufferPosEx(string APattern, int AStart, int ATrailing)
		{
			string LContent = content ?? "";
			int LFrom = System.Math.Max(AStart - 1, 0);
			int LIndex = LFrom <= LContent.Length ? LContent.IndexOf(APattern, LFrom, StringComparison.Ordinal) : -1;
			int LEnd = LIndex >= 0 ? LIndex - ATrailing : LContent.Length;
			int LCount = LEnd - LFrom;
			if (LCount > 0 && flushProc != null)
			{
				byte[] LBuffer = NETFileParser.EncodeASCII8(LContent.Substring(LFrom, LCount));
				flushProc(ref LBuffer, LCount);
			}
			position = LIndex >= 0 ? LIndex : LContent.Length;
			return LIndex + 1;
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>Base of the 128-bit hashes: the hash as hexadecimal text.</summary>
	[TUnitName("Torrerix.Intraweb.InHash")]
	public class TInHash128
	{
		[CLSCompliant(false), ComVisible(false)]
		public class Hash128Class : ClassReference
		{
			public Hash128Class()
			{
				FInstanceTypeHandle = typeof(TInHash128).TypeHandle;
			}
		}

		[TMethodAttribute(4u)]
		public static string AsHex(Hash128Class Self, byte[] AValue)
		{
			System.Text.StringBuilder LResult = new System.Text.StringBuilder();
			for (int i = 0; i < (AValue != null ? AValue.Length : 0); i++)
			{
				LResult.Append(AValue[i].ToString("X2"));
			}
			return LResult.ToString();
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	/// <summary>The MD5 message digest of a string (its ANSI bytes).</summary>
	[TUnitName("Torrerix.Intraweb.InHash")]
	public class TInHashMessageDigest5 : TInHash128
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ags : TInHash128.Hash128Class
		{
			public static TInHashMessageDigest5.ags Instance = new TInHashMessageDigest5.ags();

			public ags()
			{
				FInstanceTypeHandle = typeof(TInHashMessageDigest5).TypeHandle;
			}
		}

		public byte[] HashValue(string AValue)
		{
			using (System.Security.Cryptography.MD5 LMD5 = System.Security.Cryptography.MD5.Create())
			{
				return LMD5.ComputeHash(InGlobal.ToBytes(AValue ?? "", TIdEncoding.enANSI));
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>
	/// The WAP output kinds the image control tells apart: KEto is the raw-XML WML output, which shows
	/// the markup itself, so no image file is written for it.
	/// </summary>
	public static class TWAPTagOutput
	{
		public const WAPOutputTagType KEto = WAPOutputTagType.wotWMLRawXML;
	}
}
