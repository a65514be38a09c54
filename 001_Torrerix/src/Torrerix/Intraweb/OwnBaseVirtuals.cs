// Virtual members of 001's own base classes that their subclasses override (Paint, Loaded), missing
// from the first commit.
namespace Torrerix.Intraweb
{
	public partial class TPlatformComponent
	{
		/// <summary>
		/// Called once the component has been read in (PlatformComponent.EndInit); subclasses finish
		/// their setup here and call the base.
		/// </summary>
		protected internal virtual void Loaded()
		{
		}
	}

	public partial class NETBaseControl
	{
		public System.EventHandler get_OnClick()
		{
			return clickHandler;
		}

		public void set_OnClick(System.EventHandler Value)
		{
			clickHandler = Value;
		}

		/// <summary>
		/// Design-time painting, called from IWPaint; the base draws nothing.
		/// </summary>
		protected internal virtual void Paint()
		{
		}
	}
}

namespace Torrerix.Intraweb
{
	using Torrerix.Intraweb.Units;

	public abstract partial class Container
	{
		/// <summary>
		/// Renders the children into the container context; Form, Form32, BaseWAPForm and the
		/// regions override it, call the base and then hand the context to their layout manager.
		/// </summary>
		protected internal virtual void RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
		{
		}

		void IIWBaseContainer.RenderComponents(ContainerContext AContainerContext, BasePageContext APageContext)
		{
			RenderComponents(AContainerContext, APageContext);
		}
	}

	public partial class HTMLContainer
	{
		/// <summary>
		/// Abstract in Container; the regions and forms built on HTMLContainer give the context.
		/// </summary>
		protected internal override ContainerContext InitContainerContext(IWApplication AWebApplication)
		{
			throw new System.MemberAccessException("InitContainerContext is abstract in HTMLContainer.");
		}
	}

	public partial class BaseHTMLControl
	{
		protected internal virtual MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext)
		{
			return RenderHTML(AContext as BaseHTMLComponentContext);
		}

		MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext)
		{
			return RenderMarkupLanguageTag(AContext);
		}
	}

	public partial class ShowMessageWAP
	{
		/// <summary>
		/// The WAP form of ShowMessage: the message text and an OK button that closes the form.
		/// </summary>
		protected internal void InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
		{
			TextLabelWAP vText = new TextLabelWAP();
			vText.Name = "mMessage";
			vText.Text = AMsg;
			vText.Parent = this;
			ButtonWAP vButton = new ButtonWAP();
			vButton.Text = "OK";
			vButton.OnClick += new System.EventHandler(ShowMessageOnClickWAP);
			vButton.Name = "bOK";
			vButton.Parent = this;
			if (Elrevia.Vcl.Units.SysUtils.FileExists(Global.GServerController.TemplateDir + ATemplate))
			{
				TemplateProcessorWAP vTP = new TemplateProcessorWAP(this);
				vTP.Templates.DefaultWML = ATemplate;
				vTP.Templates.DefaultXHTML = ATemplate;
				set_LayoutMgr(vTP);
			}
			Show();
		}

		void IIWMessageForm.InitializeAndShow(string AMsg, string ATemplate, ShowMessageType AType)
		{
			InitializeAndShow(AMsg, ATemplate, AType);
		}
	}

	public partial class BaseWAPComponent
	{
		/// <summary>
		/// WAP components render through a WAP component context (as BaseWAPControl does).
		/// </summary>
		protected internal override BaseComponentContext.ComponentContextMeta ComponentContextClass()
		{
			return BaseWAPComponentContext.WAPComponentContextClassInfo.Instance186;
		}
	}

	public partial class ContainerLayout
	{
		public virtual void ProcessControl(ContainerContext AContainerContext, BaseHTMLPageContext APageContext, IIWBaseHTMLComponent AControl)
		{
		}
	}

	public partial class Container32Layout
	{
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
		}
	}

	public partial class GridCell
	{
		/// <summary>
		/// The cell as a TD (TH for a header cell) holding AText, or the cell's Text when AText is
		/// empty; an invisible cell is an empty TD. CalendarCell overrides it.
		/// </summary>
		public virtual HTMLTag RenderSelf(CustomGrid AGrid, int ARow, int AColumn, Component40Context AContext, string AText = "")
		{
			return Units.GridCommon.RenderCell(Header, Visible, AText, Text);
		}
	}
}
