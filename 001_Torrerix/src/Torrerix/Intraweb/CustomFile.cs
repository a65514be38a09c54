/*
 * Implements a web form file-upload control. The framework hands a posted file to SetFileValue,
 * which keeps a THTTPFile belonging to the control, and SetValue records the posted file name.
 * Server code then reads ContentType or the size, or writes the content out through SaveToFile or
 * SaveToStream; each of these does nothing while no file is held. Rendering adds a background
 * colour to the base style only when one is set, and the colour setters invalidate the control so
 * it is redrawn. FileUpload only republishes inherited properties for the designer, and each class
 * has a factory singleton that creates instances through the class-reference system.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

using new_AnsiString = System.String;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.CompEdit")] public partial class CustomFile : CustomControl, IIWInputControl, IIWSubmitControl {
        /// <summary>
        /// Last value handed to Submit, returned unchanged by GetSubmitParam.
        /// </summary>
        protected internal string FSubmitParam;
        protected internal Color FBGColor;
        protected internal Color FFrameBGColor;
        protected internal new_AnsiString FContentType;
        protected internal new_AnsiString FFileName;
        protected internal int FButtonHeight;
        /// <summary>
        /// Uploaded file owned by this control: null until SetFileValue receives a file, and
        /// released in SetFileValue and Dispose.
        /// </summary>
        protected internal THTTPFile FFile;
  
        protected internal new_AnsiString GetContentType() {
            new_AnsiString result = "";
            // Gives an empty string while no file has been posted, so callers need not check for
            // null.
            if (FFile != null) result = FFile.ContentType;
            return result;
        }
        
        protected internal int GetSize() {
            int result = 0;
            // Gives 0 while no file has been posted.
            if (FFile != null) result = (int) FFile.Stream.Size;
            return result;
        }
        protected internal virtual void SetValue(string AValue) {
            // The parent is told before the field changes, so its handler still sees the old
            // FFileName in the field and the new name as the argument.
            if (BaseInterfaces.RequiresUpdateNotification(Parent)) {
                BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
            }
            FFileName = AValue;
        }
        /// <summary>
        /// Interface calls land in the virtual SetValue, so subclass overrides also receive them.
        /// </summary>
        void IIWInputControl.SetValue(string AValue) { SetValue(AValue); }
        protected internal override void SetFileValue(THTTPFile AFile) {
            // FreeAndNil takes an object by reference, so the held file passes through an
            // object-typed local and the result is cast back into FFile. The previous file is
            // released on every call, so a null AFile leaves the control with no file.
            object file = FFile;
            SysUtils.FreeAndNil(ref file);
            FFile = file as THTTPFile;
            if (AFile != null) {
                // The control keeps a THTTPFile of its own, built from AFile, instead of the
                // caller's instance, because it releases FFile itself.
                FFile = new THTTPFile(AFile);
            }
        }
        
        /// <summary>
        /// Defaults are 260 by 80 pixels, a 21-pixel button, and clNone for both colours, which
        /// RenderStyle treats as no colour.
        /// </summary>
        protected internal override void InitControl() {
            base.InitControl();
            Width = 260;
            Height = 80;
            FFile = null;
            RenderSize = true;
            ControlEncode = ControlEncode.ceHTMLEncode;
            FBGColor = ColorUnit.fromTColor(TColor.clNone);
            FFrameBGColor = ColorUnit.fromTColor(TColor.clNone);
            FButtonHeight = 21;
        }
        
        protected internal override void Submit(string AValue) {
            FSubmitParam = AValue;
        }
        
        protected internal void DoUploadButtonChange(object Sender) {
            Invalidate();
        }
        protected internal void SetBGColor(Color Value) {
            // Only an actual change triggers a redraw.
            if (FBGColor != Value) {
                FBGColor = Value;
                Invalidate();
            }
        }
        protected internal  void SetFrameBGColor(Color Value) {
            // Redraws on every assignment, whether or not the colour changed.
            FFrameBGColor = Value;
            Invalidate();
        }
        
        /// <summary>
        /// Releases the held file before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool ADispose) {
            object file = FFile;
            SysUtils.FreeAndNil(ref file);
            FFile = file as THTTPFile;
            base.Dispose(ADispose);
        }
        
        public override new_AnsiString RenderStyle(BaseHTMLComponentContext AContext) {
            // The base style is followed by a fixed interned string before any colour is appended.
            new_AnsiString result = base.RenderStyle(AContext) + string.Intern(StringDecryptor.DecryptString("", 324785616));
            // While BGColor stays at its clNone default, no background-color declaration is
            // emitted; any other colour is written in RGB form followed by "; ".
            if (ColorUnit.toTColor(FBGColor) != TColor.clNone) result += "background-color: " + ColorUnit.ColorToRGBString(FBGColor) + "; ";
            return result;
        }
        
        public new_AnsiString GetSubmitParam() {
            new_AnsiString result = FSubmitParam;
            return result;
        }
        
        public void SaveToFile([System.Runtime.InteropServices.DefaultParameterValue("")] new_AnsiString AFilename) {
            // A null or empty name falls back to the file-name part of Filename, so a posted
            // "C:\docs\a.txt" is saved under "a.txt".
            if (string.IsNullOrEmpty(AFilename)) AFilename = SysUtils.ExtractFileName(Filename);
            if (FFile != null) FFile.SaveToFile(AFilename);
        }
        
        public void SaveToStream(TStream AStream) {
            // Does nothing while no file has been posted.
            if (FFile != null) FFile.SaveToStream(AStream);
        }

        [Browsable(false)]
        public new_AnsiString ContentType { get { return GetContentType(); } }
        [Browsable(false)]
        public new_AnsiString Filename { get { return FFileName; } }
        /// <summary>
        /// Setting ButtonHeight only stores the value and does not invalidate the control.
        /// </summary>
        [Browsable(false)]
        public int ButtonHeight { get { return FButtonHeight; } set { FButtonHeight = value; } }
        [Browsable(false)]
        public Color BGColor { get { return FBGColor; } set { SetBGColor(value); } }
        [Browsable(false)]
        public Color FrameBGColor { get { return FFrameBGColor; } set { SetFrameBGColor(value); } }

        [Browsable(true)]
        new public int TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }

        /// <summary>
        /// Runs the CompEdit unit's class constructor before this class is first used.
        /// </summary>
        static CustomFile() { RuntimeHelpers.RunClassConstructor(typeof(Units.CompEdit).TypeHandle); }
        public CustomFile() { }
        public CustomFile(TPlatformComponent AOwner) : base(AOwner) { }
        /// <summary>
        /// Returns the base submit procedure unchanged, so that IIWSubmitControl can be implemented
        /// explicitly just below.
        /// </summary>
        protected internal TSubmitProc getSubmitProc() {
            TSubmitProc result = base.getSubmitProc();
            return result;
        }
         TSubmitProc IIWSubmitControl.getSubmitProc() { return getSubmitProc(); }
        /// <summary>
        /// These accessor-style wrappers for ControlEncode, Editable and NonEditableAsLabel pass
        /// straight through to the base members, as do the two overrides after them.
        /// </summary>
        public ControlEncode get_ControlEncode() {
            ControlEncode result = base.ControlEncode;
            return result;
        }
        public void set_ControlEncode(ControlEncode AValue) {
            base.ControlEncode = AValue;
        }
        protected internal bool get_Editable() {
            bool result = base.Editable;
            return result;
        }
        
        protected internal override void set_Editable(bool aValue) {
            base.set_Editable(aValue);
        }
        protected internal bool get_NonEditableAsLabel() {
            bool result = base.NonEditableAsLabel;
            return result;
        }
        protected internal void set_NonEditableAsLabel(bool AValue) {
            base.NonEditableAsLabel = AValue;
        }
        protected internal override void GetInputControlNames(TStringList ANames) {
            base.GetInputControlNames(ANames);
        }
        protected internal override bool IsForThisControl(new_AnsiString AName) {
            bool result = base.IsForThisControl(AName);
            return result;
        }
        /// <summary>
        /// Class-reference factory that records CustomFile as its instance type and
        /// CustomControlClass.Instance2 as its parent entry, so class-parent lookups walk up the
        /// control hierarchy.
        /// </summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)] public class CustomFileFactory : CustomControl.CustomControlClass {
            public CustomFileFactory() : base() { this.FInstanceTypeHandle = typeof( CustomFile ).TypeHandle;
                FClassParent = CustomControl.CustomControlClass.Instance2; }
            /// <summary>
            /// The singleton Instance49 is created when the factory type is first touched.
            /// CustomFile's static constructor runs as well, and that in turn runs the CompEdit
            /// unit's.
            /// </summary>
            static CustomFileFactory() { Instance49 = new CustomFileFactory(); RuntimeHelpers.RunClassConstructor(typeof(CustomFile).TypeHandle); }
            public static CustomFileFactory Instance49;
            public override object CreateInstance() { object result = new CustomFile(); return result; }
            
            public override object CreateInstance(TPlatformComponent AOwner) { object result = new CustomFile(AOwner); return result; }
        }
    }
}
namespace Torrerix.Intraweb {
    /// <summary>
    /// Makes the upload control available in the toolbox. Each property below re-declares a base
    /// property with Browsable(true) so the designer lists it, and forwards get and set unchanged.
    /// </summary>
    [ToolboxItem(true)] [TUnitName("Torrerix.Intraweb.CompEdit")] [ToolboxBitmap(typeof(FileUpload), "FileUpload.bmp")] public class FileUpload : CustomFile {
        [Browsable(true)] new public bool Enabled { get { bool result = base.Enabled; return result; } set { base.Enabled = value; } }
        [Browsable(true)] new public new_AnsiString FriendlyName { get { new_AnsiString result = base.FriendlyName; return result; } set { base.FriendlyName = value; } }
        [Browsable(true)] new public WebFont WebFont { get { WebFont result = base.WebFont; return result; } set { base.WebFont = value;; } }
        [Browsable(true)] new public Color BGColor { get { Color result = base.BGColor; return result; } set { base.BGColor = value; } }
        [Browsable(true)] new public int ButtonHeight { get { int result = base.ButtonHeight; return result; } set { base.ButtonHeight = value; } }
        [Browsable(true)] new public Color FrameBGColor { get { Color result = base.FrameBGColor; return result; } set { base.FrameBGColor = value; } }

        static FileUpload() { RuntimeHelpers.RunClassConstructor(typeof(Units.CompEdit).TypeHandle); }
        public FileUpload() { }
        public FileUpload(TPlatformComponent AOwner) : base(AOwner) { }
        
        /// <summary>
        /// Follows the same pattern as CustomFileFactory, with CustomFileFactory.Instance49 as
        /// parent, so FileUpload's class chain leads to CustomFile.
        /// </summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)] public class FileUploadFactory : CustomFile.CustomFileFactory {
            public FileUploadFactory() : base() { this.FInstanceTypeHandle = typeof( FileUpload ).TypeHandle;
                FClassParent = CustomFile.CustomFileFactory.Instance49; }
            static FileUploadFactory() { Instance79 = new FileUploadFactory(); RuntimeHelpers.RunClassConstructor(typeof(FileUpload).TypeHandle); }
            public static FileUploadFactory Instance79;
            public override object CreateInstance() { object result = new FileUpload(); return result; }
            
            public override object CreateInstance(TPlatformComponent AOwner) { object result = new FileUpload(AOwner); return result; }
        }
    }
}
