/*
 * Defines a WAP markup tag that adds a closing-tag setting to the base markup tag, plus a factory
 * metaclass whose three creation methods match its three constructors one-to-one. The string-based
 * constructor first runs the parent-only constructor, then stores the closing-tag mode and
 * converts the tag name into bytes held in an AnsiString that is assigned to Tag. The
 * AnsiString-based constructor hands its name, parent and binding mode to the base class, and this
 * class does not set the closing-tag field there. The factory's static constructor creates its
 * shared instance before it runs WAPTag's static constructor, which runs the unit type's.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.WapTagUnit")]
    public class WAPTag : MarkupLanguageTag
    {
        /// <summary>
        /// Stores the value in this tag's own field, whether or not the parent is a WAPTag.
        /// </summary>
        internal void SetClosingTag([In] CloseTag AValue)
        {
            FClosingTag = AValue;
        }

        static WAPTag()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WapTagUnit).TypeHandle);
        }

        /// <summary>
        /// With no arguments after the name, closing mode is cbTrue and the parent is null. The
        /// parent is attached through the parent-only constructor before the name is stored.
        /// </summary>
        [TIdentifier("CreateWAPTag")]
        public WAPTag([In] string ATag, [In, DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In, DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In, DefaultParameterValue(default(ScopeMode))] ScopeMode AScopeMode) : this(AParentElement)
        {
            // Assigned straight to the field, as the setter does.
            FClosingTag = AClosingTag;
            AnsiString ts = new AnsiString();
            // Tag holds an AnsiString, so the .NET string is first converted to a byte array and
            // then wrapped.
            ts.Data = Elrevia.Delphi.Units.System.StringToBytes(ATag);
            Tag = ts;
        }

        public WAPTag(MarkupLanguageElement AParentTag) : base(AParentTag)
        {
        }

        [System.ComponentModel.Browsable(false)]
        public CloseTag ClosingTag
        {
            [param: In]
            set
            {
                // Goes through SetClosingTag, so the property and internal callers write the same
                // field.
                SetClosingTag(value);
            }
            get
            {
                // Reads this tag's own field, which a set on this tag writes to.
                return FClosingTag;
            }
        }

        [TIdentifier("CreateTag")]
        public WAPTag([In] AnsiString ATag, [In, DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In, DefaultParameterValue(default(BindingMode))] BindingMode ABindingMode) : base(ATag, AParentElement, ABindingMode)
        {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class WapTagFactory : MarkupLanguageTag.MarkupLanguageTagClass
        {
            public WapTagFactory()
            {
                FInstanceTypeHandle = typeof(WAPTag).TypeHandle;
                // Links to the base tag metaclass's shared instance as parent, mirroring WAPTag's
                // base class.
                FClassParent = MarkupLanguageTag.MarkupLanguageTagClass.ClassInstance3;
            }

            public static WapTagFactory Instance;

            static WapTagFactory()
            {
                Instance = new WapTagFactory();
                RuntimeHelpers.RunClassConstructor(typeof(WAPTag).TypeHandle);
            }

            public virtual object CreateWapTagInstance([In] string ATag, [In, DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In, DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In, DefaultParameterValue(default(ScopeMode))] ScopeMode AScopeMode)
            {
                // Routes through the string-based constructor, so the name is converted to bytes
                // and the closing mode is stored.
                object result = new WAPTag(ATag, AClosingTag, AParentElement, AScopeMode);
                return result;
            }

            public override object CreateInstance(MarkupLanguageElement AParentTag)
            {
                // Yields a tag attached to the given parent, with no name or closing mode set by
                // this class.
                object result = new WAPTag(AParentTag);
                return result;
            }

            public override object CreateTagInstance([In] AnsiString ATag, [In, DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In, DefaultParameterValue(default(BindingMode))] BindingMode ABindingMode)
            {
                // Uses the AnsiString constructor, which leaves naming to the base class and does
                // not touch the closing-tag field.
                object result = new WAPTag(ATag, AParentElement, ABindingMode);
                return result;
            }
        }
    }
}
