/*
 * Provides the two WAP page contexts used during rendering, both derived from PageContextWAP and
 * disposable. The WML context builds its form, do and body tags in its constructor, nests the form
 * tag inside the do tag, and marks its output as WML. The XHTML-MP context keeps a style tag, and
 * layouts append CSS text to it through AddStyle. Each Dispose frees its tags at most once,
 * guarded by Disposed_. Each nested factory creates a context for a given IWApplication through
 * CreatePageContext.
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
using SysUtils=Elrevia.Vcl.Units.SysUtils;
using Dialogs=System.Windows.Forms;
namespace Torrerix.Intraweb {
  #region Defined Classes
  [TUnitName("Torrerix.Intraweb.WAPRenderContext")]
  public class PageContextWML : PageContextWAP, IDisposable
  {

    #region Properties
    /// <summary>
    /// Read-only access to the do tag built in the constructor; it already contains the form tag.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public WAPTag DoTag
    {
      get
      {
        return WapDoTag;
      }
    }
    /// <summary>
    /// A plain flag that is stored and returned unchanged; this class does not act on it.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool RenderFormTag
    {
      get
      {
        return RenderFormTagFlag;
      }
      set
      {
        RenderFormTagFlag = value;
      }
    }
    #endregion Properties
    #region Fields
    internal bool RenderFormTagFlag;
    internal WAPTag WapDoTag;
    /// <summary>
    /// Set at the end of Dispose so that later calls skip the frees.
    /// </summary>
    protected internal bool Disposed_;
    #endregion Fields

    public PageContextWML(IWApplication AWebApplication) : base(AWebApplication)
    {
      // formTagValue, bodyTagValue and outputTagKind are not declared in this non-partial class,
      // so they are inherited from PageContextWAP. Both the form and do tags are created with
      // CloseTag.ctTrue and ScopeMode.smDefault.
      this.formTagValue = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 597628364)), CloseTag.ctTrue, null, ScopeMode.smDefault);
      // accept-charset is added only when the server controller's CharSet is neither null nor
      // empty, so an unset charset leaves the form tag without it.
      if (!String.IsNullOrEmpty(Global.GServerController.CharSet)) {
        this.formTagValue.AddStringParam("accept-charset", Global.GServerController.CharSet);
      }
      this.WapDoTag = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 153861098)), CloseTag.ctTrue, null, ScopeMode.smDefault);
      {
        WAPTag with_1 = this.WapDoTag;
        // The form tag becomes part of the do tag's contents, so rendering the do tag also renders
        // the form tag.
        with_1.Contents.AddTagAsObject(this.formTagValue, true);
        // Adds three fixed name/value parameters to the do tag, each name and value taken from
        // StringDecryptor.
        with_1.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 1242980629)), string.Intern(StringDecryptor.DecryptString("", 1052451398)));
        with_1.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 518625555)), string.Intern(StringDecryptor.DecryptString("", 1210834996)));
        with_1.AddStringParam(string.Intern(StringDecryptor.DecryptString("", 295475196)), string.Intern(StringDecryptor.DecryptString("", 1237319333)));
      }
      this.bodyTagValue = new WAPTag(string.Intern(StringDecryptor.DecryptString("", 1217393695)), CloseTag.ctTrue, null, ScopeMode.smDefault);
      this.outputTagKind = WAPOutputTagType.wotWML;
    }
    public virtual void Dispose()
    {
      if (!Disposed_) {
        object SysUtilsFreeAndNilParObj1;
        // FreeAndNil takes its ref argument as object, so each field goes through an object
        // temporary and is then cast back; the field ends up with whatever FreeAndNil left in the
        // temporary.
        SysUtilsFreeAndNilParObj1 = formTagValue;
        SysUtils.FreeAndNil(ref SysUtilsFreeAndNilParObj1);
        formTagValue =  SysUtilsFreeAndNilParObj1 as WAPTag;
        object SysUtilsFreeAndNilParObj2;
        SysUtilsFreeAndNilParObj2 = bodyTagValue;
        SysUtils.FreeAndNil(ref SysUtilsFreeAndNilParObj2);
        bodyTagValue =  SysUtilsFreeAndNilParObj2 as WAPTag;
        Disposed_ = true;
      }
    }
    [CLSCompliant(false), ComVisible(false)]
    public class PageContextWMLFactory : PageContextWAP.PageContextClassInfo
    {
      public PageContextWMLFactory()
      {
        FInstanceTypeHandle = typeof(PageContextWML).TypeHandle;
        // Both context factories name the PageContextWAP descriptor as their class parent.
        FClassParent = PageContextWAP.PageContextClassInfo.Descriptor;
      }
      static PageContextWMLFactory()
      {
        // C# runs this constructor on the first access to Instance105. It then forces
        // PageContextWML's static constructor, which forces static initialization of the
        // WAPRenderContext unit type.
        Instance105 = new PageContextWML.PageContextWMLFactory();
        RuntimeHelpers.RunClassConstructor(typeof(PageContextWML).TypeHandle);
      }
      public override object CreatePageContext(IWApplication AWebApplication)
      {
        object Result;
        Result = new PageContextWML(AWebApplication);
        return Result;
      }
      public static PageContextWML.PageContextWMLFactory Instance105;
    }
    static PageContextWML()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WAPRenderContext).TypeHandle);
    }
  }

  [TUnitName("Torrerix.Intraweb.WAPRenderContext")]
  public partial class PageContextXHTMLMP : PageContextWAP, IDisposable
  {

    #region Properties
    /// <summary>
    /// Exposes WapStyleTag, the tag that AddStyle appends to.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public WAPTag StyleTag
    {
      get
      {
        return WapStyleTag;
      }
    }
    #endregion Properties
    #region Fields
    internal WAPTag WapStyleTag;
    protected internal bool Disposed_;
    #endregion Fields

    public virtual void Dispose()
    {
      // Frees the style, form and body tags in that order, at most once, using the same
      // object-temporary pattern as the WML context.
      if (!Disposed_) {
        object SysUtilsFreeAndNilParObj1;
        SysUtilsFreeAndNilParObj1 = WapStyleTag;
        SysUtils.FreeAndNil(ref SysUtilsFreeAndNilParObj1);
        WapStyleTag =  SysUtilsFreeAndNilParObj1 as WAPTag;
        object SysUtilsFreeAndNilParObj2;
        SysUtilsFreeAndNilParObj2 = formTagValue;
        SysUtils.FreeAndNil(ref SysUtilsFreeAndNilParObj2);
        formTagValue =  SysUtilsFreeAndNilParObj2 as WAPTag;
        object SysUtilsFreeAndNilParObj3;
        SysUtilsFreeAndNilParObj3 = bodyTagValue;
        SysUtils.FreeAndNil(ref SysUtilsFreeAndNilParObj3);
        bodyTagValue =  SysUtilsFreeAndNilParObj3 as WAPTag;
        Disposed_ = true;
      }
    }
    public void AddStyle(string AStyle)
    {
      // Each call appends to the style tag's contents, so repeated calls build up style text in
      // call order.
      WapStyleTag.Contents.AddText(AStyle, false);
    }
    [CLSCompliant(false), ComVisible(false)]
    public class PageContextXHTMLMPFactory : PageContextWAP.PageContextClassInfo
    {
      public PageContextXHTMLMPFactory()
      {
        FInstanceTypeHandle = typeof(PageContextXHTMLMP).TypeHandle;
        FClassParent = PageContextWAP.PageContextClassInfo.Descriptor;
      }
      static PageContextXHTMLMPFactory()
      {
        // C# runs this constructor on the first access to Instance106. It then forces static
        // initialization of PageContextXHTMLMP and of the WAPRenderContext unit type.
        Instance106 = new PageContextXHTMLMP.PageContextXHTMLMPFactory();
        RuntimeHelpers.RunClassConstructor(typeof(PageContextXHTMLMP).TypeHandle);
      }
      public override object CreatePageContext(IWApplication AWebApplication)
      {
        object Result;
        Result = new PageContextXHTMLMP(AWebApplication);
        return Result;
      }
      public static PageContextXHTMLMP.PageContextXHTMLMPFactory Instance106;
    }
    static PageContextXHTMLMP()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WAPRenderContext).TypeHandle);
    }
  }
  #endregion Defined Classes

}
