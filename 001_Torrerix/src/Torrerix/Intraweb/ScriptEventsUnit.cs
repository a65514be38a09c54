/*
 * Provides owned item collections for designer-editable script event handlers, plus a container
 * layout that builds page script text. OwnedCollection adds IList access on top of
 * TOwnedCollection, which keeps its owner and returns it from GetOwner. Add, Insert and AddRange
 * make a new item and assign into it, and CopyTo writes clones. A ScriptEventsItem holds an event
 * name, its code lines and a list of hooked scripts. While it is in a ScriptEvents collection,
 * renaming it updates that collection's name list, and disposing it removes the name; each nested
 * class factory records its built type and links to its base type's factory.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using IWSystemMarshalByRefObject = System.MarshalByRefObject;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Items are stored by the base collection; this class maps the non-generic list contract onto
	/// that storage and types each item as ColletionItem.
	/// </summary>
	public class OwnedCollection : TOwnedCollection, IList, ICollection, IEnumerable
	{
		public OwnedCollection(MarshalByRefObject AOwner, TCollectionItem.ItemClassRef ItemClass) : base(AOwner, ItemClass)
		{
		}

		internal ColletionItem GetItemAt(int AIndex)
		{
			// The "as" cast makes an item of any other type come back as null instead of throwing.
			return base[AIndex] as ColletionItem;
		}

		internal void SetItemAt(int AIndex, ColletionItem AItem)
		{
			base[AIndex] = AItem;
		}

		public new void Clear()
		{
			base.Clear();
		}

		// Summary:
		//     Copies the items of the collection to an array, starting at a particular array
		//     index.
		//
		// Parameters:
		//   array:
		//     The array that is the destination of the items copied from the collection.
		//
		//   index:
		//     The zero-based index in the target array at which copying begins.
		public void CopyTo(Array AArray, int AIndex)
		{
			if (AArray == null)
			{
				throw new ArgumentNullException();
			}

			if (AIndex < 0)
			{
				throw new ArgumentOutOfRangeException();
			}

			if (AArray.Rank != 1)
			{
				throw new ArgumentException();
			}

			// Example: length 5 and index 3 leave room for 2, so Count 2 copies into slots 3 and 4
			// while Count 3 throws; a too-short array is accepted only when the collection is
			// empty and the index is 0, and then nothing is copied.
			if (AArray.Length <= AIndex || AArray.Length - AIndex < Count)
			{
				if (Count != 0 || AIndex != 0)
				{
					throw new ArgumentException();
				}
				return;
			}

			for (int i = 0; i <= Count - 1; i++)
			{
				// Each slot receives a clone made by the item's own Clone, so the array never
				// shares the items held by this collection.
				AArray.SetValue(this[i].Clone(), AIndex + i);
			}
		}

		public object get_SyncRoot()
		{
			return this;
		}

		public bool get_IsSynchronized()
		{
			return false;
		}

		// Summary:
		//     Gets the number of items in the collection.
		//
		// Returns:
		//     The number of items in the collection.
		public int get_Count()
		{
			return base.Count;
		}

		// Summary:
		//     Adds a System.Object to the collection.
		//
		// Parameters:
		//   value:
		//     The System.Object to add to the collection.
		//
		// Returns:
		//     The position into which the new element was inserted, or -1 to indicate that
		//     the item was not inserted into the collection.
		public int Add(object AObject)
		{
			// The value is not stored itself: a new item is appended and takes its contents
			// through Assign, and a value that is not a MarshalByRefObject reaches Assign as null.
			Add().Assign(AObject as IWSystemMarshalByRefObject);
			return IndexOf(AObject);
		}

		public object get_Item(int AIndex)
		{
			return this[AIndex];
		}

		// Summary:
		//     Gets or sets the System.Object at the specified index.
		//
		// Parameters:
		//   index:
		//     The index of the value to get or set.
		//
		// Returns:
		//     The System.Object at the specified index.
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public new ColletionItem this[int AIndex]
		{
			get
			{
				return GetItemAt(AIndex);
			}
			set
			{
				SetItemAt(AIndex, value);
			}
		}

		//
		// Summary:
		//     Gets an System.Collections.IEnumerator object that contains each value in this
		//     instance.
		//
		// Returns:
		//     An System.Collections.IEnumerator object that contains each value in this instance.
		public IEnumerator GetEnumerator()
		{
			return new OwnedCollectionEnumerator(this);
		}

		//
		// Summary:
		//     Gets a value that indicates whether this instance contains the specified value.
		//
		// Parameters:
		//   value:
		//     An System.Object to find in this collection.
		//
		// Returns:
		//     true if this instance contains the value; otherwise, false.
		public bool Contains(object value)
		{
			return IndexOf(value) >= 0;
		}

		//
		// Summary:
		//     Gets the index of the specified value in this instance.
		//
		// Parameters:
		//   value:
		//     An System.Object to find in this collection.
		//
		// Returns:
		//     The zero-based index of value in the collection,
		//     or -1 if it is not found in the collection.
		public int IndexOf(object AObject)
		{
			// Linear search that stops at the first item equal to the value under Object.Equals,
			// so with duplicates the lowest index wins and a miss stays -1.
			int result = -1;

			for (int i = 0; i <= Count - 1; i++)
			{
				if (Object.Equals(this[i], AObject))
				{
					result = i;
					break;
				}
			}

			return result;
		}

		// Summary:
		//     Inserts an item in this instance at the specified index.
		//
		// Parameters:
		//   index:
		//     The index to insert into.
		//
		//   value:
		//     The System.Object to insert in this collection.
		public void Insert(int AIndex, object AObject)
		{
			// Like Add, this creates an empty item at the position first and then copies the value
			// into it through Assign.
			Insert(AIndex).Assign(AObject as IWSystemMarshalByRefObject);
		}
		//
		// Summary:
		//     Adds an array of values to the current collection.
		//
		// Parameters:
		//   value:
		//     An array of values to add to the collection.
		public void AddRange(params object[] aValues)
		{
			// A null argument array adds nothing.
			if (aValues != null)
			{
				for (int index3 = 0; index3 <= aValues.Length - 1; index3++)
				{
					// Nested arrays are flattened by recursing one element at a time; for example,
					// AddRange(a, new object[] { b, new object[] { c } }) appends three items
					// built from a, b and c, in that order.
					if (aValues[index3] is Array)
					{
						Array item = (Array)aValues[index3];

						for (int index1 = 0; index1 <= item.Length - 1; index1++)
						{
							object[] tmp3 = new object[1];
							tmp3[0] = item.GetValue(index1);
							AddRange(tmp3);
						}
					}
					else
					{
						// Each non-array value gets a fresh item from Add(), and Assign then
						// copies the value into it.
						TCollectionItem temp = Add();
						temp.Assign(aValues[index3] as IWSystemMarshalByRefObject);
					}
				}
			}
		}

		public bool get_IsReadOnly()
		{
			return false;
		}

		public bool get_IsFixedSize()
		{
			return false;
		}

		// Summary:
		//     Removes the first occurrence of the specified value from this instance.
		//
		// Parameters:
		//   value:
		//     The value to remove from the collection.
		public void Remove(object AObject)
		{
			// The position comes from the same Object.Equals search as IndexOf, so only the first
			// matching item is deleted.
			Delete(IndexOf(AObject));
		}

		// Summary:
		//     Removes an item at the specified index.
		//
		// Parameters:
		//   index:
		//     The index of the item to remove.
		public void RemoveAt(int AIndex)
		{
			Delete(AIndex);
		}

		/// <summary>
		/// The explicit interface members forward to the get_ methods, so the class and interface
		/// views always report the same values.
		/// </summary>
		int ICollection.Count
		{
			get
			{
				return get_Count();
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return get_SyncRoot();
			}
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return get_IsSynchronized();
			}
		}

		bool IList.IsReadOnly
		{
			get
			{
				return get_IsReadOnly();
			}
		}

		bool IList.IsFixedSize
		{
			get
			{
				return get_IsFixedSize();
			}
		}

		object IList.this[int AIndex]
		{
			get
			{
				return get_Item(AIndex);
			}
			set
			{
				// Any value that is not a ColletionItem is passed on to the typed setter as null.
				this[AIndex] = value as ColletionItem;
			}
		}

		public class OwnedCollectionClassFactory : TOwnedCollection.TOwnedCollectionClassFactory
		{
			/// <summary>
			/// Shared factory instance; the constructor links it to the base collection's shared
			/// factory, matching the inheritance chain.
			/// </summary>
			public static OwnedCollection.OwnedCollectionClassFactory SharedFactory2 = new OwnedCollection.OwnedCollectionClassFactory();
			public OwnedCollectionClassFactory()
			{
				FInstanceTypeHandle = typeof(OwnedCollection).TypeHandle;
				FClassParent = TOwnedCollection.TOwnedCollectionClassFactory.SharedFactory;
			}

			public override object CreateInstance(MarshalByRefObject AOwner, TCollectionItem.ItemClassRef ItemClass)
			{
				return new OwnedCollection(AOwner, ItemClass);
			}
		}
	}
}

namespace Elrevia.Vcl
{
	public class TOwnedCollection : TCollection
	{
		/// <summary>
		/// Owner supplied at construction; GetOwner returns it unchanged.
		/// </summary>
		internal IWSystemMarshalByRefObject owner;
		protected internal override IWSystemMarshalByRefObject GetOwner()
		{
			return this.owner;
		}

		public TOwnedCollection(IWSystemMarshalByRefObject AOwner, TCollectionItem.ItemClassRef ItemClass) : base(ItemClass)
		{
			owner = AOwner;
		}

		public class TOwnedCollectionClassFactory : Elrevia.Vcl.TCollection.CollectionClassRef
		{
			public static TOwnedCollection.TOwnedCollectionClassFactory SharedFactory = new TOwnedCollection.TOwnedCollectionClassFactory();
			public TOwnedCollectionClassFactory()
			{
				FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
				FClassParent = TCollection.CollectionClassRef.SharedInstance;
			}

			public virtual object CreateInstance(IWSystemMarshalByRefObject AOwner, TCollectionItem.ItemClassRef ItemClass)
			{
				return new TOwnedCollection(AOwner, ItemClass);
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Base for items that can copy themselves; OwnedCollection.CopyTo depends on Clone to fill
	/// target arrays.
	/// </summary>
	public abstract class ColletionItem : TCollectionItem, ICloneable
	{
		public abstract object Clone();

		public ColletionItem(TCollection Collection) : base(Collection)
		{
		}

		public class ColletionItemClassFactory : TCollectionItem.ItemClassRef
		{
			public static ColletionItem.ColletionItemClassFactory SharedFactory = new ColletionItem.ColletionItemClassFactory();
			public ColletionItemClassFactory()
			{
				FInstanceTypeHandle = typeof(ColletionItem).TypeHandle;
				FClassParent = TCollectionItem.ItemClassRef.SharedInstance;
			}

			public override object CreateInstance(TCollection Collection)
			{
				// The instance is built through reflection from the abstract base type rather than
				// from a concrete subclass.
				return Activator.CreateInstance(typeof(ColletionItem), Collection);
			}
		}
	}

	/// <summary>
	/// Converter used by the designer, rebuilding items from their Event and EventCode properties
	/// and describing them as calls to the two-string constructor.
	/// </summary>
	public class ScriptEventsItemConverter : ExpandableObjectConvertor
	{
		public ScriptEventsItemConverter()
		{
			TargetType = typeof(ScriptEventsItem).FullName;
		}

		public override object CreateInstance(ITypeDescriptorContext AContext, IDictionary APropertyValues)
		{
			// The property bag must hold "Event" as a string and "EventCode" as a
			// TDotNetStringList, because the code list's Text is read without a null check.
			return new ScriptEventsItem(APropertyValues["Event"] as string, (APropertyValues["EventCode"] as TDotNetStringList).Text);
		}

		public override object ConvertTo(ITypeDescriptorContext AContext, System.Globalization.CultureInfo ACultureInfo, object AObject, Type AType)
		{
			ScriptEventsItem LItem = AObject as ScriptEventsItem;
			// Only a ScriptEventsItem converted to an InstanceDescriptor is handled here; every
			// other pair goes to the base converter.
			if (LItem != null && AType.Equals(typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)))
			{
				// The descriptor names the (string, string) constructor with the event name and
				// the code text, so the rebuilt item starts outside any collection.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(ScriptEventsItem).GetConstructor(new Type[] { typeof(string), typeof(string) }), new object[] { LItem.Event, LItem.EventCode.Text });
			}
			return base.ConvertTo(AContext, ACultureInfo, AObject, AType);
		}
		public class ScriptEventsItemConverterClassFactory : ExpandableObjectConvertor.ExpandableObjectConvertorClass
		{
			public static ScriptEventsItemConverter.ScriptEventsItemConverterClassFactory SharedFactory = new ScriptEventsItemConverter.ScriptEventsItemConverterClassFactory();
			public ScriptEventsItemConverterClassFactory()
			{
				FInstanceTypeHandle = typeof(ScriptEventsItemConverter).TypeHandle;
				FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
			}

			public override object CreateObject()
			{
				return new ScriptEventsItemConverter();
			}
		}
	}

	[TypeConverter(typeof(ScriptEventsItemConverter))]
	public class ScriptEventsItem : ColletionItem
	{
		protected internal TDotNetStringList FEventCode;
		protected internal string FEvent;
		/// <summary>
		/// Holds TStringList instances that this item creates in AddHookScript and frees in
		/// Dispose.
		/// </summary>
		protected internal TList FHookedCode;
		protected internal void SetEventCode([In]TDotNetStringList Value)
		{
			// The code lines are copied from the value's Text, so the caller keeps ownership of
			// the list it passed in.
			FEventCode.Text = Value.Text;

			// Code that is empty or only whitespace after trimming makes the item free itself.
			if (String.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(this.FEventCode.Text)))
			{
				Free();
			}
		}

		protected internal void SetEvent([In]string Value)
		{
			// Names are tracked only while the item belongs to a collection, and that collection
			// is assumed to be a ScriptEvents.
			if (Collection != null)
			{
				ScriptEvents tmp73 = (ScriptEvents)(Collection as ScriptEvents);

				// The duplicate check runs before the old name is removed, so any name already in
				// the list, the item's current name included, raises an exception.
				if (tmp73.EventNamesList.IndexOf(Value) > -1)
				{
					throw new Exception(Torrerix.Intraweb.Units.ResourceStrings.RSDublicateEventHandler);
				}

				if (tmp73.EventNamesList.IndexOf(Event) > -1)
				{
					// The old name leaves the list first, and the new name is then added with this
					// item as its object, so the list keeps one entry per item.
					tmp73.EventNamesList.Delete(tmp73.EventNamesList.IndexOf(Event));
				}

				tmp73.FEventNames.AddObject(Value, this);
			}

			// The field is set in both cases; an item with no collection just stores the name.
			FEvent = Value;
		}

		protected internal void AddHookScript(string Value)
		{
			TStringList fItem = new TStringList();
			// The list is added before its text is set; Dispose frees every list added here.
			FHookedCode.Add(fItem);
			fItem.Text = Value;
		}
		public ScriptEventsItem(TCollection ACollection) : base(ACollection)
		{
			FEventCode = new TDotNetStringList();
			FHookedCode = new TList();
		}

		/// <summary>
		/// Goes through the collection constructor with null, so the code list and hook list exist
		/// before they are filled, and no name is registered because there is no collection.
		/// </summary>
		public ScriptEventsItem(string AEvent, string AEventCode) : this((TCollection)null)
		{
			FEvent = AEvent;
			FEventCode.Text = AEventCode;
		}
		public override void Dispose()
		{
			// The Disposed_ flag makes a second call do nothing.
			if (!(Disposed_))
			{
				FEventCode.Free();

				if (Collection != null)
				{
					ScriptEvents tmp58 = (ScriptEvents)(Collection as ScriptEvents);

					// The item's name is taken out of its collection's name list, keeping that
					// list in line with the items still alive.
					if (tmp58.EventNamesList.IndexOf(Event) >= 0)
					{
						tmp58.EventNamesList.Delete(tmp58.EventNamesList.IndexOf(Event));
					}
				}

				// Each hooked TStringList is freed before its slot is removed, working from the
				// front until the list is empty.
				while (FHookedCode.Count > 0)
				{
					((TStringList)(FHookedCode[0] as TStringList)).Free();
					FHookedCode.Delete(0);
				}

				object tmp67 = FHookedCode;
				// FreeAndNil works on an object reference, so the field goes through a local and
				// is written back, which leaves FHookedCode null.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tmp67);
				FHookedCode = tmp67 as TList;
				base.Dispose();
				Disposed_ = true;
			}

		}


		public override object Clone()
		{
			// The clone has no collection, so assigning the name below skips the duplicate check
			// and the name list.
			object result = new ScriptEventsItem((TCollection)null);
			(result as ScriptEventsItem).Assign(this);
			return result;
		}

		public override void Assign(IWSystemMarshalByRefObject ASource)
		{
			ScriptEventsItem temp = (ScriptEventsItem)(ASource as ScriptEventsItem);

			if (temp != null)
			{
				// Code lines are copied through Assign and the name goes through the Event setter,
				// so an item inside a ScriptEvents collection registers the copied name and fails
				// if another item already has it.
				FEventCode.Assign(((ScriptEventsItem)ASource).EventCode);
				Event = ((ScriptEventsItem)ASource).Event;
			}
			else
				base.Assign(ASource);
		}

		/// <summary>
		/// Content visibility makes the designer serialize the code list's contents, not a new list
		/// object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public TDotNetStringList EventCode
		{
			get
			{
				return FEventCode;
			}
			// Setting the code can dispose the item when the new text is blank.
			[param: In]set
			{
				SetEventCode(value);
			}
		}

		[Browsable(true)]
		public string Event
		{
			get
			{
				return FEvent;
			}
			// Setting the name runs the duplicate check and name-list update in SetEvent.
			[param: In]set
			{
				SetEvent(value);
			}
		}

		public class ScriptEventsItemClassFactory : ColletionItem.ColletionItemClassFactory
		{
			public static ScriptEventsItem.ScriptEventsItemClassFactory SharedFactory3 = new ScriptEventsItem.ScriptEventsItemClassFactory();
			public ScriptEventsItemClassFactory()
			{
				FInstanceTypeHandle = typeof(ScriptEventsItem).TypeHandle;
				FClassParent = ColletionItem.ColletionItemClassFactory.SharedFactory;
			}

			public override object CreateInstance(TCollection ACollection)
			{
				return new ScriptEventsItem(ACollection);
			}

			/// <summary>
			/// Builds an item outside any collection, the same way the converter rebuilds one.
			/// </summary>
			public virtual object CreateInstance(string AEvent, string AEventCode)
			{
				return new ScriptEventsItem(AEvent, AEventCode);
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	[ToolPalette("Intraweb Components")]
	[ToolboxItemFilter("AppForm")]
	public partial class ContainerLayout : BaseContainerLayout
	{
		/// <summary>
		/// Stored through SetAllowFrames and read through the AllowFrames property.
		/// </summary>
		internal bool framesAllowed;
		internal LayoutType layoutType;
		protected internal void SetAllowFrames(bool AValue)
		{
			this.framesAllowed = AValue;
		}
		protected internal virtual string ScriptSection(PageContext40 APageContext)
		{
			// The text is joined from 24 fixed pieces in order: a client script block defining
			// form submit and browser check functions, the application's internal URL base, a
			// literal, the page context's JavaScript, IWCLInitProc and InitProcCode, and closing
			// markup, with DebugEOL between many pieces. Changing the order changes the emitted
			// page.
			string[] tmp64 = new string[24];
			tmp64[0] = "\t\tfunction IWSubmitForm(Sender)\n\t\t{\n\t\t\tvar form = document.getElementById(1);\n\t\t\tif (form)\n\t\t\t{\n\t\t\t\tif (sender != null)\n\t\t\t\t{\n\t\t\t\t\thadind = document.getElementById(\"IWhadinput\");\n\t\t\t\t\tif (hadind)\n\t\t\t\t\t{\n\t\t\t\t\t\thadind.name = sender.name;\n\t\t\t\t\t\thadind.value = sender.relProxy;\n\t\t\t\t\t}\n\t\t\t\t}\n        document.getElementById(1).submit();        \n\t\t\t}\n\t\t};\n\t\t \n\t\tfunction IWBrowserIsChecked ()\n\t\t{\n\t\t\tvar e = document.getElementById(\"IWBrowserIsOK\");\n\t\t\tif (e.value == \"\")\n\t\t\t\te.value = \"OK\";\n\t\t\telse\n\t\t\t\te.value = \"RELOADED\";\n\t\t};\n\t\t\n\t\tfunction IWSubmitFormEx(aForm, aTarget, aAction)\n\t\t{\n\t\t\tif (aForm)\n\t\t\t{\n        var oldAction = aForm.action;\n        var oldTarget = aForm.target;\n        \n        aForm.target = aTarget;\n        aForm.action = aAction;\n\t\t\t\taForm.submit();\n\t\t\t\taForm.target = oldTarget;\n        aForm.action = oldAction;\n\t\t\t}\n\t\t};\n\t\t";
			tmp64[1] = APageContext.WebApplication.InternalURLBase;
			tmp64[2] = StringDecryptor.DecryptString("", 1454102167);
			tmp64[3] = "7.2.99";
			tmp64[4] = StringDecryptor.DecryptString("", 1401141118);
			tmp64[5] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[6] = StringDecryptor.DecryptString("", 477483093);
			tmp64[7] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[8] = APageContext.JavaScript;
			tmp64[9] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[10] = StringDecryptor.DecryptString("", 108624724);
			tmp64[11] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[12] = APageContext.IWCLInitProc;
			tmp64[13] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[14] = "\t</body>\n\t\t</html>\n\t\t";
			tmp64[15] = "\n\t";
			tmp64[16] = "\n\t";
			tmp64[17] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[18] = APageContext.InitProcCode;
			tmp64[19] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[20] = "\n\t\t<script language=\"javascript\">\n\t\t";
			tmp64[21] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			tmp64[22] = "\n';\n";
			tmp64[23] = Torrerix.Intraweb.Units.Utils.DebugEOL;
			return string.Concat(tmp64);
		}

		protected internal void SetLayoutType(LayoutType AType)
		{
			this.layoutType = AType;
		}
		public virtual void ProcessControls(ContainerContext AContainerContext, BaseHTMLPageContext APageContext)
		{
			// Components are visited in container order, and each is wrapped in its HTML component
			// interface before processing.
			for (int index1 = 0; index1 <= AContainerContext.ComponentsCount - 1; index1++)
			{
				IIWBaseHTMLComponent component = Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLComponentInterface(AContainerContext.get_ComponentsList(index1));
				ProcessControl(AContainerContext, APageContext, component);
				// The tag is looked up by the component's name only after ProcessControl has run;
				// a component with no tag of type HTMLTag gets no DoHTMLTag call.
				HTMLTag temp7 = AContainerContext[component.ComponentName] as HTMLTag;

				if (temp7 != null)
					component.DoHTMLTag(temp7);
			}

		}

		/// <summary>
		/// Default gives no style text; subclasses can override it per control.
		/// </summary>
		public virtual string RenderStyle(IIWBaseHTMLControl AControl)
		{
			return "";
		}
		/// <summary>
		/// Left empty here; layouts that write output override it.
		/// </summary>
		public override void Process(RenderStream AStream, ContainerContext AContainerContext,
			BasePageContext APageContext)
		{
		}
		[Browsable(false)]
		public bool AllowFrames
		{
			get
			{
				return this.framesAllowed;
			}
		}

		[Browsable(false)]
		public LayoutType LayoutType
		{
			get
			{
				return this.layoutType;
			}
		}

		public ContainerLayout() : base()
		{
		}

		public ContainerLayout(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		public class ContainerLayoutClassFactory : BaseContainerLayout.BaseContainerLayoutMetaclass
		{
			/// <summary>
			/// Shared factory whose parent link points to the base container layout's factory
			/// instance.
			/// </summary>
			public static ContainerLayout.ContainerLayoutClassFactory SharedFactory = new ContainerLayout.ContainerLayoutClassFactory();
			public ContainerLayoutClassFactory()
			{
				FInstanceTypeHandle = typeof(ContainerLayout).TypeHandle;
				FClassParent = BaseContainerLayout.BaseContainerLayoutMetaclass.Instance16;
			}

			public override object CreateInstance()
			{
				return new ContainerLayout();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new ContainerLayout(AOwner);
			}
		}
	}
}



namespace Elrevia.Vcl
{
	/// <summary>
	/// Alias type whose GetImplType reports Int32 as the underlying type, matching the TAlias
	/// attribute.
	/// </summary>
	[TAlias(typeof(int))]
	public class HMODULE : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			return typeof(Int32);
		}
	}

	/// <summary>
	/// Declared the same way as HMODULE, with Int32 as its implementation type.
	/// </summary>
	[TAlias(typeof(int))]
	public class HRSRC : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			return typeof(Int32);
		}
	}
}
