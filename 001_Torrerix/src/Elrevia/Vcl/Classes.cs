namespace Elrevia.Vcl
{

using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.ComponentModel;

/// <summary>
/// A list of Item objects. TCollection manages common aspects of collections, including adding and 
/// deleting items, assigning one collection to another, and updating.
/// TCollection introduces the capability for collections to update themselves in an efficient manner 
/// through a technique called counting.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
    public partial class TCollection : System.MarshalByRefObject, 
    IDesignCollection, 
    System.IDisposable,
     IDesignPersistent

{
internal TCollectionItem.ItemClassRef itemClassRef;
internal TList items;


internal int updateDepth;
internal int idCounter;
internal string storedPropName;
protected internal  bool Disposed_;
/// <summary>
/// Returns the value of the Count property.
/// </summary>
internal int ReadCount() { 
    int result;
    result = items.Count;
    return result;
}
/// <summary>
/// Computes the name of the collection by scanning its owner&apos;s properties.
/// </summary>
internal string FindPropertyName() { 
    string result;
    System.MarshalByRefObject o;
    System.Reflection.MemberInfo[] ar;
    int count, i;
    result = storedPropName;
    o = GetOwner();
    if (Elrevia.Delphi.Units.System.eah(result, "") == 0 && (object)o != null) {
    ar = Elrevia.Vcl.Units.TypInfo.GetPropInfos(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.dyy(o)));
    count = (ar != null) ? ar.Length : 0;
    for (i = 0; i < count; i++) {
    if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(ar[i])) == TTypeKind.tkClass
        && object.Equals(Elrevia.Vcl.Units.TypInfo.GetObjectProp((object)o, ar[i], (Elrevia.Delphi.ClassReference)null), (object)this)) {
    storedPropName = ar[i].Name;
    break;
    }
    }
    result = storedPropName;
    }
    return result;
}

/// <summary>
/// Removes the item from the collection, detaches it and calls the Changed method.
/// </summary>
internal void RemoveItem(TCollectionItem Item) { 
    Notify(Item, TCollectionNotification.cnExtracting);
    if (object.Equals((object)Item, items.Last()))
    items.Delete(items.Count - 1);
    else
    items.Remove(Item);
    Item.collection = null;
    Elrevia.Vcl.Units.Classes.b3195c0903d754ed(this, Item, TOperation.opRemove);
    Changed();
}


protected internal virtual 
 void Added(ref TCollectionItem Item) {
}

protected internal virtual 
 void Deleting(TCollectionItem Item) {
}

protected internal  int NextID { 
get { 
    int result;
    result = idCounter;
    return result;
}
}

protected internal virtual 
 void Notify(
TCollectionItem
 Item, 
TCollectionNotification
 Action) {
    switch (Action) {
    case TCollectionNotification.cnAdded:
    Added(ref Item);
    break;
    case TCollectionNotification.cnDeleting:
    Deleting(Item);
    break;
    }
}

/// <summary>
/// Returns the number of attributes associated with the collection.
/// </summary>
protected internal virtual 
 int GetAttrCount() { 
    int result = 0;
    return result;
}
int 
IDesignCollection.GetAttrCount() {return this.GetAttrCount();}

protected internal virtual 
 string GetAttr(int Index) { 
    string result = "";
    return result;
}
string 
IDesignCollection.GetAttr(int Index) {return this.GetAttr(Index);}

protected internal virtual 
 string GetItemAttr(int Index, int ItemIndex) { 
    string result = this[ItemIndex].DisplayName;
    return result;
}
string 
IDesignCollection.GetItemAttr(int Index, int ItemIndex) {return this.GetItemAttr(Index, ItemIndex);}

protected internal void Changed() { 
    if(updateDepth==0) {
    Update(null);
}
}
protected internal TCollectionItem GetItem(int Index) { 
    TCollectionItem result;
    result = items[Index] as TCollectionItem;
    return result;
}

protected internal void SetItem(int Index, TCollectionItem Value) { 
    (items[Index] as TCollectionItem).Assign(Value);
}

protected internal virtual 
 void SetItemName(TCollectionItem Item) { 
}

