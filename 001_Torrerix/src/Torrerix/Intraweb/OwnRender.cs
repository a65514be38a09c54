/*
 * Holds the per-page state that the HTML and WAP renderers write into while a page is built: body
 * and form tags, title, base URL, script buffers and extra header lines. BaseHTMLPageContext owns
 * the shared buffers, PageContext40 adds a style element, script files and submit validation, and
 * PageContextWAP adds WAP tags and post fields. Each nested factory creates a context of its own
 * type and points to the factory of the parent class, so the factory chain follows the class
 * chain. Clear resets the tags and script buffers so the context can be used again, while title,
 * base URL and extra header keep their values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	public interface IIWHTML32Component : IIWBaseHTMLComponent, IIWBaseComponent
	{
	}

	public interface IIWHTML32Control : IIWBaseHTMLControl, IIWBaseComponent, IIWBaseHTMLComponent
	{
	}

	public interface IIWWapForm : IIWWapContainer, IIWBaseContainer
	{
	}

	/// <summary>
	/// Page context of the HTML renderers: the body and form tags the controls write into, and
	/// the script pieces they add (init procs, JavaScript written once).
	/// </summary>
	[TUnitName("Torrerix.Intraweb.BaseHTMLRenderContext")]
	public class BaseHTMLPageContext : BasePageContext
	{
		/// <summary>
		/// Made in the constructor and replaced, not emptied, by Clear, so a tag fetched before
		/// Clear keeps its old contents.
		/// </summary>
		protected internal HTMLTag FBodyTag;
		protected internal HTMLTag FFormTag;
		protected internal string FTitle = "";
		protected internal string FURLBase = "";
		protected internal StringBuilder FInitProc = new StringBuilder();
		protected internal StringBuilder FIWCLInitProc = new StringBuilder();
		protected internal StringBuilder FUpdateInitProc = new StringBuilder();
		protected internal StringBuilder FJavaScript = new StringBuilder();
		/// <summary>
		/// Each text passed to AddToJavaScriptOnce, kept so the same script reaches FJavaScript
		/// only once.
		/// </summary>
		protected internal System.Collections.Generic.List<string> FJavaScriptOnce = new System.Collections.Generic.List<string>();
		protected internal string FUpdateControlsProc = "";
		protected internal TDotNetStringList FExtraHeader = new TDotNetStringList();

		public BaseHTMLPageContext(IWApplication AWebApplication) : base(AWebApplication)
		{
			FBodyTag = new HTMLTag("body", null, default(BindingMode));
			FFormTag = new HTMLTag("form", null, default(BindingMode));
		}

		/// <summary>
		/// ADesignTime is not used here; setting Length to 0 empties each builder in place.
		/// </summary>
		public override void Clear([DefaultParameterValue(false)] bool ADesignTime)
		{
			FBodyTag = new HTMLTag("body", null, default(BindingMode));
			FFormTag = new HTMLTag("form", null, default(BindingMode));
			FInitProc.Length = 0;
			FIWCLInitProc.Length = 0;
			FUpdateInitProc.Length = 0;
			FJavaScript.Length = 0;
			FJavaScriptOnce.Clear();
			FUpdateControlsProc = "";
		}

		public HTMLTag BodyTag { get { return FBodyTag; } }
		public HTMLTag FormTag { get { return FFormTag; } }
		public string Title { get { return FTitle; } set { FTitle = value; } }
		public string URLBase { get { return FURLBase; } set { FURLBase = value; } }
		public string InitProcCode { get { return FInitProc.ToString(); } }
		public string IWCLInitProc { get { return FIWCLInitProc.ToString(); } }
		public string UpdateInitProc { get { return FUpdateInitProc.ToString(); } }
		public string JavaScript { get { return FJavaScript.ToString(); } }
		public string UpdateControlsProc { get { return FUpdateControlsProc; } set { FUpdateControlsProc = value; } }
		public TDotNetStringList ExtraHeader { get { return FExtraHeader; } }

		public void AddToInitProc(string AScript)
		{
			FInitProc.Append(AScript);
		}

		public void AddToIWCLInitProc(string AScript)
		{
			FIWCLInitProc.Append(AScript);
		}

		public void AddToUpdateInitProc(string AScript)
		{
			FUpdateInitProc.Append(AScript);
		}

		/// <summary>
		/// Compares whole texts exactly and searches the list linearly: adding "f();" twice appends
		/// it once, while "f(); " counts as a different script.
		/// </summary>
		public void AddToJavaScriptOnce(string AScript)
		{
			if (!FJavaScriptOnce.Contains(AScript))
			{
				FJavaScriptOnce.Add(AScript);
				FJavaScript.Append(AScript);
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public class BaseHTMLPageContextFactory : BasePageContext.PageContextMeta
		{
			/// <summary>
			/// Set by the static constructor; PageContextWAP's factory uses it as its parent.
			/// </summary>
			public static BaseHTMLPageContext.BaseHTMLPageContextFactory Instance20;
			static BaseHTMLPageContextFactory()
			{
				BaseHTMLPageContext.BaseHTMLPageContextFactory.Instance20 = new BaseHTMLPageContext.BaseHTMLPageContextFactory();
				// Forces the static initialization of BaseHTMLPageContext before the factory hands
				// out contexts.
				RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLPageContext).TypeHandle);
			}
			public BaseHTMLPageContextFactory() : base()
			{
				FInstanceTypeHandle = typeof(BaseHTMLPageContext).TypeHandle;
				// Links this factory to the base page-context factory, one step up the chain.
				FClassParent = BasePageContext.PageContextMeta.Instance;
			}
			public override object CreatePageContext(IWApplication AWebApplication)
			{
				return new BaseHTMLPageContext(AWebApplication);
			}
		}
	}

	/// <summary>
	/// Page context of the HTML 4 renderer.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.RenderContext")]
	public class PageContext40 : BaseHTMLPageContext
	{
		public PageContext40(IWApplication AWebApplication) : base(AWebApplication)
		{
		}

		/// <summary>
		/// Goes to the same update init buffer as AddToUpdateInitProc; there is no separate
		/// new-window buffer.
		/// </summary>
		public void AddToUpdateInitProcNewWindowCode(string AScript)
		{
			AddToUpdateInitProc(AScript);
		}

		protected internal HTMLTag FStyleTag = new HTMLTag("style", CloseTag.cbTrue, null, default(LifetimeMode));
		protected internal FormUpdateMode FUpdateMode;
		protected internal StringBuilder FValidation = new StringBuilder();

		/// <summary>The page's style element; AddStyle adds to it.</summary>
		public HTMLTag StyleTag { get { return FStyleTag; } }
		public FormUpdateMode UpdateMode { get { return FUpdateMode; } set { FUpdateMode = value; } }

		public void AddStyle(string AStyle)
		{
			FStyleTag.Contents.AddText(AStyle, false);
		}

		/// <summary>A script file the page loads: one script element in the extra header.</summary>
		public void AddScriptFile(string AFilename)
		{
			string LLine = "<script language=\"Javascript1.2\" src=\"" + AFilename + "\"></script>";
			// The same file name always builds the same line, so a second call for it adds
			// nothing.
			if (FExtraHeader.IndexOf(LLine) < 0)
			{
				FExtraHeader.Add(LLine);
			}
		}

		/// <summary>A check the page runs before it submits: if ACondition holds, AMsg is shown and the submit stops.</summary>
		public void AddValidation(string ACondition, string AMsg)
		{
			// Each call adds one line, e.g. ("x==''", "Empty") gives if (x=='') { alert("Empty");
			// return false; } followed by a newline.
			FValidation.Append("if (" + ACondition + ") { alert(\"" + AMsg + "\"); return false; }\n");
		}

		public void AddToInitProcNewWindowCode(string AScript)
		{
			AddToInitProc(AScript);
		}
	}

	/// <summary>
	/// Page context of the WAP renderers (WML, XHTML MP).
	/// </summary>
	[TUnitName("Torrerix.Intraweb.WAPRenderContext")]
	public class PageContextWAP : BaseHTMLPageContext
	{
		protected internal string FPostFields = "";
		public string PostFields { get { return FPostFields; } set { FPostFields = value; } }

		/// <summary>
		/// A separate script buffer kept apart from the init proc; Clear does not empty it.
		/// </summary>
		protected internal StringBuilder FInitProcDoLast = new StringBuilder();

		public PageContextWAP(IWApplication AWebApplication) : base(AWebApplication)
		{
		}

		/// <summary>
		/// The constructor here leaves these unset, so they are null until a derived constructor
		/// such as PageContextXHTMLMP's assigns them.
		/// </summary>
		protected internal WAPTag formTagValue;
		protected internal WAPTag bodyTagValue;
		protected internal WAPOutputTagType outputTagKind;

		/// <summary>
		/// These hide the base properties, so code holding the context as BaseHTMLPageContext still
		/// gets the HTMLTag body and form fields.
		/// </summary>
		public new WAPTag FormTag { get { return formTagValue; } }
		public new WAPTag BodyTag { get { return bodyTagValue; } }

		public virtual WAPOutputTagType OutputTagType
		{
			get { return outputTagKind; }
		}

		public void AddToInitProcDoLastCode(string AScript)
		{
			FInitProcDoLast.Append(AScript);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class PageContextClassInfo : BaseHTMLPageContext.BaseHTMLPageContextFactory
		{
			public static PageContextWAP.PageContextClassInfo Descriptor;
			static PageContextClassInfo()
			{
				PageContextWAP.PageContextClassInfo.Descriptor = new PageContextWAP.PageContextClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(PageContextWAP).TypeHandle);
			}
			public PageContextClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(PageContextWAP).TypeHandle;
				// Makes the HTML factory the parent of this one, so the chain runs from the WAP
				// factory to the HTML factory to the base factory.
				FClassParent = BaseHTMLPageContext.BaseHTMLPageContextFactory.Instance20;
			}
			public override object CreatePageContext(IWApplication AWebApplication)
			{
				return new PageContextWAP(AWebApplication);
			}
		}
	}
}
