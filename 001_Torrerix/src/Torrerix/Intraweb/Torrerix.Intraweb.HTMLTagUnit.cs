/*
 * Defines an HTML element type on top of the generic markup-tag base and a factory object that
 * builds it. Constructors either pass everything to the base or set the closing mode and tag name
 * after the base has run. The Contents and ClosingTag properties read through to the base members,
 * and Contents is cast to HTMLTagCollection. TagFactory maps each creation method onto one
 * constructor. Static constructors chain so that touching the factory or the tag first runs
 * HTMLTagUnit's initializer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
	[TUnitName("Torrerix.Intraweb.HTMLTagUnit")]
	public class HTMLTag : MarkupLanguageTag {
		/// <summary>
		/// Uses an `as` cast, so the result is null rather than an exception when the base Contents
		/// holds some other collection type.
		/// </summary>
		internal HTMLTagCollection ContentsAsTagCollection()
		{
			HTMLTagCollection c = base.Contents as HTMLTagCollection;
			return c;
		} // ContentsAsTagCollection

		/// <summary>
		/// Replaces the base choice of collection factory with HTMLTagCollection's shared instance,
		/// matching the collection type that ContentsAsTagCollection casts to.
		/// </summary>
		protected internal override MarkupLanguageTagCollection.CollectionFactory ContentsClass()
		{
			MarkupLanguageTagCollection.CollectionFactory c = HTMLTagCollection.HTMLTagCollectionFactory.Instance86;
			return c;
		} // ContentsClass

		/// <summary>
		/// Create an HTML Tag
		/// </summary>
		/// <param name="ATag">tag to be used</param>
		/// <param name="AClosingTag">specify if needs a closing tag</param>
		/// <param name="AParentElement">specify the parent tag</param>
		[TIdentifier("CreateHTMLTag")]
		public HTMLTag([In] AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In][DefaultParameterValue(Torrerix.Intraweb.LifetimeMode.cbStandardIndent)] LifetimeMode doIndent/* = 0*/) : 
				base(AParentElement)
		{
			// The base constructor has already run with only the parent, so the closing mode and
			// tag name are applied afterward here.
			FClosingTag = AClosingTag;
			Tag = ATag;
		} // CreateHTMLTag
		
		/// <summary>
		/// Create an HTML Tag
		/// </summary>
		/// <param name="AParentTag">specify the parent tag</param>
		public HTMLTag(MarkupLanguageElement AParentTag)
			: base(AParentTag)
		{
		}
		
		/// <summary>
		/// Create an HTML Tag
		/// </summary>
		/// <param name="ATag">tag to be used</param>
		/// <param name="AClosingTag">specify if needs a closing tag</param>
		/// <param name="AParentElement">specify the parent tag</param>
		public HTMLTag([In] AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement)
			: base(AParentElement)
		{
			FClosingTag = AClosingTag;
			Tag = ATag;
		} // HTMLTag
		
		// Properties
		[Browsable(false)]
		public CloseTag ClosingTag {
			// Both accessors pass straight through to the base ClosingTag; redeclaring it adds
			// only the Browsable(false) attribute.
			get {
				CloseTag result100 = base.ClosingTag;
				return result100;
			}
			set { base.ClosingTag = value; }
		}
		
		[Browsable(false)]
		public HTMLTagCollection Contents {
			get {
				// Can be null, for the reason given on ContentsAsTagCollection.
				HTMLTagCollection result100 = ContentsAsTagCollection();
				return result100;
			}
		}
		
		
		/// <summary>
		/// Class-reference object for HTMLTag, with Instance as the shared copy that callers use to
		/// create tags without naming the constructor.
		/// </summary>
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class TagFactory : MarkupLanguageTag.MarkupLanguageTagClass {
			public static TagFactory Instance = new Torrerix.Intraweb.HTMLTag.TagFactory();
			
			public TagFactory() {
				// Records HTMLTag as the type this factory produces and links it to the markup-tag
				// factory as its parent.
				FInstanceTypeHandle = typeof(Torrerix.Intraweb.HTMLTag).TypeHandle;
				FClassParent = MarkupLanguageTag.MarkupLanguageTagClass.ClassInstance3;
			} // Create
			
			static TagFactory() {
				// Running HTMLTag's static constructor in turn runs HTMLTagUnit's, so that unit's
				// setup is done before the factory builds any tag.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.HTMLTag).TypeHandle);
			}
			
			public virtual object CreateHTMLTagInstance([In] AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In][DefaultParameterValue(Torrerix.Intraweb.LifetimeMode.cbStandardIndent)] LifetimeMode doIndent/* = 0*/) {
				// Same arguments, same order, as the four-parameter constructor.
				object Create = new Torrerix.Intraweb.HTMLTag(ATag, AClosingTag, AParentElement, doIndent);
				return Create;
			} // CreateHTMLTagInstance
			
			public override object CreateInstance(MarkupLanguageElement AParentTag) {
				object Create = new Torrerix.Intraweb.HTMLTag(AParentTag);
				return Create;
			} // CreateInstance
			
			/// <summary>
			/// Uses the three-parameter constructor, which sets the closing mode and tag name
			/// itself.
			/// </summary>
			public virtual object CreateClosingTag([In] AnsiString ATag, [In][DefaultParameterValue(CloseTag.cbTrue)] CloseTag AClosingTag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement) {
				object Create = new Torrerix.Intraweb.HTMLTag(ATag, AClosingTag, AParentElement);
				return Create;
			} // CreateClosingTag
			
			public override object CreateTagInstance([In] AnsiString ATag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In][DefaultParameterValue(Torrerix.Intraweb.BindingMode.cbStandardIndent)] BindingMode indentAttrib/* = 0*/) {
				// Goes to the CreateTag constructor, which hands all three values to the base and
				// sets nothing itself.
				object Create = new Torrerix.Intraweb.HTMLTag(ATag, AParentElement, indentAttrib);
				return Create;
			} // CreateTagInstance
		} // TagFactory
		
		static HTMLTag() {
			// RunClassConstructor runs a static constructor at most once, so only the first
			// trigger, from here or from TagFactory, has any effect.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLTagUnit).TypeHandle);
		} // __InitHTMLTagUnit
		
		/// <summary>
		/// Unlike the other named constructor, this one leaves the closing mode to the base and
		/// accepts a BindingMode rather than a LifetimeMode.
		/// </summary>
		[TIdentifier("CreateTag")]
		public HTMLTag([In] AnsiString ATag, [In][DefaultParameterValue(null)] MarkupLanguageElement AParentElement, [In][DefaultParameterValue(Torrerix.Intraweb.BindingMode.cbStandardIndent)] BindingMode indentAttrib/* = 0*/) :
			base(ATag, AParentElement, indentAttrib)
		{
		} // CreateTag
	} // HTMLTag
} // Torrerix.Intraweb
