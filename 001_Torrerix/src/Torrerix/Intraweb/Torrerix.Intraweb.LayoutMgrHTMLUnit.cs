/*
 * LayoutMgrHTML lays out a container from an HTML template kept in memory in its HTML string list,
 * rather than read from a file. ProcessControls creates the TemplateProcessorHTML the first time
 * it runs and then hands each control to ProcessControl, which binds the processor to this
 * layout's container and delegates. Process then writes the HTML text into a string stream, passes
 * HeadContent and the unknown-tag handler to the processor, runs ProcessStream into the render
 * stream, and finally unbinds the container. The processor is created only in ProcessControls, so
 * ProcessControl, Process and RenderStyle depend on it having run first.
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


namespace Torrerix.Intraweb
{
	[ToolboxItem(true), ToolboxBitmap(typeof(LayoutMgrHTML), "LayoutMgrHTML.bmp")]
	[TUnitName("Torrerix.Intraweb.LayoutMgrHTMLUnit")]
	public class LayoutMgrHTML : ContainerLayout
	{
		/// <summary>
		/// Creates LayoutMgrHTML instances from a class reference, with or without an owner, and
		/// links itself to SharedFactory as its parent class reference.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class LayoutClassFactory : ContainerLayoutClassFactory
		{
			public LayoutClassFactory()
			{
				FInstanceTypeHandle = typeof(LayoutMgrHTML).TypeHandle;
				FClassParent = SharedFactory;
			}
			public static LayoutClassFactory Instance94;
			/// <summary>
			/// Builds the single Instance94 and forces LayoutMgrHTML's static constructor to run,
			/// which in turn runs the unit's class constructor.
			/// </summary>
			static LayoutClassFactory()
			{
				Instance94 = new LayoutClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(LayoutMgrHTML).TypeHandle);
			}
			public override Object CreateInstance()
			{
				Object result = new LayoutMgrHTML();
				return result;
			}
			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				Object result = new LayoutMgrHTML(AOwner);
				return result;
			}
		}
		
		public LayoutMgrHTML()
		{
			
		}
		
		public LayoutMgrHTML(TPlatformComponent AOwner)
		: base(AOwner)
		{
			
		}
		
		
		/// <summary>
		/// Owned by this layout: created in InitControl and freed in Dispose. The HTML setter
		/// copies into it and never replaces the reference.
		/// </summary>
		internal TDotNetStringList htmlStrings;
		
		/// <summary>
		/// Null until the first ProcessControls call, and kept for later renders.
		/// </summary>
		internal TemplateProcessorHTML processor;
		
		/// <summary>
		/// Holds a single handler, not a multicast chain. Process copies it onto the processor on
		/// every render.
		/// </summary>
		internal TIWUnknownTagEvent unknownTagHandler;
		
		internal TDotNetStringList GetHtmlStrings()
		 {
			TDotNetStringList Result = htmlStrings;
			return Result;
		}
		
		protected internal override void InitControl()
		 {
			base.InitControl();
			// Needs to exist before anyone reads or assigns HTML, because SetHTML calls Assign on
			// it without a null check.
			htmlStrings = new TDotNetStringList();
			SetLayoutType(Torrerix.Intraweb.LayoutType.ltFlow);
		}
		
		/// <summary>
		/// Copies the lines through Assign, so the caller keeps ownership of its own list and later
		/// edits to it do not reach this layout.
		/// </summary>
		protected internal void SetHTML([In] TDotNetStringList AValue)
		 {
			htmlStrings.Assign(AValue);
		}
		
		protected override void Dispose(bool ADispose)
		 {
			if (ADispose)
				{
				// FreeAndNil takes an Object by ref, so the field goes through a temporary and is
				// read back, which leaves htmlStrings null.
				Object tempObject = htmlStrings;
				SysUtils.FreeAndNil(ref tempObject);
				htmlStrings = tempObject as TDotNetStringList;
			}
			
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Binds the processor to this layout's container before delegating, because the processor
		/// resolves controls through whatever container is set on it.
		/// </summary>
		public override void ProcessControl(ContainerContext AContainerContext, BaseHTMLPageContext APageContext, IIWBaseHTMLComponent AControl)
		 {
			processor.SetContainer(this.Container);
			processor.ProcessControl(AContainerContext, APageContext, AControl);
		}
		
		public override void ProcessControls(ContainerContext AContainerContext, BaseHTMLPageContext APageContext)
		 {
			// Lazily creates the processor with this layout as its owner. Later calls reuse it.
			if (processor == null)
				processor = new TemplateProcessorHTML((TPlatformComponent)(this));
			base.ProcessControls(AContainerContext, APageContext);
		}
		
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		 {
			processor.SetContainer(this.Container);
			try
			{
				TemplateProcessorHTML LTemplateProcessorHTML = processor;
				// The head content and the unknown-tag handler are copied on each render, so
				// changes made between renders take effect.
				LTemplateProcessorHTML.HeadContent = HeadContent;
				LTemplateProcessorHTML.set_OnUnknownTag(get_OnUnknownTag());
				TStringStream LStringStream;
				LStringStream = new TStringStream("");
				// The template is the full HTML text, passed to the processor through a temporary
				// string stream that is freed afterwards.
				LStringStream.WriteString(HTML.Text);
				try
				{
					LTemplateProcessorHTML.ProcessStream(AStream, LStringStream, AContainerContext, APageContext);
				}
				finally
				{
					Object tempObject = LStringStream;
					SysUtils.FreeAndNil(ref tempObject);
					LStringStream = tempObject as TStringStream;
				}
			}
			finally
			{
				// Clears the container even when processing throws, so the processor does not keep
				// the container between renders.
				processor.SetContainer(null);
			}
		}
		
		public override string RenderStyle(IIWBaseHTMLControl AControl)
		 {
			string result;
			result = processor.RenderStyle(AControl);
			return result;
		}
		
		[BrowsableAttribute(true)]
		public TDotNetStringList HTML
		{
			get
			{
				TDotNetStringList Result = GetHtmlStrings();
				return Result;
			}
			[param: In]
			set
			{
				 SetHTML(value); 
			}
			
		}
		
		#region События
		
		/// <summary>
		/// Adding replaces any earlier handler. Removing clears the handler only when the given
		/// delegate is the current one.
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
			TIWUnknownTagEvent Result = unknownTagHandler;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnknownTag(TIWUnknownTagEvent Value)
		{
			unknownTagHandler = Value;
		}
		
		#endregion {События}
		static LayoutMgrHTML()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.LayoutMgrHTMLUnit).TypeHandle);
		}
	}
}
