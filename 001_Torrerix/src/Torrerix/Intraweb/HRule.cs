/*
 * Renders a horizontal rule as an HR tag. InitControl gives it a default size of 100 by 3 with
 * RenderSize on. RenderHTML turns Width and Height into the tag's width and size attributes only
 * while RenderSize is true. The nested factory creates instances for the class-reference
 * machinery.
 */
namespace Torrerix.Intraweb {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [ToolboxBitmap(typeof(HRule), "HRule.bmp")]
    [ToolboxItem(true)]
    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    public class HRule : CustomControl {
        /// <summary>
        /// With these defaults RenderHTML emits an HR tag with width 100 and size 3.
        /// </summary>
        protected internal override void InitControl() {
            base.InitControl();

            this.Width = 100;
            this.Height = 3;
            this.RenderSize = true;
        }

        /// <summary>
        /// Returns a newly built HR tag; if RenderSize is false the tag carries no attributes.
        /// Width maps to the width attribute and Height to size, so a control resized to 200 by 5
        /// produces width 200 and size 5.
        /// </summary>
        public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
            HTMLTag Result;
            object Accessor_0;
            object Accessor_1;

            Result = new HTMLTag("HR", null, default(BindingMode));
            try {

                if (RenderSize) {
                    Result.AddIntegerParam(string.Intern("width"), Width);
                    Result.AddIntegerParam(string.Intern("size"), Height);
                }

            } catch (Exception Err) {
                // A wrapped non-Exception object is unwrapped before being stored as
                // LastException. The half-built tag is then freed and the exception rethrown, so
                // the caller receives no tag on failure.
                Accessor_0 = (Err is RuntimeWrappedException) ? ((RuntimeWrappedException)Err).WrappedException : Err;
                Elrevia.Delphi.Units.System.LastException = Accessor_0;
                Accessor_1 = Result;
                SysUtils.FreeAndNil(ref Accessor_1);
                Result = Accessor_1 as HTMLTag;
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Re-exposes the inherited FriendlyName with Browsable(true) so it shows in the property
        /// grid; it reads and writes the base value unchanged.
        /// </summary>
        [Browsable(true)]
        public string FriendlyName {
            get {
                string Result = base.FriendlyName;

                return Result;
            }

            set {
                base.FriendlyName = value;
            }
        }

        /// <summary>
        /// Runs HTMLControls' static initialisation before HRule is first used.
        /// </summary>
        static HRule() {
            RuntimeHelpers.RunClassConstructor(typeof (HTMLControls).TypeHandle);
        }

        public HRule() : base() {
        }

        public HRule(TPlatformComponent AOwner) : base(AOwner) {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class HRuleMetaclass : CustomControl.CustomControlClass {
            public static HRuleMetaclass Instance84 = new HRuleMetaclass();

            public HRuleMetaclass() : base() {
                this.FInstanceTypeHandle = typeof (Torrerix.Intraweb.HRule).TypeHandle;
                this.FClassParent = CustomControl.CustomControlClass.Instance2;
            }

            static HRuleMetaclass() {
                RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.HRule).TypeHandle);
            }

            public override System.Object CreateInstance() {
                System.Object Result = new Torrerix.Intraweb.HRule();
                return Result;
            }

            public override System.Object CreateInstance(TPlatformComponent AOwner) {
                System.Object Result = new Torrerix.Intraweb.HRule(AOwner);
                return Result;
            }
        }
    }
}
