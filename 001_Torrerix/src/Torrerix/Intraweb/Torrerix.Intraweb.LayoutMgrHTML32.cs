/*
 * Renders a container through an HTML template kept in the HTML string list. Process lazily
 * creates one TemplateProcessorHTML32 and reuses it on later calls. For each render it binds the
 * processor to the current Container, copies in the head content and unknown-tag handler, and
 * writes the template text into a string stream. The processor then renders that stream into the
 * output, and Process unbinds it afterwards. The list is created in InitControl and freed on
 * disposing. The unknown-tag event holds at most one handler.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TUnitName("Torrerix.Intraweb.LayoutMgrHTML32Unit")]
	[ToolboxBitmap(typeof(Torrerix.Intraweb.LayoutMgrHTML32), "LayoutMgrHTML32.bmp")]
	[ToolboxItem(true)]
	public class LayoutMgrHTML32
		: Container32Layout
	{
		internal TDotNetStringList htmlLines;
		internal TemplateProcessorHTML32 templateProcessor;
		internal TIWUnknownTagEvent unknownTagHandler;
		
		internal TDotNetStringList GetHtmlLines()
		{
			TDotNetStringList Result = htmlLines;
			return Result;
		}
		
		/// <summary>
		/// Assign copies the incoming lines into the owned list instead of replacing it, so the
		/// instance freed in Dispose stays the one this control created.
		/// </summary>
		internal void SetHtmlLines([In] TDotNetStringList Value)
		{
			htmlLines.Assign(Value);
		}
		
		protected internal override void InitControl()
		{
			base.InitControl();
			htmlLines = new TDotNetStringList();
		}
		
		protected override void Dispose(bool ADispose)
		{
			// The list is only freed on an explicit dispose; the base class is always called
			// afterwards.
			if (ADispose)
			{
				object lTemp0;
				lTemp0 = htmlLines;
				SysUtils.FreeAndNil(ref lTemp0);
				htmlLines = lTemp0 as TDotNetStringList;
			}
			
			base.Dispose(ADispose);
		}
		
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			// The processor is created once, with this layout as its owner, and kept for later
			// renders.
			if (templateProcessor == null)
				templateProcessor = new TemplateProcessorHTML32(this);
			// The processor is attached to the container only for this render; the outer finally
			// resets it to null even if rendering throws.
			templateProcessor.SetContainer(Container);
			try
			{
				TemplateProcessorHTML32 tpl = templateProcessor;
				tpl.HeadContent = HeadContent;
				// The handler is copied on every call, so a handler changed between renders takes
				// effect on the next one.
				tpl.set_OnUnknownTag(get_OnUnknownTag());
				String Content = "";
				TStringStream SS;
				SS = new TStringStream(Content);
				// The template source is the full text of the HTML lines, written into a stream
				// that starts empty.
				SS.WriteString(HTML.Text);
				try
				{
					tpl.ProcessStream(AStream, SS, AContainerContext, APageContext);
				}
				finally
				{
					object lTemp0;
					lTemp0 = SS;
					// The string stream is freed after processing whether or not ProcessStream
					// throws.
					SysUtils.FreeAndNil(ref lTemp0);
					SS = lTemp0 as Elrevia.Vcl.TStringStream;
				}
				
			}
			finally
			{templateProcessor.SetContainer(null);}
			
		}
		
		[BrowsableAttribute(true)]
		public TDotNetStringList HTML
		{
			get
			{
				TDotNetStringList Result = GetHtmlLines();
				return Result;
			}
			[param: In]
			set
			{
				SetHtmlLines(value);
			}
		}
		
		#region Events
		/// <summary>
		/// Adding replaces any existing handler instead of combining delegates. Removing clears the
		/// handler only when the same delegate is passed, and otherwise leaves it in place.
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
		#endregion Events
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWUnknownTagEvent get_OnUnknownTag()
		{
			TIWUnknownTagEvent Result = unknownTagHandler;
			return Result;
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		#pragma warning disable 0109
		public new class LayoutMgrHTML32Metaclass
			: Torrerix.Intraweb.Container32Layout.Container32LayoutFactory
		{
			public static Torrerix.Intraweb.LayoutMgrHTML32.LayoutMgrHTML32Metaclass Prototype;
			
			public LayoutMgrHTML32Metaclass()
				:
				base()
			{
				FInstanceTypeHandle = typeof(Torrerix.Intraweb.LayoutMgrHTML32).TypeHandle;
				// Links this factory to the base Container32Layout factory as its parent class
				// reference.
				FClassParent = Torrerix.Intraweb.Container32Layout.Container32LayoutFactory.Instance43;
			}
			
			static LayoutMgrHTML32Metaclass()
			{
				Torrerix.Intraweb.LayoutMgrHTML32.LayoutMgrHTML32Metaclass.Prototype = new Torrerix.Intraweb.LayoutMgrHTML32.LayoutMgrHTML32Metaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.LayoutMgrHTML32).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result = new LayoutMgrHTML32();
				return Result;
			}
			
			/// <summary>
			/// The owner overload forwards to the owner constructor, which passes AOwner to the
			/// base layout.
			/// </summary>
			public override System.Object CreateInstance(Torrerix.Intraweb.TPlatformComponent AOwner)
			{
				System.Object Result = new LayoutMgrHTML32(AOwner);
				return Result;
			}
			
		}
		#pragma warning restore 0109
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnknownTag(TIWUnknownTagEvent Value)
		{
			unknownTagHandler = Value;
		}
		
		public LayoutMgrHTML32()
		{
		}
		
		public LayoutMgrHTML32(TPlatformComponent AOwner)
		:base(AOwner)
		{
		}
		
		static LayoutMgrHTML32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.LayoutMgrHTML32Unit).TypeHandle);
		}
	}
}
