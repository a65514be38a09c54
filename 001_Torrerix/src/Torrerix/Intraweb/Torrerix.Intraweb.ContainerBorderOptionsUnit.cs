/*
 * Defines an HTML tag type that can hold a second, wrapped tag, together with a factory that
 * builds it. Each constructor only passes its arguments to the matching HTMLTag constructor. Each
 * factory method calls one of those constructors and returns the new tag as object. Type setup is
 * chained: using the factory runs the tag's static constructor, which in turn runs the unit's.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ContainerBorderOptionsUnit")]
    public class FrameHTMLTag : HTMLTag {
        /// <summary>
        /// Only code in the same assembly can set this field; other code reads it through
        /// EmbededTag.
        /// </summary>
        internal HTMLTag WrappedTag;
        /// <summary>
        /// BrowsableAttribute(false) keeps the wrapped tag out of designer property grids.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public HTMLTag EmbededTag { get { HTMLTag c = WrappedTag; return c; } }
        /// <summary>
        /// Runs the unit's class constructor before any FrameHTMLTag member is used, so setup at
        /// unit level is already done.
        /// </summary>
        static FrameHTMLTag() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ContainerBorderOptionsUnit).TypeHandle); }
        
        [Elrevia.Delphi.TIdentifier("CreateHTMLTag")]
        public FrameHTMLTag([In]AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)]CloseTag AClosingTag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement, [In][DefaultParameterValue(default(LifetimeMode))]LifetimeMode c)
            : base(ATag, AClosingTag, AParentElement, c) {
        }

        public FrameHTMLTag(MarkupLanguageElement AParentTag)
            : base(AParentTag) {
        }

        public FrameHTMLTag([In]AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)]CloseTag AClosingTag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement)
            : base(ATag, AClosingTag, AParentElement) {
        }

        [Elrevia.Delphi.TIdentifier("CreateTag")]
        public FrameHTMLTag([In]AnsiString ATag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement, [In][DefaultParameterValue(default(BindingMode))]BindingMode c)
            : base(ATag, AParentElement, c) {
        }
        
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.CLSCompliantAttribute(false)]
        public class FrameTagFactory : HTMLTag.TagFactory {
            /// <summary>
            /// Shared factory, created once by the static constructor below.
            /// </summary>
            public static FrameHTMLTag.FrameTagFactory Instance211;
            public FrameTagFactory() {
                // Records FrameHTMLTag as the type this factory makes and links the general
                // HTMLTag factory as its parent.
                FInstanceTypeHandle = typeof(FrameHTMLTag).TypeHandle;
                FClassParent = HTMLTag.TagFactory.Instance;
            }

            static FrameTagFactory() {
                // Assigned first, so Instance211 is already set when FrameHTMLTag's class
                // constructor runs on the next line.
                Instance211 = new FrameHTMLTag.FrameTagFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FrameHTMLTag).TypeHandle);
            }
            
            /// <summary>
            /// Builds the tag through the four-argument CreateHTMLTag constructor, so the
            /// LifetimeMode argument is kept.
            /// </summary>
            public virtual object __ne3f1152e20c521d58828afef([In]AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)]CloseTag AClosingTag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement, [In][DefaultParameterValue(default(LifetimeMode))]LifetimeMode c) { object f = new FrameHTMLTag(ATag, AClosingTag, AParentElement, c); return f; }
            /// <summary>
            /// Each override maps one base factory signature onto the FrameHTMLTag constructor with
            /// the same parameters.
            /// </summary>
            public override object CreateInstance(MarkupLanguageElement AParentTag) { object c = new FrameHTMLTag(AParentTag); return c; }
            public override object CreateClosingTag([In]AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)]CloseTag AClosingTag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement) { object c = new FrameHTMLTag(ATag, AClosingTag, AParentElement); return c; }
            public override object CreateTagInstance([In]AnsiString ATag, [In][DefaultParameterValue(null)]MarkupLanguageElement AParentElement, [In][DefaultParameterValue(default(BindingMode))]BindingMode c) { object f = new FrameHTMLTag(ATag, AParentElement, c); return f; }
        }
    }
}
