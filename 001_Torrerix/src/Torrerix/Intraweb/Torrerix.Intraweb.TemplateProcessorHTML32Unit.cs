/*
 * TemplateProcessorHTML32 renders a container through an HTML template file read from the server's
 * template directory. TemplatePathname works out that file. It uses Templates.Default, or else
 * derives a name from the container name and stores it as Default once that file is found. Process
 * opens the file, or if it does not exist asks OnBeforeProcess to supply a stream, and passes the
 * stream to ProcessStream. OnAfterProcess may then replace the rendered output, which is copied
 * back into the output stream. The static helpers work on a TCopyParser and a ContainerWriteState
 * while the template is parsed. They replace component tags with the component's HTML or with the
 * unknown-tag handler's text, copy or skip tokens, and write the page header.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Torrerix.Intraweb.Units;


namespace Torrerix.Intraweb
{
	[ToolboxItem(true), ToolboxBitmap(typeof(TemplateProcessorHTML32), "TemplateProcessorHTML32.bmp")]
	[TUnitName("Torrerix.Intraweb.TemplateProcessorHTML32Unit")]
	public partial class TemplateProcessorHTML32 : Container32Layout
	{
		/// <summary>
		/// Creates TemplateProcessorHTML32 from a class reference, with Instance43 as the parent
		/// class reference.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ProcessorClassFactory : Container32LayoutFactory
		{
			public ProcessorClassFactory()
			{
				FInstanceTypeHandle = typeof(TemplateProcessorHTML32).TypeHandle;
				FClassParent = Instance43;
			}
			public static ProcessorClassFactory Instance163;
			static ProcessorClassFactory()
			{
				Instance163 = new ProcessorClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TemplateProcessorHTML32).TypeHandle);
			}
			public override Object CreateInstance()
			{
				Object result = new TemplateProcessorHTML32();
				return result;
			}
			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				Object result = new TemplateProcessorHTML32(AOwner);
				return result;
			}
		}
		
		public TemplateProcessorHTML32()
		{
			
		}
		
		public TemplateProcessorHTML32(TPlatformComponent AOwner)
		: base(AOwner)
		{
			
		}
		
		
		/// <summary>
		/// InitControl sets this to true.
		/// </summary>
		protected internal bool FMasterFormTag;
		
		/// <summary>
		/// RenderComponentTag reads this: with any value other than ttElrevia, a component tag must
		/// contain the tag-end character before the closing character.
		/// </summary>
		protected internal TemplateLayoutHTMLTagType FTagType;
		
		protected internal TIWTemplateProcessEvent FOnBeforeProcess;
		
		protected internal TIWTemplateProcessEvent FOnAfterProcess;
		
		protected internal TIWUnknownTagEvent FOnUnknownTag;
		
		/// <summary>
		/// Owned by the processor: created in InitControl and freed in Dispose. The Templates
		/// setter copies into it.
		/// </summary>
		protected internal TemplateFiles32 FTemplates;
		
		/// <summary>
		/// Returns "" when no handler is set. Otherwise the handler fills the result by ref. For
		/// example, a handler that sets "&lt;b&gt;n/a&lt;/b&gt;" for "Foo" makes the tag {Foo}
		/// render as that text.
		/// </summary>
		protected internal string DoUnknownTag([In] string AName)
		{
			string result = "";
			if (get_OnUnknownTag() != null)
				get_OnUnknownTag().Invoke(AName, ref result);
			return result;
		}
		
		/// <summary>
		/// Copies through Assign, so the caller's TemplateFiles32 is not taken over.
		/// </summary>
		protected internal void SetTemplates([In] TemplateFiles32 AValue)
		 {
			FTemplates.Assign(AValue);
		}
		
		protected internal override void InitControl()
		 {
			base.InitControl();
			FMasterFormTag = true;
			FTemplates = new TemplateFiles32();
		}
		
		protected override void Dispose(bool ADispose)
		 {
			Object tempObject = FTemplates;
			SysUtils.FreeAndNil(ref tempObject);
			FTemplates = tempObject as TemplateFiles32;
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// True only when the processor is enabled and either the template file exists or
		/// OnBeforeProcess is set to supply a stream. TemplatePathname may store a derived name in
		/// Default as a side effect.
		/// </summary>
		public override bool Able()
		 {
			bool result = false;
			if (Enabled)
				{
				if (SysUtils.FileExists(TemplatePathname()) || FOnBeforeProcess != null)
					result = true;
			}
			
			return result;
		}
		
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		 {
			// File mode for opening the template for reading while denying write access to other
			// openers.
			const ushort fmOpenReadShareDenyWrite = 0x0020;
			string LTemplatePathname;
			TStream LStream;
			Object tempObject;
			
			LTemplatePathname = TemplatePathname();
			// No file: the before-process handler may supply a stream. If it leaves LStream null,
			// no template is processed, but OnAfterProcess still runs.
			if (!SysUtils.FileExists(LTemplatePathname))
				{
				LStream = null;
				if (FOnBeforeProcess != null)
					get_OnBeforeProcess().Invoke(ref LStream);
				
				if (LStream != null)
					try
					{
						ProcessStream(AStream, LStream, AContainerContext, APageContext);
					}
					finally
					{
						tempObject = LStream;
						SysUtils.FreeAndNil(ref tempObject);
						LStream = tempObject as TStream;
					}
			}
			else
				{
				LStream = new TFileStream(TemplatePathname(), fmOpenReadShareDenyWrite);
				try
				{
					// The handler can swap the file stream through ref. Whatever LStream holds
					// afterwards is what gets processed and freed.
					if (FOnBeforeProcess != null)
						get_OnBeforeProcess().Invoke(ref LStream);
					ProcessStream(AStream, LStream, AContainerContext, APageContext);
				}
				finally
				{
					tempObject = LStream;
					SysUtils.FreeAndNil(ref tempObject);
					LStream = tempObject as TStream;
				}
			}
			
			// The handler receives the output stream by ref. If it returns a different stream,
			// AStream is truncated, refilled from it with CopyFrom and a count of 0, and the
			// replacement is freed. If it returns the same stream, nothing changes.
			if (FOnAfterProcess != null)
				{
				TStream LResultStream;
				
				LResultStream = AStream;
				get_OnAfterProcess().Invoke(ref LResultStream);
				if (!Object.Equals(LResultStream, AStream))
					try
					{
						AStream.Size = 0;
						AStream.CopyFrom(LResultStream, 0);
					}
					finally
					{
						LResultStream.Free();
					}
			}
			
		}
		
		/// <summary> Gets the path name of the template.
		/// </summary>
		public string TemplatePathname()
		 {
			string result;
			
			// With no Default, a name is derived from the container. For example, container
			// "Viewers\\Main" gives "Main.html", which is stored as Default only if TemplateDir +
			// "Main.html" exists. Otherwise Default stays empty, the result is TemplateDir alone,
			// and the name is derived again on the next call.
			if (string.IsNullOrEmpty(Templates.Default))
				{
				var _switchExpr0 = Container;
				if (_switchExpr0 != null)
					result = SysUtils.StringReplace(Container.ContainerName(), "Viewers\\", "", default(TReplaceFlags)) + ".html";
				else 
					result = "";
				if (Global.GServerController != null)
					if (SysUtils.FileExists(Global.GServerController.TemplateDir + result))
						FTemplates.Default = result;
			}
			
			result = Global.GServerController.TemplateDir + FTemplates.Default;
			return result;
		}
		
		[BrowsableAttribute(true)]
		public bool MasterFormTag
		{
			get
			{
				bool Result = FMasterFormTag;
				return Result;
			}
			set
			{
				FMasterFormTag = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public TemplateLayoutHTMLTagType TagType
		{
			get
			{
				TemplateLayoutHTMLTagType Result = FTagType;
				return Result;
			}
			set
			{
				FTagType = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public TemplateFiles32 Templates
		{
			get
			{
				TemplateFiles32 Result = FTemplates;
				return Result;
			}
			[param: In]
			set
			{
				 SetTemplates(value); 
			}
			
		}
		
		#region События
		
		/// <summary>
		/// Each event holds one handler. Adding replaces it, and removing clears it only when the
		/// delegate matches.
		/// </summary>
		public event TIWUnknownTagEvent OnUnknownTag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnUnknownTag(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnUnknownTag() == value)
					set_OnUnknownTag(null);
				
			}
			
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWUnknownTagEvent get_OnUnknownTag()
		{
			TIWUnknownTagEvent Result = FOnUnknownTag;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnknownTag(TIWUnknownTagEvent Value)
		{
			FOnUnknownTag = Value;
		}
		
		public event TIWTemplateProcessEvent OnBeforeProcess
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeProcess(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnBeforeProcess() == value)
					set_OnBeforeProcess(null);
				
			}
			
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWTemplateProcessEvent get_OnBeforeProcess()
		{
			TIWTemplateProcessEvent Result = FOnBeforeProcess;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeProcess(TIWTemplateProcessEvent Value)
		{
			FOnBeforeProcess = Value;
		}
		
		public event TIWTemplateProcessEvent OnAfterProcess
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterProcess(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnAfterProcess() == value)
					set_OnAfterProcess(null);
				
			}
			
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWTemplateProcessEvent get_OnAfterProcess()
		{
			TIWTemplateProcessEvent Result = FOnAfterProcess;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAfterProcess(TIWTemplateProcessEvent Value)
		{
			FOnAfterProcess = Value;
		}
		
		#endregion {События}
		static TemplateProcessorHTML32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateProcessorHTML32Unit).TypeHandle);
		}
		
		/// <summary>
		/// Called with the parser on a component tag's opening token. It joins dotted name tokens,
		/// so "Panel1" "." "Edit1" gives "Panel1.Edit1". A name the container knows is rendered
		/// from its HTMLTag into a temporary RenderStream. An unknown name goes to DoUnknownTag. An
		/// empty name or a null HTMLTag gives "". In every case the closing tokens are consumed
		/// afterwards.
		/// </summary>
		static string RenderComponentTag([In] TemplateProcessorHTML32 AProcessor, [In] ref ContainerWriteState AState, TCopyParser AParser, [In] char ATagEnd, [In] char ATagClose)
		{
			string result = "";
			string ComponentName;
			HTMLTag HTMLTag;
			RenderStream LStream;
			// Steps past the opening token, so the current token is the first part of the name.
			AParser.SkipToken(true);
			ComponentName = AParser.TokenString();
			AParser.SkipToken(true);
			while (AParser.Token == '.')
			{
				AParser.SkipToken(true);
				ComponentName += "." + AParser.TokenString();
				AParser.SkipToken(true);
			}
			if ((ComponentName?.Length ?? 0) > 0)
			{
				if (AState.AContainerContext.IsValidComponent(ComponentName))
				{
					IIWBaseHTMLComponent LHTMLComponent;
					LHTMLComponent = BaseHTMLInterfaces.BaseHTMLComponentInterface(AState.AContainerContext.get_Components(ComponentName));
					HTMLTag = (AState.AContainerContext.get_ComponentContext(ComponentName) as BaseHTMLComponentContext).HTMLTag;
					if (HTMLTag != null)
						try
						{
							LStream = new RenderStream();
							try
							{
								LHTMLComponent.MakeHTMLTag(HTMLTag, LStream);
								result = LStream.Extract();
							}
							finally
							{
								LStream.Free();
							}
						}
						catch (EAbort E)
						{
							// An EAbort raised while rendering is caught and dropped, so the tag
							// renders as "" and the template continues.
							Elrevia.Delphi.Units.System.LastException = E;
							Elrevia.Delphi.Units.System.LastException = null;
						}
				}
				else 
					result = AProcessor.DoUnknownTag(ComponentName);
			}
			// The ttElrevia tag syntax has no separate tag-end character, so only the closing
			// character is checked for it.
			if (AProcessor.TagType != TemplateLayoutHTMLTagType.ttElrevia)
				{
				AParser.CheckToken(ATagEnd);
				AParser.SkipToken(true);
			}
			
			AParser.CheckToken(ATagClose);
			AParser.SkipToken(true);
			return result;
		}
		
		/// <summary>
		/// Passes the current token through unchanged to the output and advances.
		/// </summary>
		static void CopyToken(TCopyParser Parser)
		 {
			Parser.CopyTokenToOutput();
			Parser.SkipToken(true);
		}
		
		/// <summary>
		/// Consumes a closing tag such as "&lt;/form&gt;": it skips to '&lt;', steps past it,
		/// expects '/', then skips past '&gt;'.
		/// </summary>
		static void SkipClosingTag(TCopyParser Parser)
		 {
			Parser.SkipToToken('<');
			Parser.SkipToken(true);
			Parser.CheckToken('/');
			Parser.SkipToToken('>');
			Parser.SkipToken(true);
		}
		
		/// <summary>
		/// Sets the header flag first, then writes the doctype, then a Content-Type meta line built
		/// from the server CharSet (iif on CharSet chooses between it and ""), then the processor's
		/// HeadContent.
		/// </summary>
		static void WriteHeader([In] TemplateProcessorHTML32 AProcessor, [In] ref ContainerWriteState AState)
		 {
			AState.LHeaderHasBeenWritten = true;
			var LStream = AState.AStream;
			LStream.Write("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">" + Utils.DebugEOL + 
				SWSystem.iif(Global.GServerController.CharSet, "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Global.GServerController.CharSet + "\">" + Utils.DebugEOL, "") + 
				AProcessor.HeadContent);
		}
	}
}