/// <summary>
/// Called when the collection has been updated. Descendant types can override
/// this method to be notified when the collection&apos;s contents have been updated.
/// Parameter Item is the item that has changed, or null if many items have changed.
/// </summary>
protected internal virtual 
 void Update(TCollectionItem Item) { 
}

protected internal string PropName { 
get { 
    string result;
    result = FindPropertyName();
    return result;
}
set { 
    storedPropName = value;
}
}

protected internal int UpdateCount { 
get { 
    int result;
    result = updateDepth;
    return result;
}
}



public TCollection
 ([Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))] 
TCollectionItem.ItemClassRef
 ItemClass) {
TPersistentHelper.Create(this);
    itemClassRef = ItemClass;
    items = new TList();
Elrevia.Vcl.Units.Classes.b3195c0903d754ed(this, this, TOperation.opInsert);
}
/// <summary>
/// Calls the destructor.
/// </summary>
    public   virtual  void Dispose() {
if(!Disposed_) {updateDepth = 1;
Clear();
Elrevia.Vcl.Units.Classes.b3195c0903d754ed(this, this, TOperation.opRemove);
Disposed_ = true;}
}
/// <summary>
/// Returns the owner of the collection.
/// </summary>
public System.MarshalByRefObject Owner() { 
    System.MarshalByRefObject result;
    result = GetOwner();
    return result;
}

/// <summary>
/// Adds a new item of the type specified by the ItemClass property to the collection.
/// </summary>
public TCollectionItem Add() { 
    TCollectionItem result;
    result = itemClassRef.CreateInstance(this) as TCollectionItem;
    Added(ref result);
    return result;
}
/// <summary>
/// Copies the contents of source into the collection, deleting any items previously in the collection.
/// The owner remains unchanged.
/// </summary>
    public   virtual  void Assign(System.MarshalByRefObject Source) {
    if((object)Source is TCollection) {BeginUpdate();
try {Clear();
    int tmap_i1; int tmap_hi1;
    tmap_hi1 = ((object)Source as TCollection).Count - 1;
    for(tmap_i1 = 0; tmap_i1 <= tmap_hi1; tmap_i1++) {
    Add().Assign(((object)Source as TCollection)[tmap_i1]);
}} finally {EndUpdate();}} else
TPersistentHelper.Assign(this, Source);
}
/// <summary>
/// Increments the UpdateCount property to suppress calls to Update.
/// </summary>
public 
 virtual  void BeginUpdate() { 
    updateDepth++;
}
/// <summary>
/// Deletes all items from the collection.
/// </summary>
public 
 void Clear() { 
    if(items.Count>0) {
    BeginUpdate();
try {while(items.Count>0) {
    (items.Last() as TCollectionItem).Free();
}} finally {EndUpdate();}}
}
/// <summary>
/// Deletes the item at the specified Index.
/// </summary>
public 
 void Delete(int Index) { 
    Notify(items[Index] as TCollectionItem, TCollectionNotification.cnDeleting);
    (items[Index] as TCollectionItem).Free();
}
/// <summary>
/// Decrements the UpdateCount property.
/// When UpdateCount reaches zero, the collection calls Update to indicate that 
/// all pending updates are complete.
/// </summary>
public 
 virtual  void EndUpdate() { 
    updateDepth--;
    Changed();
}
public TCollectionItem FindItemID(int ID) { 
    TCollectionItem result;
    int i; int ahi1;
    ahi1 = items.Count - 1;
    for(i = 0; i <= ahi1; i++) {
    result = items[i] as TCollectionItem;
    if(result.ID==ID) return result;
    }
    result = null;
    return result;
}

public TCollectionEnumerator GetEnumerator() { 
    TCollectionEnumerator result;
    result = new TCollectionEnumerator(this);
    return result;
}
/// <summary>
/// Returns the hierarchical name of the collection.
/// The hierarchical name of a collection includes the names of its owners.
/// </summary>
public 
 virtual  string GetNamePath() { 
    string result;
    string n; string s;
    result = ClassName((object)Elrevia.Delphi.Units.System.dyy(this) 
as TCollection.CollectionClassRef);
    if((object)GetOwner() != null) {
    s = (Elrevia.Delphi.Units.System.dyv(GetOwner(), typeof(TPersistentHelper)) as IDesignPersistent).GetNamePath();
    if(Elrevia.Delphi.Units.System.eah(s, "")!=0) {
    n = PropName;
    if(Elrevia.Delphi.Units.System.eah(n, "")!=0)
    result = s + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 668461672)) + n;
    }
    }
    return result;
}




