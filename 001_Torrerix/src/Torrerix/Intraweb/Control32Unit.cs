/*
 * CustomControl32 is an HTML 3.2 web control that hands most rendering and input queries to an
 * HTML32ControlImplementation, which InitializeImplementation creates and the base class keeps in
 * BaseHTMLControlImplementation. The nested factories create instances for the component
 * framework. Their static constructors force the class and then the unit type to initialise, so
 * loading a factory loads the whole chain. Most remaining members re-expose base members as
 * protected internal, and the explicit interface implementations route to them. Submit and
 * SetFileValue are empty virtual hooks for subclasses, and getSubmitProc hands Submit out as a
 * delegate.
 */
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.Control32Unit")]
    [ToolPalette("IntraWeb 3.2 Controls")]
    [ToolboxItemFilter("AppForm32")]
    public partial class CustomControl32 : BaseHTMLControl, IIWHTML32Control, IIWHTML32Component, IIWBaseHTMLComponent, IIWBaseComponent, IIWBaseHTMLControl {
        /// <summary>
        /// Factory that the component framework uses to create CustomControl32 instances, with or
        /// without an owner component.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CustomControl32Factory : BaseHTMLControl.BaseHTMLControlFactory {
            /// <summary>
            /// Set once by the static constructor below, so it exists before any instance is
            /// created through the factory.
            /// </summary>
            public static CustomControl32Factory Prototype;
            
            public CustomControl32Factory(): base() {
                FInstanceTypeHandle = typeof(CustomControl32).TypeHandle;
                // Links this factory to the base control's factory, which forms the parent chain
                // of class factories.
                FClassParent = BaseHTMLControlFactory.DefaultInstance;
            }
            
            static CustomControl32Factory() {
                Prototype = new CustomControl32Factory();
                // Runs CustomControl32's static constructor, which in turn initialises the
                // Control32Unit type, so touching the factory is enough to initialise everything
                // this control depends on.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomControl32).TypeHandle);
            }
            
            public override object CreateInstance() { return (object) new CustomControl32(); }
            
            public override object CreateInstance(TPlatformComponent AOwner) { return (object) new CustomControl32(AOwner); }
        }

        /// <summary>
        /// Casts the implementation the base class holds. This works because
        /// InitializeImplementation always supplies an HTML32ControlImplementation. A subclass that
        /// overrides InitializeImplementation with another type makes this cast throw
        /// InvalidCastException.
        /// </summary>
        protected internal HTML32ControlImplementation HTML32ControlImplementation() {
            HTML32ControlImplementation Result;
            Result = (HTML32ControlImplementation) BaseHTMLControlImplementation;
            return Result;
        } // HTML32ControlImplementation
        
        /// <summary>
        /// Called by the base class to build the implementation object that all the
        /// HTML32ControlImplementation() calls below depend on.
        /// </summary>
        protected internal override BaseHTMLControlImplementation InitializeImplementation() {
            BaseHTMLControlImplementation Result;
            Result = new HTML32ControlImplementation(this);
            return Result;
        } // InitializeImplementation
        
        /// <summary>
        /// Reads the width from the implementation object. get_HTMLWidth further down reads
        /// base.HTMLWidth instead, so the two can differ if the base and the implementation
        /// disagree.
        /// </summary>
        protected internal int GetHTMLWidth() {
            int Result;
            Result = HTML32ControlImplementation().HTMLWidth;
            return Result;
        } // GetHTMLWidth
        
        protected internal int GetHTMLHeight() {
            int Result;
            Result = HTML32ControlImplementation().HTMLHeight;
            return Result;
        } // GetHTMLHeight
        
        protected internal bool SupportsSubmit() {
            bool Result;
            Result = HTML32ControlImplementation().SupportsSubmit();
            return Result;
        } // SupportsSubmit
        
        bool IIWBaseComponent.SupportsSubmit() {
            return this.SupportsSubmit();
        }

        protected internal bool SupportsInput() {
            bool Result;
            Result = HTML32ControlImplementation().SupportsInput();
            return Result;
        } // SupportsInput
        
        bool IIWBaseComponent.SupportsInput() {
            return this.SupportsInput();
        }

        protected internal void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
            HTML32ControlImplementation().MakeHTMLTag(ATag, ABuffer);
        } // MakeHTMLTag
        
        void IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer) {
            this.MakeHTMLTag(ATag, ABuffer);
        }

        /// <summary>
        /// String-returning overload: renders into a temporary RenderStream and extracts its text.
        /// The finally block frees the buffer even when rendering throws, in which case no string
        /// is returned.
        /// </summary>
        protected internal string MakeHTMLTag(HTMLTag ATag) {
            string Result;
            RenderStream Buffer;
            Buffer = new RenderStream();
            try {
                MakeHTMLTag(ATag, Buffer);
                Result = Buffer.Extract();
            } finally {
                Buffer.Free();
            } /* try */
            return Result;
        } // MakeHTMLTag
        
        string IIWBaseHTMLComponent.MakeHTMLTag(HTMLTag ATag) {
            return this.MakeHTMLTag(ATag);
        }

        protected internal void DoHTMLTag(HTMLTag ATag) {
            HTML32ControlImplementation().DoHTMLTag(ATag);
        } // DoHTMLTag
        
        void IIWBaseHTMLComponent.DoHTMLTag(HTMLTag ATag) {
            this.DoHTMLTag(ATag);
        }

        /// <summary>
        /// Empty hook for controls that accept an uploaded file; subclasses override it to take the
        /// file.
        /// </summary>
        protected internal virtual void SetFileValue(THTTPFile AFile) {
        } // SetFileValue
        
        [return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
        protected internal override BaseComponentContext.ComponentContextMeta ComponentContextClass() {
            BaseComponentContext.ComponentContextMeta Result;
            // Selects the HTML 3.2 render context factory, so components rendered through this
            // control get a 3.2-specific context.
            Result = Component32Context.RenderContextFactory.Instance;
            return Result;
        } // ComponentContextClass
        
        /// <summary>
        /// Empty by default; receives the submitted value for this control when a subclass
        /// overrides it.
        /// </summary>
        protected internal virtual void Submit([In] string AValue) {
        } // Submit
        
        protected internal TSubmitProc getSubmitProc() {
            TSubmitProc Result;
            // The delegate is bound to the virtual Submit of this instance, so a subclass override
            // is what gets invoked.
            Result = new TSubmitProc(Submit);
            return Result;
        } // getSubmitProc
        
        protected internal override void InitControl() {
            base.InitControl();
            // Forces the control visible after base initialisation, overriding whatever default
            // the base set.
            Visible = true;
        } // InitControl
        
        protected internal virtual void GetInputControlNames(TStringList ANames) {
            // Clears the caller's list first, so afterwards it holds exactly one entry: this
            // control's HTML name.
            ANames.Clear();
            ANames.Add(HTMLName);
        } // GetInputControlNames
        
        protected internal virtual bool IsForThisControl(string AName) {
            bool Result;
            string n;
            n = HTMLName;
            // Returns true only when the comparison returns zero, meaning AName and the HTML name
            // are equal.
            Result = SysUtils.WideCompareStr(AName, n) == 0;
            return Result;
        } // IsForThisControl
        
        /// <summary>
        /// The base is disposed first. The implementation is released only on explicit disposal
        /// (ADispose true), not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool ADispose) {
            base.Dispose(ADispose);
            if (ADispose) {
                ReleaseImplementation();
            }
        } // Dispose
        
        /// <summary>
        /// The accessors below hide the base members with new and simply forward to them, which
        /// gives these properties protected internal access from this class.
        /// </summary>
        protected internal new void set_WebFont(WebFont AValue) {
            base.WebFont = AValue;
        } // set_WebFont
        
        protected internal new WebFont get_WebFont() {
            WebFont Result;
            Result = base.WebFont;
            return Result;
        } // get_WebFont
        
        protected internal new void set_WebColor(System.Drawing.Color Value) {
            base.WebColor = Value;
        } // set_WebColor
        
        protected internal new System.Drawing.Color get_WebColor() {
            System.Drawing.Color Result;
            Result = base.WebColor;
            return Result;
        } // get_WebColor
        
        protected internal new int get_HTMLWidth() {
            int Result;
            Result = base.HTMLWidth;
            return Result;
        } // get_HTMLWidth
        
        protected internal new int get_HTMLHeight() {
            int Result;
            Result = base.HTMLHeight;
            return Result;
        } // get_HTMLHeight
        
        protected internal new TPlatformComponent InterfaceInstance() {
            TPlatformComponent Result;
            Result = base.InterfaceInstance();
            return Result;
        } // InterfaceInstance
        
        TPlatformComponent IIWBaseComponent.InterfaceInstance() {
            return this.InterfaceInstance();
        }
        
        /// <summary>
        /// Virtual, so subclasses can intercept reads and writes of the extra tag parameters while
        /// the storage stays in the base.
        /// </summary>
        public virtual TDotNetStringList get_ExtraTagParams() {
            TDotNetStringList Result;
            Result = base.ExtraTagParams;
            return Result;
        } // get_ExtraTagParams
        
        public virtual void set_ExtraTagParams([In] TDotNetStringList Value) {
            base.ExtraTagParams = Value;
        } // set_ExtraTagParams
        
        protected internal new MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext) {
            MarkupLanguageTag Result;
            Result = base.RenderMarkupLanguageTag(AContext);
            return Result;
        } // RenderMarkupLanguageTag
        
        MarkupLanguageTag IIWBaseComponent.RenderMarkupLanguageTag(BaseComponentContext AContext) {
            return this.RenderMarkupLanguageTag(AContext);
        }
        
        protected internal new void AddFreeNotifier(object AObject) {
            base.AddFreeNotifier(AObject);
        } // AddFreeNotifier
        
        void IIWBaseComponent.AddFreeNotifier(object AObject) {
            this.AddFreeNotifier(AObject);
        }
        
        protected internal new void RemoveFreeNotifier(object AObject) {
            base.RemoveFreeNotifier(AObject);
        } // RemoveFreeNotifier
        
        void IIWBaseComponent.RemoveFreeNotifier(object AObject) {
            this.RemoveFreeNotifier(AObject);
        }
        
        protected internal new string get_ComponentName() {
            string Result;
            Result = base.ComponentName;
            return Result;
        } // get_ComponentName
        
        public virtual string get_HTMLName() {
            string Result;
            Result = base.HTMLName;
            return Result;
        } // HTMLName
        
        public new TIWOnHTMLTag get_OnHTMLTag() {
            TIWOnHTMLTag Result;
            Result = base.get_OnHTMLTag();
            return Result;
        } // OnHTMLTag
        
        public new void set_OnHTMLTag(TIWOnHTMLTag AValue) {
            base.set_OnHTMLTag(AValue);
        } // OnHTMLTag
        
        protected internal new bool NeedsFormTag() {
            bool Result;
            Result = base.NeedsFormTag();
            return Result;
        } // NeedsFormTag
        
        bool IIWBaseHTMLComponent.NeedsFormTag() {
            return this.NeedsFormTag();
        }
        
        /// <summary>
        /// Overrides without changing behaviour; the base builds the tag.
        /// </summary>
        public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
            HTMLTag Result;
            Result = base.RenderHTML(AContext);
            return Result;
        } // RenderHTML
        
        /// <summary>
        /// Initialises the Control32Unit type before the class is first used.
        /// </summary>
        static CustomControl32() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Control32Unit).TypeHandle);
        }
        
        public CustomControl32(): base() {}
        
        public CustomControl32(TPlatformComponent AOwner): base(AOwner) {}
        
        /// <summary>
        /// Re-exposes TabOrder as browsable in the designer; both accessors go through the
        /// NETBaseControl view of this object.
        /// </summary>
        [BrowsableAttribute(true)]
        public new int TabOrder {
            get {
                int Result;
                Result = (this as NETBaseControl).TabOrder;
                return Result;
            } /* TabOrder.get */
            set {
                (this as NETBaseControl).TabOrder = value;
            } /* TabOrder.set */
        }
    } // CustomControl32
    
    /// <summary>
    /// Implementation object that CustomControl32 creates for itself; it adds no behaviour of its
    /// own over BaseHTMLControlImplementation.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.Control32Unit")]
    public class HTML32ControlImplementation : BaseHTMLControlImplementation {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class HTML32ControlImplementationFactory : BaseHTMLControlImplementation.BaseHTMLControlImplementationMetaclass {
            public static HTML32ControlImplementationFactory Prototype;
            
            public HTML32ControlImplementationFactory(): base() {
                FInstanceTypeHandle = typeof(HTML32ControlImplementation).TypeHandle;
                FClassParent = BaseHTMLControlImplementationMetaclass.Instance19;
            }
            
            static HTML32ControlImplementationFactory() {
                Prototype = new HTML32ControlImplementationFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTML32ControlImplementation).TypeHandle);
            }
            
            /// <summary>
            /// The component passed in becomes the implementation's owner through the base
            /// constructor.
            /// </summary>
            public override object CreateInstance(TPlatformComponent AComponent) { return (object) new HTML32ControlImplementation(AComponent); }
        }

        static HTML32ControlImplementation() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Control32Unit).TypeHandle);
        }
        
        public HTML32ControlImplementation(TPlatformComponent AComponent): base(AComponent) {}
    } // HTML32ControlImplementation
}
