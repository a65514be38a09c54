/*
 * Lays out controls for XHTML-MP pages. For each control, ProcessControl fills in missing
 * attributes on the control's WAP tag: an identifying parameter for input controls, a CSS class
 * and a style. It then hands the control to the inherited processing. Style goes either inline
 * into the tag's style parameter or, when a marker parameter equals the control name plus a fixed
 * suffix, into the page's shared style tag through PageContextXHTMLMP.AddStyle. RenderStyle
 * delegates to the base only for controls that support IIWBaseWAPControl.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;
using VCL=Elrevia.Vcl;
using WinForms=System.Windows.Forms;
using Dialogs=System.Windows.Forms;
namespace Torrerix.Intraweb {
  using WapInterfaces = Torrerix.Intraweb.Units.WapInterfaces;
  using BaseWAPInterfaces = Torrerix.Intraweb.Units.BaseWAPInterfaces;

  #region Defined Classes
  [TUnitName("Torrerix.Intraweb.XHTMLMPFormLayoutUnit")]
  public class XHTMLMPFormLayout : WMLContainerLayout
  {
    /// <summary>
    /// Backing field for NewLineAftereachControl, set to true by InitControl; this class does not
    /// read it.
    /// </summary>
    internal bool NewLineAfterEachControlFlag;
    protected internal override void InitControl()
    {
      base.InitControl();
      NewLineAfterEachControlFlag = true;
    }
    public override void ProcessControl(ContainerContext AContainerContext, BasePageContext APageContext, IIWBaseWAPComponent AControl)
    {
      TStringList vStyleList = new TStringList();
      try {
        // The control's context is looked up by component name in the container context, and the
        // "as" cast gives null for a context that is not a BaseWAPComponentContext.
        BaseComponentContext vControlContext = AContainerContext.get_ComponentContext(AControl.ComponentName);
        BaseWAPComponentContext vContext = vControlContext as BaseWAPComponentContext;
        WAPTag vComponentTAG = vContext.WapTag;
        // The component name is added under one StringDecryptor key only for input-capable
        // controls whose tag has an empty value under another such key, so a value already present
        // is kept.
        if ((vComponentTAG != null) && AControl.SupportsInput()
          && String.IsNullOrEmpty(vComponentTAG.Params[string.Intern(StringDecryptor.DecryptString("", 581716827))])) {
          vComponentTAG.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 260707948)), AControl.ComponentName);
        }
        // Only controls whose interface instance supports IIWXHTMLMPComponent get the class and
        // style handling below.
        if (BaseInterfaces.SupportsInterface(AControl.InterfaceInstance(), typeof(IIWXHTMLMPComponent).TypeHandle)) {
          IIWXHTMLMPComponent xWXHTML = WapInterfaces.XHTMLMPComponentInterface(AControl.InterfaceInstance());
          if (vComponentTAG != null) {
            // A class already on the tag wins; RenderCSSClass is called only when the class
            // parameter is null or empty.
            if (String.IsNullOrEmpty(vComponentTAG.Params["class"])) {
              vComponentTAG.AddStringParam("class", xWXHTML.RenderCSSClass(null));
            }
            // When this parameter equals the component name plus a fixed suffix, the style goes
            // into the page-level style tag instead of onto the element.
            if (vComponentTAG.Params[string.Intern(StringDecryptor.DecryptString("", 1711132456))]
              == AControl.ComponentName + string.Intern(StringDecryptor.DecryptString("", 1998119238))) {
              PageContextXHTMLMP vPC;
              vPC = APageContext as PageContextXHTMLMP;
              // Builds one rule from fixed text pieces around the component name and the rendered
              // style, then appends it with AddStyle. This branch requires APageContext to be a
              // PageContextXHTMLMP.
              vPC.AddStyle(string.Intern(StringDecryptor.DecryptString("", 1712721976))
                + AControl.ComponentName
                + string.Intern(StringDecryptor.DecryptString("", 425182728))
                + string.Intern(StringDecryptor.DecryptString("", 253182670))
                + xWXHTML.RenderStyle(vContext)
                + string.Intern(StringDecryptor.DecryptString("", 367980672))
                + string.Intern(StringDecryptor.DecryptString("", 85941955)));
            } else {
              // The rendered style goes before the tag's existing style text. With a rendered
              // "color:red;" and an existing "width:10px", the value passed is
              // "color:red;width:10px".
              vComponentTAG.AddStringParam("style", xWXHTML.RenderStyle(vContext) + vComponentTAG.Params["style"]);
            }
          }
        }
      } finally {
        vStyleList.Free();
      }
      // This runs after the try/finally, so the base sees the tag with the added parameters; an
      // exception inside the try skips it.
      base.ProcessControl(AContainerContext, APageContext, AControl);
    }
    public override string RenderStyle(IIWBaseWAPControl AControl)
    {
      string Result = default(string);
      // For a control whose interface instance does not support IIWBaseWAPControl, the result
      // stays at its default, null.
      if ((BaseInterfaces.SupportsInterface(AControl.InterfaceInstance(), typeof(IIWBaseWAPControl).TypeHandle))) {
        IIWBaseWAPControl VBase = BaseWAPInterfaces.BaseWAPControlInterface(AControl.InterfaceInstance());
        Result = base.RenderStyle(AControl);
      }
      return Result;
    }

    #region Properties
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool NewLineAftereachControl
    {
      get
      {
        return NewLineAfterEachControlFlag;
      }
      set
      {
        NewLineAfterEachControlFlag = value;
      }
    }
    #endregion Properties

    [CLSCompliant(false), ComVisible(false)]
    public class XHTMLMPFormLayoutFactory : WMLContainerLayout.WMLContainerLayoutFactory
    {
      public XHTMLMPFormLayoutFactory()
      {
        FInstanceTypeHandle = typeof(XHTMLMPFormLayout).TypeHandle;
        // The parent is the WMLContainerLayout factory singleton, which matches the class's direct
        // base rather than WMLFormLayout.
        FClassParent = WMLContainerLayout.WMLContainerLayoutFactory.Instance172;
      }
      static XHTMLMPFormLayoutFactory()
      {
        Instance178 = new XHTMLMPFormLayout.XHTMLMPFormLayoutFactory();
        RuntimeHelpers.RunClassConstructor(typeof(XHTMLMPFormLayout).TypeHandle);
      }
      public override object CreateInstance()
      {
        object Result;
        Result = new XHTMLMPFormLayout();
        return Result;
      }
      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object Result;
        Result = new XHTMLMPFormLayout(AOwner);
        return Result;
      }
      public static XHTMLMPFormLayout.XHTMLMPFormLayoutFactory Instance178;
    }
    static XHTMLMPFormLayout()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.XHTMLMPFormLayoutUnit).TypeHandle);
    }
    public XHTMLMPFormLayout() : base()
    {
    }
    public XHTMLMPFormLayout(TPlatformComponent AOwner) : base(AOwner)
    {
    }
  }
  #endregion Defined Classes

}
