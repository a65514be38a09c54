/*
 * Holds the state shared by URL-style link controls: a window-options object, an address string
 * and two flags, TerminateApp and UseTarget, whose setters clear one when the other is turned on.
 * InitControl creates the options object and clears the address. Dispose frees that object before
 * the base teardown runs. The nested factory creates instances for the platform's class-reference
 * machinery, chaining to the LinkBase factory.
 */
namespace Torrerix.Intraweb {

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    public class CustomURL : LinkBase {
        /// <summary>
        /// Created in InitControl and freed in Dispose, so whatever object is stored here when the
        /// control is disposed is freed with it, including one assigned through TargetOptions.
        /// </summary>
        protected internal URLTarget FTargetOptions;

        protected internal bool FTerminateApp;

        protected internal bool FUseTarget;

        /// <summary>
        /// Set to an empty string by InitControl; the URL subclass reads and writes it through
        /// Address.
        /// </summary>
        protected internal string FURL;

        /// <summary>
        /// Turning TerminateApp on clears UseTarget; turning it off leaves UseTarget as it is. For
        /// example, setting UseTarget true and then TerminateApp true leaves UseTarget false.
        /// </summary>
        protected internal void SetTerminateApp([In] bool AValue) {
            this.FTerminateApp = AValue;

            if (AValue) {
                this.FUseTarget = false;
            }
        }

        /// <summary>
        /// Mirror of SetTerminateApp: setting true clears FTerminateApp, so after either setter
        /// runs with true only that one flag is set.
        /// </summary>
        protected internal void SetUseTarget([In] bool AValue) {
            this.FUseTarget = AValue;

            if (AValue) {
                this.FTerminateApp = false;
            }
        }

        /// <summary>
        /// Adds nothing to the base hook-up; the override keeps the call chain in place for
        /// subclasses.
        /// </summary>
        protected internal override void HookEvents(PageContext40 AContext, ScriptEvents AScriptEvents) {
            base.HookEvents(AContext, AScriptEvents);
        }

        protected internal override void InitControl() {
            base.InitControl();
            this.FTargetOptions = new URLTarget();
            this.FURL = "";
        }

        protected override void Dispose(bool ADispose) {
            object Accessor_0;

            // FreeAndNil takes its argument by reference as object, so the field is copied into a
            // local, freed and nulled there, and the null is written back before base.Dispose
            // runs.
            Accessor_0 = this.FTargetOptions;
            SysUtils.FreeAndNil(ref Accessor_0);
            this.FTargetOptions = (URLTarget)Accessor_0;
            base.Dispose(ADispose);
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public URLTarget TargetOptions {
            get {
                URLTarget Result = this.FTargetOptions;

                return Result;
            }

            set {
                this.FTargetOptions = value;
            }
        }

        [Browsable(true)]
        public bool TerminateApp {
            get {
                bool Result = this.FTerminateApp;

                return Result;
            }

            [param: In]
            set {
                this.SetTerminateApp(value);
            }
        }

        [Browsable(true)]
        public bool UseTarget {
            get {
                bool Result = this.FUseTarget;

                return Result;
            }

            [param: In]
            set {
                this.SetUseTarget(value);
            }
        }

        /// <summary>
        /// Forces the HTMLControls type's static initialisation to run before any CustomURL member
        /// is used.
        /// </summary>
        static CustomURL() {
            RuntimeHelpers.RunClassConstructor(typeof (HTMLControls).TypeHandle);
        }

        public CustomURL() : base() {
        }

        public CustomURL(TPlatformComponent AOwner) : base(AOwner) {
        }

        /// <summary>
        /// Factory and class reference for CustomURL: its constructor records the type handle and
        /// points FClassParent at the LinkBase factory so parent lookups walk up the link
        /// hierarchy, and both CreateInstance overloads return a new CustomURL, with or without an
        /// owner.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CustomURLMetaclass : LinkBase.LinkControlFactory {
            public static CustomURLMetaclass Instance = new CustomURLMetaclass();

            public CustomURLMetaclass() : base() {
                this.FInstanceTypeHandle = typeof (Torrerix.Intraweb.CustomURL).TypeHandle;
                this.FClassParent = LinkBase.LinkControlFactory.Instance;
            }

            static CustomURLMetaclass() {
                RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.CustomURL).TypeHandle);
            }

            public override System.Object CreateInstance() {
                System.Object Result = new Torrerix.Intraweb.CustomURL();
                return Result;
            }

            public override System.Object CreateInstance(TPlatformComponent AOwner) {
                System.Object Result = new Torrerix.Intraweb.CustomURL(AOwner);
                return Result;
            }
        }
    }
}