public TCollectionItem Insert(int Index) { 
    TCollectionItem result;
    result = Add();
    result.Index = Index;
    return result;
}

/// <summary>
/// Returns the number of items in the collection. Use Count to iterate through the items in the collection.
/// </summary>
[Browsable(false)]
public int Count { get { return this.ReadCount(); } }

/// <summary>
/// Indicates the class type of all the items in the collection.
/// The ItemClass property determines the class of each item created in a property editor.
/// </summary>
[Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))]
[Browsable(false)]
public 
TCollectionItem.ItemClassRef
ItemClass { [return: Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))] get { 
    TCollectionItem.ItemClassRef result;
    result = itemClassRef;
    return result;
}}

/// <summary>
/// Zero-based array of all items in the collection. Indexes by Index value.
/// </summary>
[System.Runtime.CompilerServices.IndexerName("Items")]
[Browsable(false)]
public TCollectionItem this[int Index] { get { return this.GetItem(Index); }
set { this.SetItem(Index, value); }}

protected internal virtual 
 void AssignTo(System.MarshalByRefObject Dest) {
TPersistentHelper.AssignTo(this, Dest);
}

void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest) {this.AssignTo(Dest);}

protected internal virtual 
 void DefineProperties(TFiler Filer) {
TPersistentHelper.DefineProperties(this, Filer);
}

void IDesignPersistent.DefineProperties(TFiler Filer) {this.DefineProperties(Filer);}

protected internal virtual 
 System.MarshalByRefObject GetOwner() {
return TPersistentHelper.GetOwner(this);
}

System.MarshalByRefObject IDesignPersistent.GetOwner() {return this.GetOwner();}



public 
 virtual  IDesignerNotify GetRootDesigner() {
return TPersistentHelper.GetRootDesigner(this);
}

public void Free() {Elrevia.Delphi.TObjectHelper.Free(this);}

