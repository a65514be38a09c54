/*
 * Keeps an ordered list of markup elements under one parent element, and supplies two leaf element
 * kinds and a parameter list with lowercased keys. MarkupLanguageTagCollection builds children in
 * three ways: through the tag class it was given (AddTag), by wrapping text (AddText), or by
 * copying a RenderStream (AddBuffer). It copies whole collections by making a fresh instance of
 * each source item's class and calling Assign on it. Each Add method takes ASetParentElement,
 * which decides whether the child's parent is the collection's ParentElement or null. Elements
 * render by writing into a RenderStream: TextElement writes its text and BinaryElement copies in
 * its own stream.
 */
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
	public class MarkupLanguageTagCollection : Elrevia.Vcl.TList, System.IDisposable
	{
		/// <summary>
		/// Given to new children when an Add method is called with ASetParentElement true.
		/// AddTagAsObject also casts it to MarkupLanguageTag to reach its Contents.
		/// </summary>
		internal MarkupLanguageElement ParentElement;
		/// <summary>
		/// Used by AddTag to build a tag from a name.
		/// </summary>
		internal MarkupLanguageTag.MarkupLanguageTagClass TagClass;
		/// <summary>
		/// Set once by Dispose, so any later Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_ = false;
		/// <summary>
		/// Casts with as, so an entry at AIndex that is not a MarkupLanguageElement comes back as
		/// null rather than raising an error.
		/// </summary>
		protected internal MarkupLanguageElement GetHTMLElement(int AIndex)
		{
			MarkupLanguageElement _temp_result_260 = base[AIndex] as MarkupLanguageElement;
			return _temp_result_260;
		}


		/// <summary>
		/// Stores both arguments as given. AddTag depends on ATagClass, and AddTagAsObject depends
		/// on AParentElement when ASetParentElement is true.
		/// </summary>
		public MarkupLanguageTagCollection(MarkupLanguageElement AParentElement, [Elrevia.Delphi.TAliasType(typeof(MarkupLanguageTag.MarkupLanguageTagClass))] MarkupLanguageTag.MarkupLanguageTagClass ATagClass)
		{
			ParentElement = AParentElement;
			TagClass = ATagClass;
		}

		/// <summary>
		/// Only sets the flag. The held elements are not freed here; Clear is what frees them.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}

		public override void Clear()
		{
			int L;
			// Frees each element unless it reports Destroying, so an element already being torn
			// down is not freed a second time. base.Clear then drops every entry, whether it was
			// freed or not.
			for (L = 0; L <= Count - 1; L++)
			{
				if (!this[L].Destroying)
					this[L].Free();
			}

			base.Clear();
		}

		public void Assign(MarkupLanguageTagCollection ASource)
		{
			int L = 0;
			// Existing entries are freed first, so afterwards the list holds only copies of the
			// source.
			Clear();
			for (L = 0; L <= ASource.Count - 1; L++)
			{
				// Busy source elements are skipped, so the copy can be shorter than the source.
				// For example, a source of 3 elements whose middle one is busy gives 2 copies.
				if (!ASource[L].IsBusy)
				{
					// Each copy is built through the source item's own class reference with a null
					// parent. Copies keep their concrete type but are not linked to ParentElement.
					MarkupLanguageElement _object_order_0 = (ASource[L].ClassType() as MarkupLanguageElement.MarkupLanguageElementClass).CreateInstance(null) as MarkupLanguageElement;
					_object_order_0.Assign(ASource[L]);
					Add(_object_order_0);
				}
			}
		}

		/// <summary>
		/// A null ATag adds nothing and returns null. When ASetParentElement is false, the tag is
		/// added as it is.
		/// </summary>
		public MarkupLanguageTag AddTagAsObject([System.Runtime.InteropServices.In] MarkupLanguageTag ATag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ASetParentElement)
		{
			if (ATag != null)
			{
				if (ASetParentElement)
				{
					// If the tag already has a parent, ATag itself is not added here. Instead its
					// parent is passed, with ASetParentElement true, to the Contents of this
					// collection's ParentElement. That call runs the same test one level up and
					// repeats until it reaches a tag with no parent, which is then added.
					if (ATag.ParentElement != null)
						(ParentElement as MarkupLanguageTag).Contents.AddTagAsObject(ATag.ParentElement as MarkupLanguageTag, true);
					else
					{
						// A tag with no parent is adopted by this collection's ParentElement
						// before it is added.
						ATag.ParentElement = ParentElement;
						Add(ATag);
					}
				}
				else
					Add(ATag);
			}

			// The same ATag is returned in every branch, including when it was placed in another
			// collection or not added at all.
			MarkupLanguageTag _temp_result_262 = ATag;
			return _temp_result_262;
		}

		public MarkupLanguageTag AddTag([System.Runtime.InteropServices.In] string ATag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ASetParentElement)
		{
			MarkupLanguageTag LItem = null;
			Elrevia.Delphi.AnsiString LTagName = new Elrevia.Delphi.AnsiString();
			// The tag name is converted into an AnsiString through ebi before the tag class builds
			// the tag. The tag is created with the default BindingMode.
			LTagName.Data = Elrevia.Delphi.Units.System.ebi(ATag);
			if (ASetParentElement)
			{
				LItem = TagClass.CreateTagInstance(LTagName, ParentElement, default(BindingMode)) as MarkupLanguageTag;
			}
			else
			{
				LItem = TagClass.CreateTagInstance(LTagName, null, default(BindingMode)) as MarkupLanguageTag;
			}

			Add(LItem);
			MarkupLanguageTag _temp_result_264 = LItem;
			return _temp_result_264;
		}

		public TextElement AddText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ASetParentElement)
		{
			TextElement LChild = null;
			if (ASetParentElement)
				LChild = new TextElement(ParentElement);
			else
				LChild = new TextElement(null);

			// The text is stored as given. TextElement.RenderElement later writes it unchanged.
			LChild.Text = AText;
			Add(LChild);
			TextElement _temp_result_1 = LChild;
			return _temp_result_1;
		}

		public BinaryElement AddBuffer([System.Runtime.InteropServices.In] RenderStream ABuffer, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ASetParentElement)
		{
			BinaryElement LChild = null;
			if (ASetParentElement)
				LChild = new BinaryElement(ParentElement);
			else
				LChild = new BinaryElement(null);

			// The child writes into the RenderStream that its constructor created, so ABuffer
			// stays with the caller and is neither kept nor freed here.
			LChild.Buffer.Write(ABuffer);
			Add(LChild);
			BinaryElement _temp_result_265 = LChild;
			return _temp_result_265;
		}

		/// <summary>
		/// Copies rather than moves: each source item gets a new instance of its own class. Unlike
		/// Assign, this keeps the existing entries and does not skip busy items.
		/// </summary>
		public void AddTagCollection(MarkupLanguageTagCollection ATagCollection, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool AFreeSourceCollection, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ASetParentElement)
		{
			if (ATagCollection != null)
			{
				int L = 0;
				for (L = 0; L <= ATagCollection.Count - 1; L++)
				{
					MarkupLanguageElement LItem = null;
					if (ASetParentElement)
					{
						LItem = (ATagCollection[L].ClassType() as MarkupLanguageElement.MarkupLanguageElementClass).CreateInstance(ParentElement) as MarkupLanguageElement;
					}
					else
					{
						LItem = (ATagCollection[L].ClassType() as MarkupLanguageElement.MarkupLanguageElementClass).CreateInstance(null) as MarkupLanguageElement;
					}

					// Here the copy is added to the list before Assign fills it, which is the
					// reverse of the order used in Assign.
					Add(LItem);
					LItem.Assign(ATagCollection[L]);
				}

				// The source collection is freed only after the loop, once every item has been
				// copied.
				if (AFreeSourceCollection)
					ATagCollection.Free();
			}
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public MarkupLanguageElement this[int AIndex]
		{
			get
			{
				MarkupLanguageElement _temp_result_266 = GetHTMLElement(AIndex);
				return _temp_result_266;
			}
		}

		/// <summary>
		/// Runs the class constructor of Torrerix.Intraweb.Units.MarkupLanguageTagUnit before this
		/// type is first used, so that unit's static setup is done first. The other types in this
		/// file follow the same pattern with their own units.
		/// </summary>
		static MarkupLanguageTagCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class CollectionFactory : Elrevia.Vcl.TList.fd
		{
			public static CollectionFactory Instance = new CollectionFactory();
			public CollectionFactory()
			{
				FInstanceTypeHandle = typeof(MarkupLanguageTagCollection).TypeHandle;
				FClassParent = Elrevia.Vcl.TList.fd.cos;
			}

			static CollectionFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagCollection).TypeHandle);
			}

			public virtual object CreateInstance(MarkupLanguageElement AParentElement, [Elrevia.Delphi.TAliasType(typeof(MarkupLanguageTag.MarkupLanguageTagClass))] MarkupLanguageTag.MarkupLanguageTagClass ATagClass)
			{
				object _temp_value_183 = new MarkupLanguageTagCollection(AParentElement, ATagClass);
				return _temp_value_183;
			}
		}
	}

	[Elrevia.Delphi.TAlias(typeof(MarkupLanguageTag.MarkupLanguageTagClass))]
	[Elrevia.Delphi.TClassRef(typeof(MarkupLanguageTag))]
	public class MarkupLanguageTagClass : Elrevia.Delphi.TAliasTypeBase
	{
		public System.Type GetOriginalType()
		{
			System.Type _temp_value_187 = typeof(MarkupLanguageTag.MarkupLanguageTagClass);
			return _temp_value_187;
		}


		public MarkupLanguageTagClass()
		{
		}
	}
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
	public class TextElement : MarkupLanguageElement
	{
		internal string TextValue;
		/// <summary>
		/// Writes the stored text through RenderStream.Write(string), so a null or empty text
		/// writes nothing. AIndent has no effect on the output.
		/// </summary>
		protected internal override void RenderElement(RenderStream ABuffer, [System.Runtime.InteropServices.DefaultParameterValue(0)] int AIndent)
		{
			string LBuffer = null;
			LBuffer = Text;
			ABuffer.Write(LBuffer);
		}

		/// <summary>
		/// Text is copied only when the source is a TextElement, and base.Assign runs in every
		/// case.
		/// </summary>
		public override void Assign(System.MarshalByRefObject ASource)
		{
			if (ASource is TextElement)
				Text = ((TextElement) ASource).Text;
			base.Assign(ASource);
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public string Text
		{
			get
			{
				string _temp_result_221 = TextValue;
				return _temp_result_221;
			}
			set
			{
				TextValue = value;
			}
		}

		static TextElement()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
		}

		public TextElement(MarkupLanguageElement AParentTag)
		: base(AParentTag)
		{
		}


		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TextElementFactory : MarkupLanguageElement.MarkupLanguageElementClass
		{
			public static TextElementFactory Instance = new TextElementFactory();
			public TextElementFactory()
			{
				FInstanceTypeHandle = typeof(TextElement).TypeHandle;
				FClassParent = MarkupLanguageElement.MarkupLanguageElementClass.ClassInstance;
			}
			static TextElementFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextElement).TypeHandle);
			}

			public override object CreateInstance(MarkupLanguageElement AParentTag)
			{
				object _temp_value_188 = new TextElement(AParentTag);
				return _temp_value_188;
			}
		}
	}
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
	public class BinaryElement : MarkupLanguageElement
	{
		/// <summary>
		/// Created by the constructor and freed by Dispose.
		/// </summary>
		internal RenderStream BufferStream;
		/// <summary>
		/// Appends this element's stream to ABuffer through RenderStream.Write. AIndent has no
		/// effect.
		/// </summary>
		protected internal override void RenderElement(RenderStream ABuffer, [System.Runtime.InteropServices.DefaultParameterValue(0)] int AIndent)
		{
			ABuffer.Write(BufferStream);
		}


		public BinaryElement(MarkupLanguageElement AParentTag)
		 : base(AParentTag)
		{
			BufferStream = new RenderStream();
		}


		/// <summary>
		/// Base disposal runs first, then the stream is freed. FreeAndNil needs an object variable
		/// passed by ref, so the stream goes through a temporary and the nulled result is written
		/// back, which leaves Buffer null.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				object _temp_auto_dispose_16 = BufferStream;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _temp_auto_dispose_16);
				BufferStream = _temp_auto_dispose_16 as RenderStream;
				Disposed_ = true;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public RenderStream Buffer
		{
			get
			{
				RenderStream _temp_result_222 = BufferStream;
				return _temp_result_222;
			}
			// Replacing the stream does not free the old one. Dispose frees whichever stream is
			// held at that time.
			set
			{
				BufferStream = value;
			}
		}

		static BinaryElement()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
		}


		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class BinaryElementFactory : MarkupLanguageElement.MarkupLanguageElementClass
		{
			public static BinaryElementFactory Instance = new BinaryElementFactory();
			public BinaryElementFactory()
			{
				FInstanceTypeHandle = typeof(BinaryElement).TypeHandle;
				FClassParent = MarkupLanguageElement.MarkupLanguageElementClass.ClassInstance;
			}
			static BinaryElementFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BinaryElement).TypeHandle);
			}

			public override object CreateInstance(MarkupLanguageElement AParentTag)
			{
				object _temp_value_189 = new BinaryElement(AParentTag);
				return _temp_value_189;
			}
		}
	}
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.MarkupLanguageTagUnit")]
	public class TagParamsStringList : Elrevia.Vcl.TStringList
	{
		protected internal string GetValue(string AName)
		{
			string LName = null;
			// A non-zero result from eah selects the lowercased name; otherwise the empty string
			// is used as the key.
			if (Elrevia.Delphi.Units.System.eah(AName, null) != 0)
				LName = AName.ToLower();
			else
				LName = "";

			string _temp_result_225 = base.get_Values(LName);
			return _temp_result_225;
		}

		/// <summary>
		/// Lowercases the name the same way GetValue does, so reads and writes agree on keys. For
		/// example, setting Values["Width"] and then reading Values["width"] both use the key
		/// "width".
		/// </summary>
		protected internal void SetValue(string AName, [System.Runtime.InteropServices.In] string Value)
		{
			string LName = null;
			if (Elrevia.Delphi.Units.System.eah(AName, null) != 0)
				LName = AName.ToLower();
			else
				LName = "";

			base.set_Values(LName, Value);
		}

		/// <summary>
		/// Looks for the string returned by DecryptString inside S with Pos. When L is positive,
		/// the piece that eat returns for (S, 1, L) is lowercased under the same eah test as
		/// GetValue and joined with the piece from L + 1 onward; otherwise S is stored unchanged.
		/// This keeps entries added this way in step with the lowercased keys that GetValue and
		/// SetValue use.
		/// </summary>
		public override int AddObject([System.Runtime.InteropServices.In] string S, object AObject)
		{
			int L = Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1106720155)), S);
			string LHold = null;
			if (L > 0)
			{
				string _string_order_2 = Elrevia.Delphi.Units.System.eat(S, 1, L);
				if (Elrevia.Delphi.Units.System.eah(_string_order_2, null) != 0)
					LHold = _string_order_2.ToLower();
				else
					LHold = string.Empty;
				LHold = LHold + Elrevia.Delphi.Units.System.eat(S, L + 1, int.MaxValue);
			}
			else
			{
				LHold = S;
			}

			int _temp_result_275 = base.AddObject(LHold, AObject);
			return _temp_result_275;
		}

		/// <summary>
		/// Each entry of AParams is read and written through the Values indexer, so its name is
		/// lowercased on both sides before the value is set under it here.
		/// </summary>
		public void AppendParams(TagParamsStringList AParams)
		{
			string LName = null;
			int LCount = 0;
			for (LCount = 0; LCount <= AParams.Count - 1; LCount++)
			{
				LName = AParams.GetName(LCount);
				this[LName] = AParams[LName];
			}
		}

		[System.Runtime.CompilerServices.IndexerName("Values")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public string this[string AName]
		{
			get
			{
				string _temp_result_227 = GetValue(AName);
				return _temp_result_227;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetValue(AName, value);}
		}

		static TagParamsStringList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.MarkupLanguageTagUnit).TypeHandle);
		}


		public TagParamsStringList()
		{
		}


		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TagParamsStringListFactory : Elrevia.Vcl.TStringList.ia
		{
			public static TagParamsStringListFactory Instance = new TagParamsStringListFactory();
			public TagParamsStringListFactory()
			{
				FInstanceTypeHandle = typeof(TagParamsStringList).TypeHandle;
				FClassParent = Elrevia.Vcl.TStringList.ia.crn;
			}
			static TagParamsStringListFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TagParamsStringList).TypeHandle);
			}

			public override object CreateInstance()
			{
				object _temp_value_217 = new TagParamsStringList();
				return _temp_value_217;
			}
		}
	}
	[Elrevia.Delphi.TAlias(typeof(MarkupLanguageTagCollection.CollectionFactory))]
	[Elrevia.Delphi.TClassRef(typeof(MarkupLanguageTagCollection))]
	public class MarkupLanguageTagCollectionClass : Elrevia.Delphi.TAliasTypeBase
	{
		public System.Type GetOriginalType()
		{
			System.Type _temp_value_218 = typeof(MarkupLanguageTagCollection.CollectionFactory);
			return _temp_value_218;
		}


		public MarkupLanguageTagCollectionClass()
		{
		}
	}
}
