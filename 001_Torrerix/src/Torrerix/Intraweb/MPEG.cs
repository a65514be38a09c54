/*
 * Plays an MPEG file through the object element settings inherited from CustomObject. InitControl
 * creates a FileReference owned by the control and attaches DoFileReferenceChange to its OnChange
 * event. At run time that handler rebuilds CodeBase from the server controller's FilesURL and sets
 * Data to CodeBase plus the file's name. RenderHTML adds a SRC attribute only when RenderEMBED is
 * true, which InitControl turns off by default. The inherited settings are re-declared with
 * Browsable(true) and forward to the base properties so they show in the property browser.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
  [System.Drawing.ToolboxBitmapAttribute(typeof(MPEG), "MPEG.bmp")]
  [ToolboxItem(true)]
  [TUnitName("Torrerix.Intraweb.CompMPEG")]
  public class MPEG : CustomObject
  {
    protected internal FileReference FMPEGFile;

    /// <summary>
    /// Assign copies into the existing FileReference instead of replacing it, so the OnChange
    /// handler attached in InitControl stays connected. Value must not be null, since Location is
    /// called on it. FFileReference gets the file's location under FilesURL.
    /// </summary>
    protected internal void SetMPEGFile([In] FileReference Value)
    {
      FMPEGFile.Assign(Value);
      FFileReference = Value.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL);
    }

    protected internal void DoFileReferenceChange(Object Sender)
    {
      ServerControllerBase controller;
      // Skipped while designing, so design-time edits leave CodeBase and Data as set in the
      // designer.
      if ((ComponentState & TComponentState.csDesigning) == 0)
      {
        controller = Torrerix.Intraweb.Units.Global.GServerController;
        CodeBase = controller.FilesURL;
        // An empty FilesURL falls back to a fixed path string returned by StringDecryptor.
        if (String.IsNullOrEmpty(CodeBase)) CodeBase = string.Intern(StringDecryptor.DecryptString("", 789339401));
        // Strips one leading slash so the path is relative; CodeBase must not be empty here,
        // because index 0 is read.
        if (CodeBase[0] == '/') CodeBase = CodeBase.Substring(1);
        // Pos is 1-based, so a result other than 1 means CodeBase does not start with that string,
        // and "../" is prepended. Example: FilesURL "/files/" becomes "files/" and then
        // "../files/" when it lacks that start.
        if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 954494698)), CodeBase) != 1) CodeBase = "../" + CodeBase;
        // Only the file name is kept: with Filename "C:\media\clip.mpg", Data becomes
        // "../files/clip.mpg" in the example above.
        Data = CodeBase + SysUtils.ExtractFileName(MPEGFile.Filename);
      }
    }

    protected internal override void InitControl()
    {
      base.InitControl();
      FMPEGFile = new FileReference();
      // Runs after base.InitControl has set RenderEMBED to true, so MPEG renders no SRC unless
      // RenderEMBED is turned back on.
      RenderEMBED = false;
      // Subscribing here ties the CodeBase and Data updates to every change of the file reference.
      FMPEGFile.OnChange += DoFileReferenceChange;
    }

    protected override void Dispose(Boolean ADispose)
    {
      // Frees the file reference through a local because FreeAndNil needs a reference, leaving
      // FMPEGFile null before the base class frees its own parts.
      object obj = FMPEGFile;
      SysUtils.FreeAndNil(ref obj);
      FMPEGFile = obj as FileReference;
      base.Dispose(ADispose);
    }

    public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
    {
      HTMLTag tag;

      tag = base.RenderHTML(AContext);
      // When RenderEMBED is on, the SRC attribute and FFileReference both get the file location
      // under FilesURL, computed twice from the same inputs.
      if (RenderEMBED)
      {
        tag.AddStringParam("SRC", MPEGFile.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL));
        FFileReference = MPEGFile.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL);
      }
      return tag;
    }

    #region Published declarations

    /// <summary>
    /// Content visibility makes the designer serialize the FileReference's own properties rather
    /// than a new object, which matches the setter's copy-in Assign.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public FileReference MPEGFile
    {
      get
      {
        FileReference result;

        result = FMPEGFile;
        return result;
      }
      [param: In]
      set
      {
        SetMPEGFile(value);
      }
    }

    /// <summary>
    /// Same property as in CustomObject, re-declared only to switch Browsable to true; the
    /// re-declarations below follow the same pattern.
    /// </summary>
    [Browsable(true)]
    public string Archive
    {
      get
      {
        string result;

        result = base.Archive;
        return result;
      }
      set
      {
        base.Archive = value;
      }
    }

    [Browsable(true)]
    public string ClassID
    {
      get
      {
        string result;

        result = base.ClassID;
        return result;
      }
      set
      {
        base.ClassID = value;
      }
    }

    [Browsable(true)]
    public string CodeBase
    {
      get
      {
        string result;

        result = base.CodeBase;
        return result;
      }
      set
      {
        base.CodeBase = value;
      }
    }

    [Browsable(true)]
    public string CodeType
    {
      get
      {
        string result;

        result = base.CodeType;
        return result;
      }
      set
      {
        base.CodeType = value;
      }
    }

    [Browsable(true)]
    public string Data
    {
      get
      {
        string result;

        result = base.Data;
        return result;
      }
      set
      {
        base.Data = value;
      }
    }

    [Browsable(true)]
    public Boolean Declare
    {
      get
      {
        Boolean result;

        result = base.Declare;
        return result;
      }
      set
      {
        base.Declare = value;
      }
    }

    [Browsable(true)]
    public string FriendlyName
    {
      get
      {
        string result;

        result = base.FriendlyName;
        return result;
      }
      set
      {
        base.FriendlyName = value;
      }
    }

    [Browsable(true)]
    public string ObjectType
    {
      get
      {
        string result;

        result = base.ObjectType;
        return result;
      }
      set
      {
        base.ObjectType = value;
      }
    }

    [Browsable(true)]
    public string PluginsPage
    {
      get
      {
        string result;

        result = base.PluginsPage;
        return result;
      }
      set
      {
        base.PluginsPage = value;
      }
    }

    [Browsable(true)]
    public Boolean RenderEMBED
    {
      get
      {
        Boolean result;

        result = base.RenderEMBED;
        return result;
      }
      set
      {
        base.RenderEMBED = value;
      }
    }

    [Browsable(true)]
    public Boolean StandBy
    {
      get
      {
        Boolean result;

        result = base.StandBy;
        return result;
      }
      set
      {
        base.StandBy = value;
      }
    }
    #endregion

    public MPEG()
      : base()
    {
    }

    public MPEG(TPlatformComponent AOwner)
      : base(AOwner)
    {
    }

    #region RTTI support
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MPEGFactory : CustomObject.CustomObjectFactory
    {
      /// <summary>
      /// Shared factory instance, linked to CustomObject's Instance3 as its parent class reference.
      /// </summary>
      public static MPEG.MPEGFactory Instance100;

      public MPEGFactory()
      {
        FInstanceTypeHandle = typeof(MPEG).TypeHandle;
        FClassParent = CustomObject.CustomObjectFactory.Instance3;
      }

      static MPEGFactory()
      {
        Instance100 = new MPEG.MPEGFactory();
        RuntimeHelpers.RunClassConstructor(typeof(MPEG).TypeHandle);
      }

      public override object CreateInstance()
      {
        object result;

        result = new MPEG();
        return result;
      }

      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object result;

        result = new MPEG(AOwner);
        return result;
      }
    };

    /// <summary>
    /// Runs the CompMPEG unit's static constructor before MPEG is first used.
    /// </summary>
    static MPEG()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.CompMPEG).TypeHandle);
    }
    #endregion
  }
}
