/*
 * Describes a resource given either by a local file name or by a URL. The setters keep the two
 * exclusive: assigning a non-empty value to one clears the other, and every assignment raises the
 * single OnChange handler. Location turns whichever is set into an address, building one from the
 * file path under a base URL or returning the stored URL. At run time, reading Filename applies a
 * fixed string replacement to the stored name, which is skipped in design mode. The remaining
 * members hand persistence and TObject-style queries to helper classes, and FileReferenceConverter
 * lets a property grid expand the object into its properties.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.FileReferenceUnit")] [TypeConverter(typeof(FileReferenceConverter))] public class FileReference : MarshalByRefObject, IDesignPersistent {
        protected internal string FFilename;
        /// <summary>
        /// Single handler slot: adding to OnChange replaces the stored handler instead of combining
        /// handlers.
        /// </summary>
        protected internal TNotifyEvent FOnChange;
        protected internal string FURL;
 
        [Browsable(false)]
        internal bool IsEmpty { get { return string.IsNullOrEmpty(FFilename) && string.IsNullOrEmpty(FURL); } }
        internal void SetUrl(string AValue) {
           // A null or empty URL leaves the file name alone, so clearing the URL never clears
           // both.
           if ((AValue ?? "").Length > 0) FFilename = "";
           FURL = AValue;
           DoChange();
       }

        protected internal virtual void AssignTo(MarshalByRefObject ADest) {
            // For another FileReference, both raw fields are written directly, bypassing the
            // setters, so the destination gets exactly this pair and raises OnChange once.
            // Filename is read through its getter, so at run time the copied name already carries
            // the replacement.
            if (ADest is FileReference) {
                FileReference FileRefDest = ADest as FileReference;
                FileRefDest.FFilename = Filename;
                FileRefDest.FURL = URL;
                FileRefDest.DoChange();
            }
            else TPersistentHelper.AssignTo(this, ADest);
        }
        void IDesignPersistent.AssignTo(MarshalByRefObject ADest) { AssignTo(ADest); }
        
        protected internal void DoChange() {
            // Does nothing when no handler is attached.
            if (FOnChange != null) FOnChange(this);
        }
        protected internal string GetFilename() {
            string result;
            // With no server controller, or in design mode, the name comes back exactly as stored.
            if (Global.GServerController == null || Global.GServerController.IsDesignMode) result = FFilename;
            else result = SysUtils.StringReplace(FFilename, string.Intern(StringDecryptor.DecryptString("", 1400597744)), string.Intern(StringDecryptor.DecryptString("", 333147302)), TReplaceFlags.rfReplaceAll);
            return result;
        }
        protected internal void SetFilename(string AValue) {
            // A null or empty name leaves the URL untouched.
            if (AValue != null && AValue.Length > 0) FURL = "";
            FFilename = AValue;
            DoChange();
        }
        
        public FileReference() : base() {
            Elrevia.Vcl.TPersistentHelper.Create(this);
            FFilename = "";
            FURL = "";
        }
        /// <summary>
        /// Stores both values as given, without clearing either or raising OnChange, so this
        /// constructor can leave both set.
        /// </summary>
        public FileReference(string AFilename, string AURL) : base() {
            Elrevia.Vcl.TPersistentHelper.Create(this);
            FFilename = AFilename;
            FURL = AURL;
        }
        
        public string Location(string AURLBase) {
            string result;
            // A non-empty Filename takes precedence; otherwise the URL is returned as stored, and
            // it may be empty.
            if (Filename != null && Filename.Length > 0) {
                string fileName = Filename;
                string file = fileName;
                // Fetch works on the copy held in file and is called only when a server controller
                // exists; without one, the full name goes on to the checks below.
                if (Global.GServerController != null) SWStrings.Fetch(ref file, Global.GServerController.FilesDir, true, false);
                // An empty remainder falls back to the bare file name. A non-empty one gets its
                // backslashes turned into forward slashes so it fits in a URL: base "/files/" with
                // remainder "img\a.png" gives "/files/img/a.png".
                if (string.IsNullOrEmpty(file)) file = SysUtils.ExtractFileName(fileName);
                else file = SysUtils.StringReplace(file, "\\", "/", TReplaceFlags.rfReplaceAll);
                result = AURLBase + file;
            }
            else result = URL;
            return result;
        }
        
        /// <summary>
        /// The accessors are synchronized on the instance, so reads and writes of the handler from
        /// different threads do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnChange() { TNotifyEvent result = FOnChange; return result; }
        [MethodImpl(MethodImplOptions.Synchronized)] public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
        /// <summary>
        /// Removing clears the slot only if the given handler is the one stored; removing any other
        /// handler leaves the slot as it is.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object) get_OnChange() == (object) value) set_OnChange(null);
    } }

        /// <summary>
        /// Both properties go through the setters above, so designer edits keep file name and URL
        /// exclusive.
        /// </summary>
        [Browsable(true)] [Editor("System.Windows.Forms.Design.FileNameEditor, System.Design", typeof(UITypeEditor))] [DefaultValue("")] public string Filename { get { string result = GetFilename(); return result; } set { SetFilename(value); } }
        [DefaultValue("")] [Browsable(true)] public string URL { get { string result = FURL; return result; } set { SetUrl(value); } }

        /// <summary>
        /// The persistence and identity members from here on pass straight to TPersistentHelper and
        /// TObjectHelper.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) {
            Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }
        void IDesignPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        
        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }
        MarshalByRefObject IDesignPersistent.GetOwner() { return GetOwner(); }

        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }
        
        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// These class-level queries take the factory singleton as Self, standing for the class
        /// instead of an instance.
        /// </summary>
        [TMethod(4u)] public static string ClassName(FileReferenceFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)] public static bool ClassNameIs(FileReferenceFactory Self, string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)] [return: TAliasType(typeof(ClassReference))] public static ClassReference ClassParent(FileReferenceFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)] public static Type ClassInfo(FileReferenceFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)] public static bool InheritsFrom(FileReferenceFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)] public static System.Reflection.MemberInfo MethodAddress(FileReferenceFactory Self, string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)] public static string MethodName(FileReferenceFactory Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress(string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static FileReference() { RuntimeHelpers.RunClassConstructor(typeof(Units.FileReferenceUnit).TypeHandle); }
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)] public class FileReferenceFactory : ClassReference {
            public FileReferenceFactory() { FInstanceTypeHandle = typeof( FileReference ).TypeHandle; }
            /// <summary>
            /// The singleton Instance is built when the factory type is first used. It creates
            /// FileReference objects either empty or with both values supplied.
            /// </summary>
            static FileReferenceFactory() { Instance = new FileReferenceFactory(); RuntimeHelpers.RunClassConstructor(typeof(FileReference).TypeHandle); }
            public static FileReferenceFactory Instance;
            public virtual object CreateInstance() { object result = new FileReference(); return result; }
            public virtual object CreateInstance(string AFilename, string AURL) { object result = new FileReference(AFilename, AURL); return result; }
        }
    }
    /// <summary>
    /// Tells a property grid that FileReference values expand, and lists FileReference's own
    /// properties filtered by the given attributes, whatever the context or value.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.FileReferenceConverterUnit")] public class FileReferenceConverter : TypeConverter {
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) { bool result = true; return result; } 
        public override PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, params Attribute[] attributes) { PropertyDescriptorCollection result = TypeDescriptor.GetProperties(typeof(FileReference), attributes); return result; }
        static FileReferenceConverter() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FileReferenceConverterUnit).TypeHandle); }
        public FileReferenceConverter() { }
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)] public class FileReferenceConverterFactory : ClassReference { 
            public FileReferenceConverterFactory() { FInstanceTypeHandle = typeof( FileReferenceConverter ).TypeHandle; }
            static FileReferenceConverterFactory() { Instance = new FileReferenceConverterFactory(); RuntimeHelpers.RunClassConstructor(typeof(FileReferenceConverter).TypeHandle); }
            public static FileReferenceConverterFactory Instance;
            public virtual object CreateInstance() { object result = new FileReferenceConverter(); return result; }
        }
    }
}
