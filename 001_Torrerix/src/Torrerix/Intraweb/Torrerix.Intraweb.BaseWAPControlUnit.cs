/*
 * Provides the per-control object that BaseWAPControl delegates to. It keeps the owning component
 * as a NETBaseControl, stores tab order and visibility, and reads geometry live from the control.
 * It also produces the CSS class name and the layout-driven style used when rendering. The
 * internal Get/Set methods and the public properties use the same fields, so a write through one
 * path is seen by the other. A nested class-info type creates instances and chains to the
 * component implementation descriptor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.BaseWAPControlUnit")]
    public class BaseWAPControlImplementation : BaseWAPComponentImplementation {
        /// <summary>
        /// This is set once in the constructor through an as-cast. Every geometry member
        /// dereferences it, so they need the component to be a NETBaseControl.
        /// </summary>
        internal NETBaseControl controlReference;
        internal bool visibleFlag = default(bool);
        internal int tabOrderValue = default(int);

        /// <summary>
        /// Geometry is read from the control on each call and never cached, so GetControlWidth and
        /// WAPWidth always agree.
        /// </summary>
        internal int GetControlWidth() {
            int result = Control.Width;
            return result;
        }

        internal int GetControlHeight() {
            int result = Control.Height;
            return result;
        }

        internal int GetControlLeft() {
            int result = Control.Left;
            return result;
        }

        internal int GetControlTop() {
            int result = Control.Top;
            return result;
        }

        /// <summary>
        /// This is the same field as the TabOrder property, so both paths share one value.
        /// </summary>
        internal int GetTabOrderValue() {
            int result = tabOrderValue;
            return result;
        }

        internal void SetTabOrderValue([In] int AValue) {
            tabOrderValue = AValue;
        }

        /// <summary>
        /// This is the same field as the Visible property; BaseWAPControl.get_Visible reports this
        /// flag.
        /// </summary>
        internal bool GetVisibleFlag() {
            bool result = visibleFlag;
            return result;
        }

        internal void SetVisibleFlag([In] bool AValue) {
            visibleFlag = AValue;
        }

        [Browsable(false)]
        public NETBaseControl Control {
            get {
                NETBaseControl result = controlReference;
                return result;
            }
        }

        /// <remarks>
        /// <para>Access is Public</para>
        /// </remarks>
        public string RenderCSSClass(BaseWAPComponentContext AComponentContext) {
            // The class name is the component name with a fixed suffix added; a component named
            // Edit1 gives "Edit1d0".
            string result = Torrerix.Intraweb.Units.BaseInterfaces.BaseComponentInterface(Component).ComponentName + string.Intern(@"d0");
            return result;
        }

        /// <remarks>
        /// <para>Access is Public</para>
        /// </remarks>
        public string RenderStyle(BaseWAPComponentContext AComponentContext) {
            string result = default(string);
            // With no container context or no layout manager the result stays null, so the caller
            // receives null instead of a style string.
            if (AComponentContext.ContainerContext != null && AComponentContext.ContainerContext.LayoutManager != null) {
                WapContainerLayout layout = AComponentContext.ContainerContext.LayoutManager as WapContainerLayout;
                // The container's layout manager is cast to WapContainerLayout and asked for the
                // style of this control, which is passed through its WAP control interface.
                result = layout.RenderStyle(Torrerix.Intraweb.Units.BaseWAPInterfaces.BaseWAPControlInterface(Control));
            }

            return result;
        }

        public BaseWAPControlImplementation(TPlatformComponent AComponent) : base(AComponent) {
            // The owning control is captured once here; Control and all geometry members read this
            // reference afterwards.
            controlReference = AComponent as NETBaseControl;
        }
        override public void Dispose() {
            // The Disposed_ guard makes repeated calls no-ops, so base.Dispose runs at most once
            // per instance.
            if (Disposed_ == false) {
                base.Dispose();
                Disposed_ = true;
            }
        }

        [Browsable(false)]
        public int WAPWidth {
            get {
                int result = Control.Width;
                return result;
            }
        }

        [Browsable(false)]
        public int WAPHeight {
            get {
                int result = Control.Height;
                return result;
            }
        }

        [Browsable(false)]
        public int WAPLeft {
            get {
                int result = Control.Left;
                return result;
            }
        }

        [Browsable(false)]
        public int WAPTop {
            get {
                int result = Control.Top;
                return result;
            }
        }

        [Browsable(false)]
        public int TabOrder {
            get {
                int result = tabOrderValue;
                return result;
            }
            [param: In]
            set {
                this.tabOrderValue = value;
            }
        }

        [Browsable(false)]
        public bool Visible {
            get {
                return visibleFlag;
            }
            [param: In]
            set {
                visibleFlag = value;
            }
        }

        /// <summary>
        /// The unit's class constructor is forced before this type's first use.
        /// </summary>
        static BaseWAPControlImplementation() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseWAPControlUnit).TypeHandle);
        }

        /// <summary>
        /// This is the metaclass for BaseWAPControlImplementation. Its parent is
        /// WAPComponentImplementationClassInfo.Descriptor, and its own descriptor is stored in
        /// Descriptor2.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class WAPControlImplementationClassInfo : BaseWAPComponentImplementation.WAPComponentImplementationClassInfo {
            public static WAPControlImplementationClassInfo Descriptor2;

            public WAPControlImplementationClassInfo() {
                FInstanceTypeHandle = typeof(BaseWAPControlImplementation).TypeHandle;
                FClassParent = BaseWAPComponentImplementation.WAPComponentImplementationClassInfo.Descriptor;
            }
            static WAPControlImplementationClassInfo() {
                Descriptor2 = new WAPControlImplementationClassInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseWAPControlImplementation).TypeHandle);
            }
            public override object CreateInstance(TPlatformComponent AComponent) {
                object result = new BaseWAPControlImplementation(AComponent);
                return result;
            }
        }
    }
}
