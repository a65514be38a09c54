/*
 * Holds a set of window options: left, top, width, height, a window name and flags for address
 * bar, menu, resizable, scrollbars and toolbar. The data lives in plain fields behind simple
 * properties. The default constructor sets position and size to -1 with scrollbars and resizing
 * on. The full constructor fills every field from its arguments. The remaining members forward
 * persistence, designer and class-reference calls to TPersistentHelper and TObjectHelper. A nested
 * metaclass creates instances through either constructor.
 */
namespace Torrerix.Intraweb {

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TypeConverter(typeof(URLTargetConverter))]
    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    public class URLTarget : MarshalByRefObject, IDesignPersistent {
        /// <summary>
        /// The setters store values as given with no range checks, so any int, including negatives,
        /// is kept.
        /// </summary>
        protected internal bool FAddressBar;

        protected internal int FHeight;

        protected internal int FLeft;

        protected internal bool FMenu;

        protected internal bool FResizable;

        protected internal bool FScrollbars;

        protected internal bool FToolbar;

        protected internal int FTop;

        protected internal int FWidth;

        /// <summary>
        /// Not set by the default constructor, so it stays null until assigned.
        /// </summary>
        protected internal string FWindowName;

        /// <summary>
        /// TPersistentHelper.Create runs first, before any field is written. Toolbar is not set
        /// here and keeps false. Left, Top, Width and Height start at -1, Resizable and Scrollbars
        /// at true, and Menu and AddressBar at false.
        /// </summary>
        public URLTarget() {
            TPersistentHelper.Create(this);
            this.Left = -1;
            this.Resizable = true;
            this.Scrollbars = true;
            this.Menu = false;
            this.Top = -1;
            this.Width = -1;
            this.Height = -1;
            this.AddressBar = false;
        }

        /// <summary>
        /// Also calls TPersistentHelper.Create first, then writes each argument straight into its
        /// field. None of the parameterless defaults apply, so passing null for AWindowName leaves
        /// WindowName null and passing 0 for AWidth leaves Width 0.
        /// </summary>
        public URLTarget(bool AAddressBar, System.Int32 AHeight, System.Int32 ALeft, bool AMenu, bool AResizable, bool AScrollbars, bool AToolbar, System.Int32 ATop, System.Int32 AWidth, System.String AWindowName) {
            TPersistentHelper.Create(this);
            this.FAddressBar = AAddressBar;
            this.FHeight = AHeight;
            this.FLeft = ALeft;
            this.FMenu = AMenu;
            this.FResizable = AResizable;
            this.FScrollbars = AScrollbars;
            this.FToolbar = AToolbar;
            this.FTop = ATop;
            this.FWidth = AWidth;
            this.FWindowName = AWindowName;
        }

        [Browsable(true)]
        public bool AddressBar {
            get {
                bool Result = this.FAddressBar;
                return Result;
            }

            set {
                this.FAddressBar = value;
            }
        }

        [Browsable(true)]
        public System.Int32 Height {
            get {
                System.Int32 Result = this.FHeight;
                return Result;
            }

            set {
                this.FHeight = value;
            }
        }

        [Browsable(true)]
        public System.Int32 Left {
            get {
                System.Int32 Result = this.FLeft;
                return Result;
            }

            set {
                this.FLeft = value;
            }
        }

        [Browsable(true)]
        public bool Menu {
            get {
                bool Result = this.FMenu;
                return Result;
            }

            set {
                this.FMenu = value;
            }
        }

        [Browsable(true)]
        public bool Resizable {
            get {
                bool Result = this.FResizable;
                return Result;
            }

            set {
                this.FResizable = value;
            }
        }

        [Browsable(true)]
        public bool Scrollbars {
            get {
                bool Result = this.FScrollbars;
                return Result;
            }

            set {
                this.FScrollbars = value;
            }
        }

        [Browsable(true)]
        public bool Toolbar {
            get {
                bool Result = this.FToolbar;
                return Result;
            }

            set {
                this.FToolbar = value;
            }
        }

        [Browsable(true)]
        public System.Int32 Top {
            get {
                System.Int32 Result = this.FTop;
                return Result;
            }

            set {
                this.FTop = value;
            }
        }

        [Browsable(true)]
        public System.Int32 Width {
            get {
                System.Int32 Result = this.FWidth;
                return Result;
            }

            set {
                this.FWidth = value;
            }
        }

        [Browsable(true)]
        public System.String WindowName {
            get {
                System.String Result = this.FWindowName;
                return Result;
            }

            set {
                this.FWindowName = value;
            }
        }

        /// <summary>
        /// Each explicit IDesignPersistent member forwards to a protected virtual method, which in
        /// turn calls TPersistentHelper. A subclass overrides the virtual method to change what the
        /// interface call does.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IDesignPersistent.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IDesignPersistent.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner() {
            MarshalByRefObject Result;

            Result = TPersistentHelper.GetOwner(this);

            return Result;
        }

        MarshalByRefObject IDesignPersistent.GetOwner() {
            MarshalByRefObject Result;

            Result = this.GetOwner();

            return Result;
        }

        /// <summary>
        /// Delegates to TPersistentHelper.Assign with this object as the destination and Source as
        /// the origin.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath() {
            string Result;

            Result = TPersistentHelper.GetNamePath(this);

            return Result;
        }

        public virtual IDesignerNotify GetRootDesigner() {
            IDesignerNotify Result;

            Result = TPersistentHelper.GetRootDesigner(this);

            return Result;
        }

        /// <summary>
        /// Free, ClassType and the static members below forward to TObjectHelper. The static ones
        /// take a URLTargetMetaclass as Self instead of an instance.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference Result;

            Result = TObjectHelper.ClassType(this);

            return Result;
        }

        /// <summary>
        /// Returns whatever TObjectHelper reports for the given metaclass; the other static members
        /// follow the same pattern with their extra argument passed through.
        /// </summary>
        [TMethod(4)]
        public static System.String ClassName(URLTargetMetaclass Self) {
            System.String Result;

            Result = TObjectHelper.ClassName(Self);

            return Result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(URLTargetMetaclass Self, [In] System.String Name) {
            bool Result;

            Result = TObjectHelper.ClassNameIs(Self, Name);

            return Result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(URLTargetMetaclass Self) {
            ClassReference Result;

            Result = TObjectHelper.ClassParent(Self);

            return Result;
        }

        [TMethod(4)]
        public static System.Type ClassInfo(URLTargetMetaclass Self) {
            System.Type Result;

            Result = TObjectHelper.ClassInfo(Self);

            return Result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(URLTargetMetaclass Self, ClassReference AClass) {
            bool Result;

            Result = TObjectHelper.InheritsFrom(Self, AClass);

            return Result;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(URLTargetMetaclass Self, [In] System.String AName) {
            System.Reflection.MemberInfo Result;

            Result = TObjectHelper.MethodAddress(Self, AName);

            return Result;
        }

        [TMethod(4)]
        public static System.String MethodName(URLTargetMetaclass Self, System.Reflection.MemberInfo ACode) {
            System.String Result;

            Result = TObjectHelper.MethodName(Self, ACode);

            return Result;
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class URLTargetMetaclass : ClassReference {
            public static URLTargetMetaclass Instance = new URLTargetMetaclass();

            public URLTargetMetaclass() : base() {
                this.FInstanceTypeHandle = typeof (Torrerix.Intraweb.URLTarget).TypeHandle;
            }

            /// <summary>
            /// Forces URLTarget's own static initialisation, and with it HTMLControls', before the
            /// metaclass is used.
            /// </summary>
            static URLTargetMetaclass() {
                RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.URLTarget).TypeHandle);
            }

            public virtual System.Object CreateInstance() {
                System.Object Result = new Torrerix.Intraweb.URLTarget();
                return Result;
            }

            public virtual System.Object CreateInstance(bool AAddressBar, System.Int32 AHeight, System.Int32 ALeft, bool AMenu, bool AResizable, bool AScrollbars, bool AToolbar, System.Int32 ATop, System.Int32 AWidth, System.String AWindowName) {
                System.Object Result = new Torrerix.Intraweb.URLTarget(AAddressBar, AHeight, ALeft, AMenu, AResizable, AScrollbars, AToolbar, ATop, AWidth, AWindowName);
                return Result;
            }
        }

        /// <summary>
        /// FieldAddress and Dispatch hand this instance and their arguments to TObjectHelper
        /// unchanged.
        /// </summary>
        public object FieldAddress([In] string AName) {
            object Result;

            Result = TObjectHelper.FieldAddress(this, AName);

            return Result;
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Ensures HTMLControls' static initialisation has run before URLTarget is used.
        /// </summary>
        static URLTarget() {
            RuntimeHelpers.RunClassConstructor(typeof (HTMLControls).TypeHandle);
        }
    }
}
