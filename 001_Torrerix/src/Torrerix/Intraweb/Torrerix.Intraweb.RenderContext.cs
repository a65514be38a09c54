/*
 * BaseHTMLComponentContext is the render context that HTML components receive. It narrows the
 * generic page context to BaseHTMLPageContext and captures the web application's browser when it
 * is built. It also exposes the base MarkupLanguageTag typed as HTMLTag.
 * HTMLContainer.RenderMarkupLanguageTag casts its context to this type before calling RenderHTML.
 * A nested factory creates instances from the component, container context and page context.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using Elrevia.Vcl;using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.RenderContext")]
	public class BaseHTMLComponentContext : BaseComponentContext
	{
		/// <summary>
		/// Set once in the constructor. It stays null when there is no web application.
		/// </summary>
		internal Browser HostBrowser;
		internal BaseHTMLPageContext HtmlPageContext;
		internal HTMLTag GetHtmlTag()
		{
			HTMLTag Result = default(HTMLTag);
			// The "as" cast yields null when the stored tag is not an HTMLTag, even if some tag is
			// set.
			Result = this.MarkupLanguageTag as HTMLTag;
			return Result;
		} /* BaseHTMLComponentContext.GetHTMLTag */

		internal void SetHtmlTag([System.Runtime.InteropServices.In] HTMLTag ATag)
		{
			this.MarkupLanguageTag = ATag;
		} /* BaseHTMLComponentContext.SetHTMLTag */

		public BaseHTMLComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext) : base(AComponent, AContainerContext, APageContext)
		{
			// This is null when the page context is not an HTML page context, so PageContext can
			// return null.
			HtmlPageContext = APageContext as BaseHTMLPageContext;
			// Without a web application, Browser reports null.
			if (WebApplication != null)
			{
				HostBrowser = WebApplication.Browser;
			}
		} /* BaseHTMLComponentContext.Create */

		[System.ComponentModel.BrowsableAttribute(false)]
		public HTMLTag HTMLTag
		{
			get
			{
				HTMLTag Result = default(HTMLTag);
				Result = GetHtmlTag();
				return Result;
			}
			[param: System.Runtime.InteropServices.In] set
			{
				SetHtmlTag(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public BaseHTMLPageContext PageContext
		{
			get
			{
				BaseHTMLPageContext Result = default(BaseHTMLPageContext);
				Result = HtmlPageContext;
				return Result;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Browser Browser
		{
			get
			{
				Browser Result = default(Browser);
				Result = HostBrowser;
				return Result;
			}
		}
		static BaseHTMLComponentContext()
		{
			// Forces the unit's class initializer to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.RenderContext).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ComponentContextFactory : BaseComponentContext.ComponentContextMeta
		{
			public static BaseHTMLComponentContext.ComponentContextFactory Instance17;
			public ComponentContextFactory() : base()
			{
				FInstanceTypeHandle = typeof(BaseHTMLComponentContext).TypeHandle;
				// Chains this factory to the base component context metaclass.
				FClassParent = BaseComponentContext.ComponentContextMeta.Instance;
			} /* BaseHTMLComponentContext.ComponentContextFactory.Create */

			static ComponentContextFactory()
			{
				// Creates the shared factory instance, then runs the context class's static
				// constructor.
				Instance17 = new BaseHTMLComponentContext.ComponentContextFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLComponentContext).TypeHandle);
			} /* BaseHTMLComponentContext.ComponentContextFactory.Create */

			public override object CreateComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext)
			{
				object Result = default(object);
				// Returns a new context built from the same three arguments, typed as object as
				// the override requires.
				Result = new BaseHTMLComponentContext(AComponent, AContainerContext, APageContext);
				return Result;
			}
		}

	} /* BaseHTMLComponentContext */

} /* Torrerix.Intraweb */
