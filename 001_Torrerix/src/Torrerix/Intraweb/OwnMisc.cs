using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
	/// <summary>
	/// Unit class of InExceptionCore: the exception types of that unit force its class
	/// constructor before first use.
	/// </summary>
	public sealed class InExceptionCore
	{
	}

	/// <summary>
	/// Unit class of InTCPServer: the server types force its class constructor before first use.
	/// </summary>
	public sealed class InTCPServer
	{
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>
	/// The licence the framework runs under (Klooch.GLicense). Features are gated on
	/// CanIDoThis; an ability not in Abilities is refused.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.Klooch")]
	public class License
	{
		public string LicenseKeyVal = "";
		public TLicenseType LicenseVal;
		public TLicenseAbilities Abilities;
		public int SerialNoVal;
		public string ThirdPartyHTMLTextVal = "";

		public bool CanIDoThis(TLicenseAbility AAbility)
		{
			return (((int)Abilities) & (1 << (int)AAbility)) != 0;
		}
	}

	/// <summary>
	/// Border of a control: style, width and colour; CreateFrame wraps rendered content in it.
	/// </summary>
	public class BorderOptions : System.MarshalByRefObject
	{
		public void Assign(BorderOptions ASource)
		{
			FNumericWidth = ASource.FNumericWidth;
			FStyle = ASource.FStyle;
			FColor = ASource.FColor;
			FWidth = ASource.FWidth;
		}

		protected internal int FWidth;
		protected internal CustomControl FControl;
		public int Width { get { return FWidth; } set { FWidth = value; } }
		public CustomControl Control { get { return FControl; } set { FControl = value; } }

		protected internal int FNumericWidth;
		protected internal string FStyle = "";
		protected internal System.Drawing.Color FColor = System.Drawing.Color.Empty;

		public int NumericWidth { get { return FNumericWidth; } set { FNumericWidth = value; } }
		public string Style { get { return FStyle; } set { FStyle = value; } }
		public System.Drawing.Color Color { get { return FColor; } set { FColor = value; } }
		public int BorderWidth { get { return FNumericWidth; } set { FNumericWidth = value; } }
	}

	/// <summary>
	/// The cells of a Grid, owned by the grid.
	/// </summary>
	public class GridCells : TOwnedCollection
	{
		public void Invalidate()
		{
			CustomControl LControl = GetOwner() as CustomControl;
			if (LControl != null)
			{
				LControl.Invalidate();
			}
		}

		public GridCells(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass) : base(AOwner, ItemClass)
		{
		}

		public GridCell Add()
		{
			return base.Add() as GridCell;
		}
	}

	/// <summary>
	/// Parses a template stream token by token and copies what it passes over to the output.
	/// Tokens: '\0' at the end, '\u0001' for a name, '\u0003' for a number, else the single
	/// character itself. SkipToken(true) writes the blanks between two tokens to the output.
	/// </summary>
	public class TCopyParser
	{
		public const char toEOF = '\0';
		public const char toSymbol = '\u0001';
		public const char toInteger = '\u0003';

		protected internal byte[] FBuffer;
		protected internal int FTokenStart;
		protected internal int FTokenEnd;
		protected internal char FToken;
		protected internal TStream FOutStream;

		public TCopyParser(TStream AStream, TStream AOutStream)
		{
			FOutStream = AOutStream;
			FBuffer = new byte[(int)(AStream.Size - AStream.Position)];
			int LRead = 0;
			while (LRead < FBuffer.Length)
			{
				int n = AStream.Read(ref FBuffer, LRead, FBuffer.Length - LRead);
				if (n <= 0)
				{
					break;
				}
				LRead += n;
			}
			if (LRead < FBuffer.Length)
			{
				Array.Resize(ref FBuffer, LRead);
			}
			FTokenEnd = 0;
			SkipBlanks(true);
			ReadToken();
		}

		public char Token
		{
			get { return FToken; }
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		protected internal void SkipBlanks(bool ACopyBlanks)
		{
			int LStart = FTokenEnd;
			while (FTokenEnd < FBuffer.Length && FBuffer[FTokenEnd] <= 32)
			{
				FTokenEnd++;
			}
			if (ACopyBlanks && FTokenEnd > LStart)
			{
				FOutStream.Write(FBuffer, LStart, FTokenEnd - LStart);
			}
		}

		protected internal static bool IsNameChar(byte c)
		{
			return (c >= 48 && c <= 57) || (c >= 65 && c <= 90) || (c >= 97 && c <= 122) || c == 95;
		}

		protected internal void ReadToken()
		{
			FTokenStart = FTokenEnd;
			if (FTokenEnd >= FBuffer.Length)
			{
				FToken = toEOF;
				return;
			}
			byte c = FBuffer[FTokenEnd];
			if ((c >= 65 && c <= 90) || (c >= 97 && c <= 122) || c == 95)
			{
				while (FTokenEnd < FBuffer.Length && IsNameChar(FBuffer[FTokenEnd]))
				{
					FTokenEnd++;
				}
				FToken = toSymbol;
			}
			else if (c >= 48 && c <= 57)
			{
				while (FTokenEnd < FBuffer.Length && FBuffer[FTokenEnd] >= 48 && FBuffer[FTokenEnd] <= 57)
				{
					FTokenEnd++;
				}
				FToken = toInteger;
			}
			else
			{
				FTokenEnd++;
				FToken = (char)c;
			}
		}

		/// <summary>Passes the current token (not copied) and the blanks after it; returns the next token.</summary>
		public char SkipToken(bool ACopyBlanks)
		{
			SkipBlanks(ACopyBlanks);
			ReadToken();
			return FToken;
		}

		public void CheckToken(char T)
		{
			if (FToken != T)
			{
				throw new EConvertError(string.Format("'{0}' expected", T));
			}
		}

		public string TokenString()
		{
			return Elrevia.Delphi.Units.System.AnsiEncoding.GetString(FBuffer, FTokenStart, FTokenEnd - FTokenStart);
		}

		public void CopyTokenToOutput()
		{
			FOutStream.Write(FBuffer, FTokenStart, FTokenEnd - FTokenStart);
		}

		/// <summary>Passes, without copying, the text after the current token up to AToken, which becomes the current token; returns that text.</summary>
		public string SkipToToken(char AToken)
		{
			int LStart = FTokenEnd;
			while (FTokenEnd < FBuffer.Length && FBuffer[FTokenEnd] != (byte)AToken)
			{
				FTokenEnd++;
			}
			string Result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(FBuffer, LStart, FTokenEnd - LStart);
			ReadToken();
			return Result;
		}

		/// <summary>Returns ACount characters from the current token on; the last of them becomes the current token.</summary>
		public string SkipTo(int ACount)
		{
			int LEnd = Math.Min(FTokenStart + ACount, FBuffer.Length);
			string Result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(FBuffer, FTokenStart, LEnd - FTokenStart);
			if (LEnd > FTokenStart)
			{
				FTokenEnd = LEnd - 1;
				ReadToken();
			}
			return Result;
		}
	}

	/// <summary>
	/// Keeps the submitted state of WAP controls between requests.
	/// </summary>
	public class WapControlStateAdapter
	{
	}

	/// <summary>
	/// Layout manager of WAP forms (WML, XHTML MP): Process renders the container's controls.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.WapContainerLayout")]
	public class WapContainerLayout : BaseContainerLayout
	{
		protected internal string FPreHeadContent = "";
		public string PreHeadContent { get { return FPreHeadContent; } set { FPreHeadContent = value; } }

		public WapContainerLayout() : base()
		{
		}

		public WapContainerLayout(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		public virtual bool Able()
		{
			return true;
		}

		public virtual void ProcessControls(ContainerContext AContainerContext, BasePageContext APageContext)
		{
			for (int i = 0; i <= AContainerContext.ComponentsCount - 1; i++)
			{
				ProcessControl(AContainerContext, APageContext, Units.BaseWAPInterfaces.BaseWAPComponentInterface(AContainerContext.get_ComponentsList(i)));
			}
		}

		public virtual void ProcessControl(ContainerContext AContainerContext, BasePageContext APageContext, IIWBaseWAPComponent AControl)
		{
		}

		public virtual string RenderStyle(IIWBaseWAPControl AControl)
		{
			return "";
		}

		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			ProcessControls(AContainerContext, APageContext);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class WapContainerLayoutClassInfo : BaseContainerLayout.BaseContainerLayoutMetaclass
		{
			public static WapContainerLayout.WapContainerLayoutClassInfo Descriptor;
			static WapContainerLayoutClassInfo()
			{
				WapContainerLayout.WapContainerLayoutClassInfo.Descriptor = new WapContainerLayout.WapContainerLayoutClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(WapContainerLayout).TypeHandle);
			}
			public WapContainerLayoutClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(WapContainerLayout).TypeHandle;
				FClassParent = BaseContainerLayout.BaseContainerLayoutMetaclass.Instance16;
			}
			public override object CreateInstance()
			{
				return new WapContainerLayout();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new WapContainerLayout(AOwner);
			}
		}
	}

	/// <summary>
	/// A thread that empties the server's cache folder while the server runs.
	/// </summary>
	public class TCachePurgeThread : TThread
	{
		public string CacheDir = "";
		public bool Purging;

		public TCachePurgeThread() : base(true)
		{
		}

		protected internal override void Execute()
		{
			while (!Terminated)
			{
				for (int count = 600; count != 0; count--)
				{
					System.Threading.Thread.Sleep(100);
					if (Terminated)
					{
						return;
					}
				}
				Purging = true;
				try
				{
					Torrerix.Intraweb.Units.ServerControllerBaseUnit.PurgeDirectory(CacheDir, (TDateTime)(Elrevia.Vcl.Units.SysUtils.Now() - 1.0), false);
				}
				finally
				{
					Purging = false;
				}
			}
		}
	}

	/// <summary>
	/// A notification handed to the notification thread, which frees it when done.
	/// </summary>
	public class TIdNotify
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public static void FreeThread(TIdNotify.ot AClass)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class ot : ClassReference
		{
			public static TIdNotify.ot cxv = new TIdNotify.ot();
			public ot()
			{
				FInstanceTypeHandle = typeof(TIdNotify).TypeHandle;
			}
		}
	}
}

namespace Torrerix.Intraweb.DB
{
	/// <summary>
	/// One data binding of a control.
	/// </summary>
	public class Binding
	{
	}

	/// <summary>
	/// The data bindings of a control (BaseControl.DataBindings).
	/// </summary>
	public class ControlBindingsCollection : System.Collections.CollectionBase
	{
		protected internal object FControl;

		public ControlBindingsCollection(object AControl)
		{
			FControl = AControl;
		}

		public Binding this[int AIndex]
		{
			get { return (Binding)List[AIndex]; }
		}
	}

	/// <summary>
	/// The bindings of a form; UpdateBinding takes a control's binding into the form's context.
	/// </summary>
	public class BindingContext
	{
		protected internal object FOwner;
		protected internal System.Collections.ArrayList FBindings = new System.Collections.ArrayList();

		public BindingContext(object AOwner)
		{
			FOwner = AOwner;
		}

		public void UpdateBinding(Binding ABinding)
		{
			if (ABinding != null && !FBindings.Contains(ABinding))
			{
				FBindings.Add(ABinding);
			}
		}
	}
}