[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public Elrevia.Delphi.ClassReference
 ClassType() {return Elrevia.Delphi.TObjectHelper.ClassType(this);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static string ClassName(
TCollection.CollectionClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassName(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static bool ClassNameIs(
TCollection.CollectionClassRef
 Self, [System.Runtime.InteropServices.In]string Name) {return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);}

[Elrevia.Delphi.TMethodAttribute(4u)]
[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public static Elrevia.Delphi.ClassReference
 ClassParent(
TCollection.CollectionClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static System.Type
 ClassInfo(
TCollection.CollectionClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static bool InheritsFrom(
TCollection.CollectionClassRef
 Self, Elrevia.Delphi.ClassReference AClass) {return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static System.Reflection.MemberInfo
 MethodAddress(
TCollection.CollectionClassRef
 Self, [System.Runtime.InteropServices.In]string AName) {return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static string MethodName(
TCollection.CollectionClassRef
 Self, System.Reflection.MemberInfo ACode) {return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);}

public object FieldAddress([System.Runtime.InteropServices.In]string AName) {return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);}

public void Dispatch(ref object Message) {Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);}

static TCollection() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
}

///<summary>
///Instances of class TCollection represent metadata of this Delphi class.
///Full class name: Elrevia.Vcl.Classes.TCollection. 
///</summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
public class
 CollectionClassRef: 
Elrevia.Delphi.ClassReference
 {

public static 
TCollection.CollectionClassRef
 SharedInstance;

public CollectionClassRef() : base() {
FInstanceTypeHandle = 
typeof(TCollection)
.TypeHandle;}

static CollectionClassRef() {
SharedInstance = new TCollection.CollectionClassRef();
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
}

public virtual object CreateInstance([Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))] 
TCollectionItem.ItemClassRef
 ItemClass) { object result;
result = new TCollection(ItemClass);
return result;}
}

}

/// <summary>
/// Handles common aspects of items stored in a TCollection descendant. 
/// TCollectionItem stores items and manages their relationship with the collection they belong to.
/// In its Collection property, a TCollectionItem descendant stores a link to the TCollection instance 
/// that owns it.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
    public class TCollectionItem : System.MarshalByRefObject, 
    IDesignCollectionItem, 
    System.IDisposable,
     IDesignPersistent

{
internal TCollection collection;
internal int itemId;



protected internal  bool Disposed_;
/// <summary>
/// Retrieves the index from the collection.
/// </summary>
internal int FindIndex() { 
    int result;
    result = ((object)collection != null)?collection.items.IndexOf(this):-1;
    return result;
}
/// <summary>
/// Notifies the collection that this item, or all items when AllItems is true, changed,
/// unless an update of the collection is in progress.
/// </summary>
protected internal void Changed(bool AllItems) { 
    TCollectionItem tmap_success1_tn1;
    if((object)collection != null && collection.updateDepth==0) {
    if(AllItems)
    tmap_success1_tn1 = null; else
    tmap_success1_tn1 = this;
    collection.Update(tmap_success1_tn1);
}
}

protected internal 
 virtual  System.MarshalByRefObject
 GetOwner() {
    System.MarshalByRefObject result;
    result = collection;
    return result;
}
System.MarshalByRefObject 
IDesignPersistent.GetOwner() {return this.GetOwner();}

/// <summary>
/// Returns the owner of the item.
/// In descendant classes, the owner is an object that maintains the item, such as a TCollection object.
/// GetOwner returns nil if the item is not an object maintained by another object.
/// </summary>
System.MarshalByRefObject IDesignCollectionItem.
GetOwner() {return this.GetOwner();}

protected internal virtual 
 string GetDisplayName() { 
    string result;
    result = ClassName((object)Elrevia.Delphi.Units.System.dyy(this) 
as TCollectionItem.ItemClassRef);
    return result;
}

protected internal virtual 
 void SetCollection(TCollection Value) { 
    if(!(object.Equals((object)collection, (object)Value))) {
    if((object)collection != null)
    collection.RemoveItem(this);
    Value?.InsertItem(this);
}
}
protected internal virtual 
 void SetIndex(int Value) { 
    int tmap_temp_dan4;
    tmap_temp_dan4 = FindIndex();
    if(tmap_temp_dan4>= 0 && tmap_temp_dan4!=Value) {
collection.items.Move(tmap_temp_dan4, Value);
Changed(true);}
}
protected internal virtual 
 void SetDisplayName([System.Runtime.InteropServices.In]string Value) { 
    Changed(false);
}



public TCollectionItem(TCollection Collection) {
TPersistentHelper.Create(this);
    SetCollection(Collection);
}
/// <summary>
/// Calls the destructor.
/// </summary>
    public   virtual  void Dispose() {
if(!Disposed_) {SetCollection(null);
Disposed_ = true;}
}
/// <summary>
/// Returns an item's hierarchical name, built from the name path of its collection
/// and the item&apos;s index.
/// </summary>
public 
 virtual  string GetNamePath() { 
    string result;
    if(!((object)collection != null))
    result = ClassName((object)Elrevia.Delphi.Units.System.dyy(this) 
as TCollectionItem.ItemClassRef); else
    result = Elrevia.Vcl.Units.SysUtils.Format(
string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1494801020)), 
new object[]{collection.GetNamePath(), (object)Index});
    return result;
}

[Browsable(false)]
public TCollection
Collection { 
get { 
    TCollection result;
    result = collection;
    return result;
}set { SetCollection(value);}
}

/// <summary>
/// Returns the identifier of the item.
/// </summary>
[Browsable(false)]
public int ID { get { return itemId; }}

/// <summary>
/// Returns the index of the item within its collection.
/// </summary>
[Browsable(false)]
public int Index { get { return this.FindIndex(); }
set { this.SetIndex(value); }}

/// <summary>
/// Returns a string identifying the item.
/// The default implementation returns the class name.
/// </summary>
[Browsable(false)]
public string DisplayName { get { return this.GetDisplayName(); }
[param: System.Runtime.InteropServices.In]set { this.SetDisplayName(value); }}

protected internal virtual 
 void AssignTo(System.MarshalByRefObject Dest) {
TPersistentHelper.AssignTo(this, Dest);
}

void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest) {this.AssignTo(Dest);}

