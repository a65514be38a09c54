/*
 * Renders page content for HTML 3.2 output. `PageContext32` is the page context created through
 * its factory. `Container32Layout.ProcessControls` walks a container's components, calls the
 * overridable `ProcessControl` hook and then gives each control its matching `HTMLTag`.
 * `VertFlowLayoutMgr.Process` renders every visible HTML 3.2 control into a temporary stream,
 * optionally followed by `<br>`. For a form it wraps that output in the form tag, the body and a
 * complete document; for any other container it copies the fragment straight to the caller's
 * stream.
 */
namespace Torrerix.Intraweb
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Torrerix.Intraweb.Units;

    [global::Elrevia.Delphi.TUnitName("Torrerix.Intraweb.RenderContext")]
    public class PageContext32 : BaseHTMLPageContext
    {

    #pragma warning disable 1591

        /// <summary>
        /// Class-reference object for `PageContext32`, chained to the base page-context factory
        /// `Instance20`. `CreatePageContext` builds a `PageContext32` for the given application.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class PageContextFactory : BaseHTMLPageContext.BaseHTMLPageContextFactory
        {
            public static PageContextFactory Instance103;

            public PageContextFactory()
            {
                this.FInstanceTypeHandle = typeof(PageContext32).TypeHandle;
                this.FClassParent = BaseHTMLPageContext.BaseHTMLPageContextFactory.Instance20;
            }

            static PageContextFactory()
            {
                Instance103 = new PageContextFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PageContext32).TypeHandle);
            }

            public override object CreatePageContext(IWApplication AWebApplication)
            {
                object c;
                c = new PageContext32(AWebApplication);
                return c;
            }

        }

    #pragma warning restore 1591

        /// <summary>
        /// Runs the `RenderContext` unit's static initialisation before the page context type is
        /// used.
        /// </summary>
        static PageContext32()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.Units.RenderContext).TypeHandle);
        }
        public PageContext32(IWApplication AWebApplication) : 
                base(AWebApplication)
        {
        }
    }

	/// <summary>
	/// Container32Layout.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Container32LayoutUnit")]
	[ToolPalette("Intraweb Components")]
	[ToolboxItemFilter("AppForm32")]
	public partial class Container32Layout : BaseContainerLayout
	{

		/// <summary>
		/// ProcessControl
		/// </summary>
		/// <param name="AContainerContext"> AContainerContext. </param>
		/// <param name="APageContext"> APageContext. </param>
		/// <param name="AControl"> AControl. </param>
		public virtual void ProcessControl(ContainerContext AContainerContext, BaseHTMLPageContext APageContext, IIWBaseHTMLComponent AControl)
		{
		}

		/// <summary>
		/// ProcessControls.
		/// </summary>
		/// <param name="AContainerContext">The AContainerContext.</param>
		/// <param name="APageContext">The APageContext.</param>
		public void ProcessControls(ContainerContext AContainerContext, BaseHTMLPageContext APageContext)
		{
			// Visits components by index from 0 to `ComponentsCount - 1`; an empty container gives
			// -1, so nothing runs.
			int _for = AContainerContext.ComponentsCount - 1;
			for (int i = 0; i <= _for; i++)
			{
				IIWBaseHTMLComponent LControl = BaseHTMLInterfaces.BaseHTMLComponentInterface(AContainerContext.get_ComponentsList(i));
				// The hook runs before the tag lookup, so an override can prepare the control
				// before it receives its tag.
				ProcessControl(AContainerContext, APageContext, LControl);
				// The tag is looked up by component name. A missing entry, or an entry that is not
				// an `HTMLTag`, skips `DoHTMLTag` for that control.
				HTMLTag ControlHTMLTag = AContainerContext[LControl.ComponentName] as HTMLTag;
				if (ControlHTMLTag != null)
				{
					LControl.DoHTMLTag(ControlHTMLTag);
				}
			}
		}



        #pragma warning disable 1591

		/// <summary>
		/// Class-reference object for `Container32Layout`, chained to
		/// `BaseContainerLayoutMetaclass.Instance16`, with create methods both with and without an
		/// owner.
		/// </summary>
		[global::System.CLSCompliantAttribute(false)]
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class Container32LayoutFactory : BaseContainerLayout.BaseContainerLayoutMetaclass
		{
			public static Container32Layout.Container32LayoutFactory Instance43;

			public Container32LayoutFactory()
			{
				this.FInstanceTypeHandle = typeof(Container32Layout).TypeHandle;
				this.FClassParent = BaseContainerLayout.BaseContainerLayoutMetaclass.Instance16;
			}

			static Container32LayoutFactory()
			{
				global::Torrerix.Intraweb.Container32Layout.Container32LayoutFactory.Instance43 = new Container32LayoutFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Container32Layout).TypeHandle);
			}

			public override object CreateInstance()
			{
				object c;
				c = new Container32Layout();
				return c;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object c;
				c = new Container32Layout(AOwner);
				return c;
			}
		}

        #pragma warning restore 1591

		static Container32Layout()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.Units.Container32LayoutUnit).TypeHandle);
		}
		public Container32Layout()
		{
		}
		public Container32Layout(TPlatformComponent AOwner) : 
				base(AOwner)
		{
		}
	}

	/// <summary>
	/// VertFlowLayoutMgr.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("Torrerix.Intraweb.VertFlowLayoutMgrUnit")]
	public class VertFlowLayoutMgr : Container32Layout
	{
		/// <summary>
		/// newLineAftereachControl.
		/// </summary>
	 	internal bool newLineAftereachControl;

		/// <summary>
		/// InitControl.
		/// </summary>
		protected internal override void InitControl()
		{
			// The base initialisation runs first, then the line break after each control is
			// switched on by default.
			base.InitControl();
			newLineAftereachControl = true;
		}

		/// <summary>
		/// Process.
		/// </summary>
		/// <param name="AStream">The AStream.</param>
		/// <param name="AContainerContext">The AContainerContext.</param>
		/// <param name="APageContext">The APageContext.</param>
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			int LControlIndex, LCount;
			HTMLTag LTag;
			RenderStream LStream;
			IIWHTML32Control LIWHTML32Control;
			IIWBaseHTMLControl LIWHTMLControl;
			// The terminated flag is read once before rendering, so one value decides below
			// whether the controls' output is added to the form.
			bool LTerminated = APageContext.WebApplication.Terminated;
			{
				BaseHTMLComponentContext LBaseHTMLComponentContext;
				BaseHTMLPageContext LBaseHTMLPageContext = APageContext as BaseHTMLPageContext;
				LStream = new RenderStream();
				try
				{
					LCount = AContainerContext.ComponentsCount - 1;
					for (LControlIndex = 0; LControlIndex <= LCount; LControlIndex++)
					{
						// Components that do not implement `IIWHTML32Control` produce no output
						// from this layout.
						if (!BaseInterfaces.SupportsInterface(AContainerContext.get_ComponentsList(LControlIndex), typeof(IIWHTML32Control).TypeHandle))
							continue;
						LIWHTML32Control = HTML32Interfaces.HTML32ControlInterface(AContainerContext.get_ComponentsList(LControlIndex));
						LIWHTMLControl = BaseHTMLInterfaces.BaseHTMLControlInterface(AContainerContext.get_ComponentsList(LControlIndex));
						try
						{
							LBaseHTMLComponentContext = AContainerContext.get_ComponentContext(LIWHTML32Control.HTMLName) as BaseHTMLComponentContext;
							LTag = LBaseHTMLComponentContext.HTMLTag;
							// Only visible controls whose component context holds a tag are
							// rendered.
							if (BaseInterfaces.BaseControlInterface(AContainerContext.get_ComponentsList(LControlIndex)).Visible && (LTag != null))
							{
								// A control that accepts input gets a "comp" parameter set to its
								// HTML name, unless the tag already carries a non-empty one.
								if (LIWHTML32Control.SupportsInput())
									if (string.IsNullOrEmpty(LTag.Params["comp"]))
										LTag.AddStringParam("comp", LIWHTML32Control.HTMLName);
								// If `MakeHTMLTag` raises `EAbort`, the exception is swallowed and
								// the `<br>` for that control is not written; rendering continues
								// with the next control.
								try
								{
									((IIWBaseHTMLComponent)LIWHTML32Control).MakeHTMLTag(LTag, LStream);
									if (newLineAftereachControl)
										LStream.Write(@"<br>");
								}
								catch (global::Elrevia.Vcl.EAbort)
								{
								}
							}
						}
						finally { LIWHTML32Control = null; LIWHTMLControl = null; }
					}
					// A form container produces the complete document; any other container returns
					// only its fragment.
					if (Container.InterfaceInstance() is BaseForm)
					{
						// When the application is terminated, the controls' markup is not added,
						// but the form tag and the page around it are still written.
						if (!LTerminated)
						{
							LBaseHTMLPageContext.FormTag.Contents.AddBuffer(LStream, false);
						}
						// The form is rendered into its own stream and added to the body, so it
						// ends up inside the body tag.
						RenderStream LAuxStream = new RenderStream();
						try
						{
							LBaseHTMLPageContext.FormTag.Render(LAuxStream);
							LBaseHTMLPageContext.BodyTag.Contents.AddBuffer(LAuxStream, false);
						}
						finally
						{
							LAuxStream.Free();
						}
						// The head text is written straight to the output; the title element and
						// the charset come from the page context and `GServerController` through
						// `SWSystem.iif`.
						AStream.Write("<html>" + Utils.DebugEOL + 
							SWSystem.iif(LBaseHTMLPageContext.Title, "<title>" + LBaseHTMLPageContext.Title + "</title>" + Utils.DebugEOL, "") + 
							HeadContent + Utils.DebugEOL + 
							"<meta http-equiv=\"Content-type\" content=\"text/html; charset=" + SWSystem.iif(Global.GServerController.CharSet, Global.GServerController.CharSet, "") + "\">" + Utils.DebugEOL + 
							"</head>" + Utils.DebugEOL);
						LBaseHTMLPageContext.BodyTag.Render(AStream);
						AStream.Write("</html>");
					}
					else
					{
						// For a container that is not a form, the fragment is copied to the
						// caller's stream for the enclosing layout to place.
						AStream.Write(LStream);
					}
				}
				finally
				{
					// The temporary stream is freed on every path, including when rendering
					// throws.
					LStream.Free();
				}
			}
		}

		/// <summary>
		/// NewLineAftereachControl.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool NewLineAftereachControl
		{
			get
			 {	bool Result = newLineAftereachControl; return Result; }
			set
			 { newLineAftereachControl = value; }
		}

        #pragma warning disable 1591

		/// <summary>
		/// Class-reference object for `VertFlowLayoutMgr`, chained to
		/// `Container32LayoutFactory.Instance43`.
		/// </summary>
		[global::System.CLSCompliantAttribute(false)]
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class VertFlowLayoutMgrFactory : Container32Layout.Container32LayoutFactory
		{
			public static VertFlowLayoutMgr.VertFlowLayoutMgrFactory Instance171;

			public VertFlowLayoutMgrFactory()
			{
				this.FInstanceTypeHandle = typeof(VertFlowLayoutMgr).TypeHandle;
				this.FClassParent = Container32Layout.Container32LayoutFactory.Instance43;
			}

			static VertFlowLayoutMgrFactory()
			{
				global::Torrerix.Intraweb.VertFlowLayoutMgr.VertFlowLayoutMgrFactory.Instance171 = new VertFlowLayoutMgrFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VertFlowLayoutMgr).TypeHandle);
			}

			public override object CreateInstance()
			{
				object c;
				c = new VertFlowLayoutMgr();
				return c;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object c;
				c = new VertFlowLayoutMgr(AOwner);
				return c;
			}
		}

        #pragma warning restore 1591

		/// <summary>
		/// Runs the `VertFlowLayoutMgrUnit` unit's static initialisation before the layout type is
		/// used.
		/// </summary>
		static VertFlowLayoutMgr()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.Units.VertFlowLayoutMgrUnit).TypeHandle);
		}
		public VertFlowLayoutMgr()
		{
		}
		public VertFlowLayoutMgr(TPlatformComponent AOwner) : 
				base(AOwner)
		{
		}
	}
}
