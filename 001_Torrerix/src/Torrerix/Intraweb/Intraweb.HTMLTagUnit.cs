/*
 * Wraps the generic markup tag collection so that tags added to it come back typed as HTMLTag, and
 * supplies a factory that creates such collections for a parent element and tag class. The static
 * constructors force the related unit and collection types to initialize before first use.
 */
namespace Torrerix.Intraweb
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using System.Windows.Forms;
	using Torrerix.Intraweb.DB;

	[TUnitName("Torrerix.Intraweb.HTMLTagUnit")]
	public class HTMLTagCollection : MarkupLanguageTagCollection
	{
		public HTMLTag AddTagAsObject([In] HTMLTag ATag, 
			[In, DefaultParameterValue(false)] bool ASetParentElement) 
		{
			HTMLTag result;
			// The cast uses as, so if the base returns a tag that is not an HTMLTag, the caller
			// gets null rather than an exception.
			result = base.AddTagAsObject(ATag, ASetParentElement) as HTMLTag;
			return result;
		}
		public HTMLTag AddTag([In] string ATag, 
			[In, DefaultParameterValue(false)] bool ASetParentElement)
		{
			HTMLTag result;
			result = base.AddTag(ATag, ASetParentElement) as HTMLTag;
			return result;
		}
		static HTMLTagCollection()
		{
			// Runs the HTMLTagUnit type's static initializer before any collection is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLTagUnit).TypeHandle);
		}
		public HTMLTagCollection(MarkupLanguageElement AParentElement, 
			[TAliasType(typeof(MarkupLanguageTag.MarkupLanguageTagClass))] MarkupLanguageTag.MarkupLanguageTagClass ATagClass) : base(AParentElement, ATagClass)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public class HTMLTagCollectionFactory : MarkupLanguageTagCollection.CollectionFactory
		{
			public static HTMLTagCollection.HTMLTagCollectionFactory Instance86;
			public HTMLTagCollectionFactory()
			{
				// Registers HTMLTagCollection as the produced type and links the base collection
				// factory as the parent.
				FInstanceTypeHandle = typeof(HTMLTagCollection).TypeHandle;
				FClassParent = MarkupLanguageTagCollection.CollectionFactory.Instance;
			}
			static HTMLTagCollectionFactory()
			{
				// The shared factory instance is created once, before the collection type's static
				// initialization is forced.
				Instance86 = new HTMLTagCollection.HTMLTagCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLTagCollection).TypeHandle);
			}
			public override object CreateInstance(MarkupLanguageElement AParentElement, 
				[TAliasType(typeof(MarkupLanguageTag.MarkupLanguageTagClass))] MarkupLanguageTag.MarkupLanguageTagClass ATagClass)
			{
				object result;
				// Each call builds a new collection bound to the given parent element and tag
				// class.
				result = new HTMLTagCollection(AParentElement, ATagClass);
				return result;
			}
		}
	}
}