protected internal virtual 
 void DefineProperties(TFiler Filer) {
TPersistentHelper.DefineProperties(this, Filer);
}

void IDesignPersistent.DefineProperties(TFiler Filer) {this.DefineProperties(Filer);}

/// <summary>
/// Copies the properties of its Source parameter into the item.
/// </summary>
    public   virtual  void Assign(System.MarshalByRefObject Source) {
TPersistentHelper.Assign(this, Source);
}

/// <summary>
/// Retrieves the root designer through the chain of owner up to the sites in the designer.
/// </summary>
public 
 virtual  IDesignerNotify GetRootDesigner() {
return TPersistentHelper.GetRootDesigner(this);
}

public void Free() {Elrevia.Delphi.TObjectHelper.Free(this);}

[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public Elrevia.Delphi.ClassReference
 ClassType() {return Elrevia.Delphi.TObjectHelper.ClassType(this);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static string ClassName(
TCollectionItem.ItemClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassName(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static bool ClassNameIs(
TCollectionItem.ItemClassRef
 Self, [System.Runtime.InteropServices.In]string Name) {return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);}

[Elrevia.Delphi.TMethodAttribute(4u)]
[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public static Elrevia.Delphi.ClassReference
 ClassParent(
TCollectionItem.ItemClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static System.Type
 ClassInfo(
TCollectionItem.ItemClassRef
 Self) {return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static bool InheritsFrom(
TCollectionItem.ItemClassRef
 Self, Elrevia.Delphi.ClassReference AClass) {return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static System.Reflection.MemberInfo
 MethodAddress(
TCollectionItem.ItemClassRef
 Self, [System.Runtime.InteropServices.In]string AName) {return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);}

[Elrevia.Delphi.TMethodAttribute(4u)]
public static string MethodName(
TCollectionItem.ItemClassRef
 Self, System.Reflection.MemberInfo ACode) {return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);}

public object FieldAddress([System.Runtime.InteropServices.In]string AName) {return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);}

public void Dispatch(ref object Message) {Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);}

static TCollectionItem() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
}

///<summary>
///Instances of class TCollectionItem represent metadata of this Delphi class.
///Full class name: Elrevia.Vcl.Classes.TCollectionItem. 
///</summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
public class
 ItemClassRef: 
Elrevia.Delphi.ClassReference
 {

public static 
TCollectionItem.ItemClassRef
 SharedInstance;

public ItemClassRef() : base() {
FInstanceTypeHandle = 
typeof(TCollectionItem)
.TypeHandle;}

static ItemClassRef() {
SharedInstance = new TCollectionItem.ItemClassRef();
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
}

public virtual object CreateInstance(TCollection Collection) { object result;
result = new TCollectionItem(Collection);
return result;}
}

}


/// <summary>
/// Class helper for MarshalByRefObject.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[Elrevia.Delphi.TClassHelper(typeof(System.MarshalByRefObject), typeof(IDesignPersistent))]
[System.CLSCompliant(false)]
    public class TPersistentHelper: 
    Elrevia.Delphi.TObjectHelper
, IDesignPersistent
{
[Elrevia.Delphi.TMethodAttribute(32u)]
public static void AssignError(System.MarshalByRefObject 
Self, System.MarshalByRefObject
 Source) {

    string o;

    if((object)Source != null)
    o = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.dyy(Source));
    else
    o = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 52140784));

    throw ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.ConvertErrorFactory.Instance, 
    Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), 
    string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 162684061))), new object[]{
    o, 
    Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.dyy(Self))
    });
}




[Elrevia.Delphi.TMethodAttribute(33u)]
public static void AssignTo(System.MarshalByRefObject 
Self, System.MarshalByRefObject
 Dest) {
AssignError(Dest, Self);
}
[Elrevia.Delphi.TMethodAttribute(33u)]
public static void DefineProperties(System.MarshalByRefObject 
Self, TFiler
 Filer) {
}
[Elrevia.Delphi.TMethodAttribute(33u)]
public static System.MarshalByRefObject
 GetOwner(System.MarshalByRefObject 
Self) {
System.MarshalByRefObject result = null;
return result;
}
[Elrevia.Delphi.TMethodAttribute(40u)]
public static System.MarshalByRefObject
 Create(System.MarshalByRefObject 
Self) { System.MarshalByRefObject result;
result = Self;
return result;
}
[Elrevia.Delphi.TMethodAttribute(33u)]
public static void Assign(System.MarshalByRefObject 
Self, System.MarshalByRefObject
 Source) {
if((object)Source != null)(
Elrevia.Delphi.Units.System.dyv(Source, typeof(TPersistentHelper)) as IDesignPersistent).AssignTo(Self);
else
AssignError(Self, null);
}
[Elrevia.Delphi.TMethodAttribute(33u)]
public static string
 GetNamePath(System.MarshalByRefObject 
Self) { 
    string result;
    string w;
    System.MarshalByRefObject x;
    result = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.dyy(Self));
    if((object)(Elrevia.Delphi.Units.System.dyv(Self, typeof(TPersistentHelper)) as IDesignPersistent).GetOwner() != null) {
    x = (Elrevia.Delphi.Units.System.dyv(Self, typeof(TPersistentHelper)) as IDesignPersistent).GetOwner();
    w = (Elrevia.Delphi.Units.System.dyv(x, typeof(TPersistentHelper)) as IDesignPersistent).GetNamePath();
    if(Elrevia.Delphi.Units.System.eah(w, "")!=0)
    result = w + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 468921463)) + result;
    }
    return result;
}
[Elrevia.Delphi.TMethodAttribute(33u)]
public static IDesignerNotify
 GetRootDesigner(System.MarshalByRefObject 
Self) { IDesignerNotify result;
System.MarshalByRefObject n;
n = (Elrevia.Delphi.Units.System.dyv(Self, typeof(TPersistentHelper)) as IDesignPersistent).GetOwner();
if(((object)n is System.ComponentModel.Component) && 
    (TComponentHelper.get_ComponentState((object)n as System.ComponentModel.Component) & TComponentState.csDesigning) != 0)
result = (Elrevia.Delphi.Units.System.dyv(n, typeof(TPersistentHelper)) as IDesignPersistent).GetRootDesigner();
else
result = null;
return result;
}

public TPersistentHelper() : base() {
}
[Elrevia.Delphi.TMethodAttribute(130u)]
IDesignerNotify IDesignPersistent.
GetRootDesigner() {
IDesignerNotify result;
result = GetRootDesigner(FInstance as System.MarshalByRefObject);
return result;
}
[Elrevia.Delphi.TMethodAttribute(130u)]
    string IDesignPersistent.
GetNamePath() {
string result;
result = GetNamePath(FInstance as System.MarshalByRefObject);
return result;
}
[Elrevia.Delphi.TMethodAttribute(130u)]
    void IDesignPersistent.
Assign(System.MarshalByRefObject Source) {
Assign(FInstance as System.MarshalByRefObject, Source);
}
[Elrevia.Delphi.TMethodAttribute(130u)]
System.MarshalByRefObject
 IDesignPersistent.
GetOwner() {
System.MarshalByRefObject result;
result = GetOwner(FInstance as System.MarshalByRefObject);
return result;
}
[Elrevia.Delphi.TMethodAttribute(130u)]
    void IDesignPersistent.
DefineProperties(TFiler Filer) {
DefineProperties(FInstance as System.MarshalByRefObject, Filer);
}
[Elrevia.Delphi.TMethodAttribute(130u)]
    void IDesignPersistent.
AssignTo(System.MarshalByRefObject Dest) {
AssignTo(FInstance as System.MarshalByRefObject, Dest);
}
[Elrevia.Delphi.TMethodAttribute(129u)]
    public  void RaiseAssignError(System.MarshalByRefObject Source) { 
AssignError(FInstance as System.MarshalByRefObject, Source);
}
}


/// <summary>
/// Alias for TCollectionItem.
/// </summary>
[Elrevia.Delphi.TAlias(typeof(TCollectionItem.ItemClassRef))]
[Elrevia.Delphi.TClassRef(typeof(TCollectionItem))]
    public class TCollectionItemClass: 
    Elrevia.Delphi.TAliasTypeBase
{

public TCollectionItemClass()
 : base() {
}
public System.Type GetOriginalType() {

    System.Type result;
    result = typeof(TCollectionItem.ItemClassRef);

    return result;
}
}
}
