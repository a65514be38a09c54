/*
 * Holds the dispatcher-owned collection of web action items, the action item itself, and a
 * case-insensitive path mask. A dispatcher gives each request to TWebActionItem.HandleRequest,
 * which tests enabled state, HTTP method and a TMask built lazily from PathInfo. It then fills the
 * response from a content producer or an IProduceContent component and calls the OnAction handler
 * last. The collection supplies five design-time columns, generates unused default names and
 * reports the dispatcher as owner, while items reject duplicate names and setting Default to true
 * clears it on the others. Nested factory classes keep a shared instance and create objects for
 * class-reference style construction.
 */
#pragma warning disable 109
namespace Elrevia.Vcl {
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]
public class TWebActionItems
  : TCollection
{
  /// <summary>
  /// Set once by the constructor and returned by GetOwner and WebDispatcher; items pass it to
  /// FreeNotification when a producer is attached.
  /// </summary>
  internal TCustomWebDispatcher Dispatcher;
  internal TWebActionItem GetItem2(int Index)
  {
    // The as cast yields null when the stored item is not a TWebActionItem, so callers of the
    // indexer must allow for null.
    return base[Index]as TWebActionItem;
  }

  internal void SetItem2(int Index, TWebActionItem Value)
  {
    // The indexer setter keeps the object already at Index and copies Value into it through Assign
    // instead of storing Value itself.
    this[Index].Assign(Value);
  }

  protected internal override int GetAttrCount()
  {
    // Matches cases 0 to 4 handled by GetAttr and GetItemAttr.
    int Result = 5;
return Result;
  }

  protected internal override string GetAttr(int Index)
  {
    string ret;
        // Column captions come from WebConst resource names; any Index outside 0 to 4 yields an
        // empty caption.
        switch (Index)
    {
      case 0:
      ret = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("UndoActionCaption"));
        break;
      case 1:
      ret = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("ActionColumn"));
        break;
      case 2:
      ret = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("EnabledColumn"));
        break;
      case 3:
      ret = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("DefaultColumn"));
        break;
      case 4:
      ret = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("ProducerColumn"));
        break;
      default:
      ret = "";
        break;
    }

return ret;
  }

  protected internal override string GetItemAttr(int Index, int ItemIndex)
  {
    string ret;
        // Index selects the column and ItemIndex the item, so column 4 for item 2 reads item 2's
        // producer name.
        switch (Index)
    {
      case 0:
      ret = this[ItemIndex].Name;
        break;
      case 1:
      ret = this[ItemIndex].PathInfo;
        break;
      case 2:
      // The Enabled column always shows one of two fixed strings, chosen by the item's Enabled
      // value.
      ret = this[ItemIndex].Enabled ? string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("",833396644)) : string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("",1127869918));
        break;
      case 3:
      // Only the default item gets text in this column; every other item shows an empty string.
      ret = this[ItemIndex].Default ? string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("",1495164402)) : "";
        break;
      case 4:
      // A Producer's name is preferred; ProducerContent's name is used only when Producer is null,
      // and neither gives an empty string.
      ret = (this[ItemIndex].Producer != null) ? TComponentHelper.get_Name(this[ItemIndex].Producer) : ((this[ItemIndex].ProducerContent != null)? TComponentHelper.get_Name(this[ItemIndex].ProducerContent): "");
        break;
      default:
      ret = "";
        break;
    }

return ret;
  }

  protected internal override System.MarshalByRefObject GetOwner()
  {
    System.MarshalByRefObject
    Result = Dispatcher;
return Result;
  }

  /// <summary>
  /// Builds candidate names from J = 1 upward, rescanning every other item after each
  /// case-insensitive clash. Example: with DefaultActionName1 and DefaultActionName2 taken, J=1 and
  /// J=2 clash and the scan for J=3 reaches Count, ending the loop. An empty collection ends on the
  /// first pass with J=1.
  /// </summary>
  protected internal override void SetItemName(TCollectionItem Item)
  {
    int I = 0;
    string Temp;
    int J = 1;
    do
    {
    Temp = Elrevia.Vcl.Units.SysUtils.Format(string.Intern("DefaultActionName%d"),new object[]{J});
    I = 0;
    while (I < Count)
    {
      TWebActionItem Existing = this[I];
      if (!object.Equals(Existing, Item) && Elrevia.Vcl.Units.SysUtils.CompareText(Existing.Name, Temp) == 0) {
        J = checked(J + 1);
        break;
      }
      I = checked(I + 1);
    }
    }
    while (I < Count);
((TWebActionItem)Item).Name = Temp;
  }

  protected internal override void Update(TCollectionItem Item)
  {
  }

  /// <summary>
  /// ItemClass decides which item type the base collection creates in Add.
  /// </summary>
  public TWebActionItems(TCustomWebDispatcher WebDispatcher, [Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))]
  TCollectionItem.ItemClassRef ItemClass):base(ItemClass)
  {
    Dispatcher = WebDispatcher;
  }

  public TWebActionItem Add()
  {
    TWebActionItem
    Result = base.Add()as TWebActionItem;
    return Result;
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TCustomWebDispatcher WebDispatcher
  {
    get {
      TCustomWebDispatcher ret = this.Dispatcher;
return ret;
    }
  }
  [System.Runtime.CompilerServices.IndexerName("Items")]
  [System.ComponentModel.BrowsableAttribute(false)]
  public TWebActionItem this[int Index]
  {
    get {
      TWebActionItem ret = GetItem2(Index);
return ret;
    }
    set {
      SetItem2(Index, value);
    }
  }

/// <summary>
/// Runs the HTTPApp unit's class constructor before this type is first used.
/// </summary>
static TWebActionItems()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.Units.HTTPApp)).TypeHandle);
  }



[System.Runtime.InteropServices.ComVisible(false)]
[System.CLSCompliant(false)]
public class WebActionItemsFactory : Elrevia.Vcl.TCollection.CollectionClassRef {
  /// <summary>
  /// Created once by the static constructor below; FClassParent links it to the base collection
  /// factory.
  /// </summary>
  public static new TWebActionItems.WebActionItemsFactory SharedInstance;
  public WebActionItemsFactory()
    : base()
  {
    FInstanceTypeHandle = typeof(TWebActionItems).TypeHandle;
    FClassParent = Elrevia.Vcl.TCollection.CollectionClassRef.SharedInstance;
  }

  static WebActionItemsFactory()
  {
    SharedInstance = new TWebActionItems.WebActionItemsFactory();
    // The collection's own static constructor is forced after the shared factory exists.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TWebActionItems)).TypeHandle);
  }

  public virtual object CreateInstance(TCustomWebDispatcher WebDispatcher, [Elrevia.Delphi.TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)
  {
    object Result = new TWebActionItems(WebDispatcher,ItemClass);
return Result;
  }


}


}


[Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]
public class TWebActionItem
  : TCollectionItem
{
  /// <summary>
  /// Holds a single delegate; adding to OnAction replaces it instead of combining.
  /// </summary>
  internal THTTPMethodEvent ActionHandler;
  internal string PathInfoText;
  internal TMethodType MethodKind;
  internal bool IsDefault;
  internal bool IsEnabled;
  /// <summary>
  /// The path text Mask was last built from, compared by GetMask to decide whether to rebuild.
  /// </summary>
  internal string LastMaskText;
  internal TMask Mask;
  internal string DisplayName2;
  /// <summary>
  /// ContentProducer and ProducerComponent are kept exclusive: setting either to a non-null value
  /// clears the other.
  /// </summary>
  internal TCustomContentProducer ContentProducer;
  internal System.ComponentModel.Component ProducerComponent;
/// <summary>
/// A default item wins whenever DefaultHandled is true, ignoring Enabled, method and path;
/// otherwise the item must be enabled, accept the request method (mtAny accepts all) and its mask
/// must match InternalPathInfo. ContentProducer takes precedence over ProducerComponent. False is
/// returned when nothing matched or no producer or handler acted.
/// </summary>
internal bool HandleRequest(TWebRequest Request, TWebResponse Response, bool DefaultHandled)
{
System.ComponentModel.Component IC ;
        IProduceContent PC ;
      object Supported ;
    bool blpResult;
                blpResult = false;
        if ((this.IsDefault & DefaultHandled) || (this.IsEnabled && (this.MethodKind == TMethodType.mtAny || this.MethodKind == Request.MethodType) && this.GetMask().Matches(Request.InternalPathInfo)))
  {
    if (this.ContentProducer != null) {
                blpResult = true;
      Response.Content = this.ContentProducer.Content();
    }
    else if (this.ProducerComponent != null) {
      IC = this.ProducerComponent;
      // Supports decides the result here; when the component lacks IProduceContent the response
      // content is left untouched and the result stays false.
      blpResult = Elrevia.Vcl.Units.SysUtils.Supports(IC, typeof(IProduceContent).TypeHandle, out Supported);
      PC = Supported as IProduceContent;
      if (blpResult) {
        Response.Content = PC.ProduceContent();
      }
    }
        // The handler runs after any producer, starts with the result set to true and may clear it
        // through the ref parameter, overriding the producer's outcome.
        if(this.ActionHandler != null) {
            blpResult = true;
            this.ActionHandler(this,Request,Response,ref blpResult);
        }
  }
return blpResult;
}
/// <summary>
/// Unchanged values do nothing. Setting true clears Default on every other item through its
/// property; those calls pass false and so skip the loop, which keeps this from recursing.
/// </summary>
internal void SetDefault(bool Value)
{
    if (Value != this.IsDefault)
  {
        int I ;
        if (Value && Collection != null)
    {
    for (I = 0; I < Collection.Count; I++) {
      TWebActionItem tWebActionItem = (Collection as TWebActionItems)[I];
      if (!object.Equals(tWebActionItem, this) && tWebActionItem != null) {
        tWebActionItem.Default = false;
      }
    }
  }
      IsDefault = Value;
    this.Changed(false);
  }
}
internal void SetEnabled(bool Value)
{
    // Changed is raised only when the value really changes; SetMethodType follows the same rule.
    if (Value != this.IsEnabled)
  {
    this.IsEnabled = Value;
    this.Changed(false);
  }
}
internal void SetMethodType(TMethodType Value)
{
    if (Value != this.MethodKind)
  {
    this.MethodKind = Value;
    this.Changed(false);
  }
}
/// <summary>
/// Unlike the other setters this one always raises Changed, even for the same handler.
/// </summary>
internal void SetActionHandler(THTTPMethodEvent Value)
{
    this.ActionHandler = Value;
    this.Changed(false);
}
/// <summary>
/// Text stays null when eah reports Value equal to the empty string. A text that equals the
/// producer path while a producer is set is stored as empty, so GetPathInfo keeps deriving it from
/// the producer's current name.
/// </summary>
internal void SetPathInfo(string Value)
{
    string Text = null;
    if (Elrevia.Delphi.Units.System.eah(Value, "") != 0)
    {
      Text = Elrevia.Vcl.Units.HTTPApp.DosPathToUnixPath(Value);
    }
    // Non-empty text without a leading '/' is passed to ebb with "/".
    if (Elrevia.Delphi.Units.System.eah(Text, "") != 0 && Text[0] != '/')
    {
      Elrevia.Delphi.Units.System.ebb(string.Intern("/"), ref Text, 1);
    }
    if (this.ContentProducer != null && Elrevia.Delphi.Units.System.eah(Text, GetProducerPath()) == 0)
    {
      Text = "";
    }
    // The comparison ignores case, so a value that differs only in letter case is neither stored
    // nor reported.
    if (Elrevia.Vcl.Units.SysUtils.WideCompareText(this.PathInfoText, Text) != 0)
    {
    this.PathInfoText = Text;
  this.Changed(false);
    }
}
/// <summary>
/// Requires the item to belong to a TWebActionItems when Value is non-null, since its dispatcher
/// receives the free notification. No Changed is raised here.
/// </summary>
internal void SetProducer(TCustomContentProducer Value)
{
    if (Value != null)
  {
    Value.FreeNotification((this.Collection as TWebActionItems).WebDispatcher);
    this.ProducerComponent = null;
  }
    this.ContentProducer = Value;
}
/// <summary>
/// Caches one TMask and rebuilds it only when none exists or PathInfo differs from LastMaskText
/// ignoring case. Example: PathInfo "/a*" builds a mask on the first request and reuses it
/// afterwards; setting "/b*" builds a new one and frees the old.
/// </summary>
internal Elrevia.Vcl.TMask GetMask()
{
    string MaskText = GetPathInfo();
    if (Mask == null || Elrevia.Vcl.Units.SysUtils.WideCompareText(LastMaskText, MaskText) != 0)
  {
    Elrevia.Vcl.TMask NewMask = new Elrevia.Vcl.TMask(MaskText);
    try {
      LastMaskText = MaskText;
      if (Mask !=null) {
        Mask.Free();
        Mask = null;
      }
    }
    catch (System.Exception E) {
      // On failure the exception is recorded in LastException, unwrapped if it is a
      // RuntimeWrappedException, the new mask is freed and the exception rethrown, so Mask is not
      // replaced.
      Elrevia.Delphi.Units.System.LastException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
      NewMask.Free();
      throw;
    }
        Mask = NewMask;
  }
return Mask;
}
/// <summary>
/// Gives "Producer_" plus the producer's name, for example "Producer_Page1" for a producer named
/// Page1. With no producer, dxk is called with an internal error message before the concatenation.
/// </summary>
internal string GetProducerPath()
{
    if (ContentProducer == null) {
    Elrevia.Delphi.Units.System.dxk(string.Intern("Internal WebBroker error."),"C:\\Build\\IntraWeb.NET\\Lib\\WebBroker\\Elrevia.Vcl.HTTPApp.pas",1223);
  }
return string.Concat(string.Intern("Producer_"),TComponentHelper.get_Name(ContentProducer));
}
/// <summary>
/// Same contract as SetProducer: needs a TWebActionItems owner for non-null Value and raises no
/// Changed.
/// </summary>
internal void SetProducerComponent(System.ComponentModel.Component Value)
{
    if (Value != null)
  {
    TComponentHelper.FreeNotification(Value, (this.Collection as TWebActionItems).WebDispatcher);
    this.ContentProducer = null;
  }
    this.ProducerComponent = Value;
}
/// <summary>
/// Copies only Default, PathInfo, Enabled and MethodType; Name, producers and the handler are not
/// copied. The copy runs inside this item's collection BeginUpdate, and EndUpdate in finally runs
/// even if a setter throws.
/// </summary>
protected internal override void AssignTo(System.MarshalByRefObject Dest)
{
    if (Dest is TWebActionItem)
  {
    if (Collection != null) {
      Collection.BeginUpdate();
    }
    try {
      ((Dest as TWebActionItem)).Default = Default;
      ((Dest as TWebActionItem)).PathInfo = PathInfo;
      ((Dest as TWebActionItem)).Enabled = Enabled;
      ((Dest as TWebActionItem)).MethodType = MethodType;
    }
    finally {
      if (Collection != null) {
        Collection.EndUpdate();
      }
    };
  }
  else
  {
    base.AssignTo(Dest);
    };
}
protected internal override string GetDisplayName()
{
return DisplayName2;
}
/// <summary>
/// Names must be unique ignoring case, or EWebBrokerException is thrown with the DuplicateMenuItem
/// message. A rename that changes only letter case fails the first comparison and is ignored
/// entirely.
/// </summary>
protected internal override void SetDisplayName(string Value)
{
    if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Value,DisplayName2)!= 0)
  {
    TWebActionItem Item ;
    int I ;
    if (Collection != null)
    {
    for (I = 0; I < Collection.Count; I++) {
      Item = (Collection as TWebActionItems)[I];
      if (!object.Equals(Item,this) && Item != null && Elrevia.Vcl.Units.SysUtils.WideCompareText(Value,Item.Name) == 0) {
      throw new EWebBrokerException(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst),string.Intern("DuplicateMenuItem")));
      }
    }
  };
    this.DisplayName2 = Value;
  this.Changed(false);
  }
}
protected internal string GetPathInfo()
{
  // An empty stored path with a producer set yields the derived producer path, which is also what
  // GetMask matches against.
  return (Elrevia.Delphi.Units.System.eah(PathInfoText, "") == 0 && ContentProducer != null)? GetProducerPath(): PathInfoText;
}
public TWebActionItem(TCollection Collection)
  : base(Collection)
{
  // New items start enabled; Default and MethodType keep their zero defaults.
  this.IsEnabled = true;
}

public override void Dispose()
{
  // Disposed_ makes repeated calls no-ops; the cached mask is freed before the base disposal.
  if (!Disposed_) {
    if (this.Mask != null) {
      this.Mask.Free();
    }
    base.Dispose();
    Disposed_ = true;
  };
}

[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(((short)(0)))]
public bool Default
{
  get {
      bool ret = this.IsDefault;
return ret;
  }
  set {
    this.SetDefault(value);
  }
}
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(((short)(- 1)))]
public bool Enabled
{
  get {
      bool ret = this.IsEnabled;
return ret;
  }
  set {
    this.SetEnabled(value);
  }
}
[System.ComponentModel.DefaultValueAttribute(((short)(0)))]
[System.ComponentModel.BrowsableAttribute(true)]
public TMethodType MethodType
{
  get {
      TMethodType ret = this.MethodKind;
return ret;
  }
  set {
    this.SetMethodType(value);
  }
}
[System.ComponentModel.BrowsableAttribute(true)]
public string Name
{
  get {
      string ret = this.GetDisplayName();
return ret;
  }
  set {
    this.SetDisplayName(value);
  }
}
[System.ComponentModel.BrowsableAttribute(true)]
public string PathInfo
{
  get {
      string ret = this.GetPathInfo();
return ret;
  }
  set {
    this.SetPathInfo(value);
  }
}
[System.ComponentModel.BrowsableAttribute(true)]
public TCustomContentProducer Producer
{
  get {
      TCustomContentProducer ret = this.ContentProducer;
return ret;
  }
  set {
    this.SetProducer(value);
  }
}
[System.ComponentModel.BrowsableAttribute(true)]
public System.ComponentModel.Component ProducerContent
{
  get {
      System.ComponentModel.Component ret = this.ProducerComponent;
return ret;
  }
  set {
    this.SetProducerComponent(value);
  }
}
/// <summary>
/// Synchronized locks the instance, so the accessors and event add/remove serialize on this item.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public THTTPMethodEvent get_OnAction()
{
  return ActionHandler;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public void set_OnAction(THTTPMethodEvent Value)
{
  this.SetActionHandler(Value);
}

/// <summary>
/// Add replaces any existing handler. Remove clears it only when the given delegate is the same
/// reference as the current one, so an equal but distinct delegate leaves it in place.
/// </summary>
public event THTTPMethodEvent OnAction
{
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  add
  {
    set_OnAction(value);
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  remove
  {
    if ((object)get_OnAction() == (object)value)
    {
      set_OnAction(null);
    }
  }
}
/// <summary>
/// Runs the HTTPApp unit's class constructor before this type is first used.
/// </summary>
static TWebActionItem()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.Units.HTTPApp)).TypeHandle);
  }



[System.Runtime.InteropServices.ComVisible(false)]
[System.CLSCompliant(false)]
public class WebActionItemFactory : Elrevia.Vcl.TCollectionItem.ItemClassRef {
  /// <summary>
  /// Created once in the static constructor; FClassParent links it to the base item factory.
  /// </summary>
  public static new TWebActionItem.WebActionItemFactory SharedInstance;
  public WebActionItemFactory()
    : base()
  {
    FInstanceTypeHandle = typeof(TWebActionItem).TypeHandle;
    FClassParent = Elrevia.Vcl.TCollectionItem.ItemClassRef.SharedInstance;
  }

  static WebActionItemFactory()
  {
    SharedInstance = new TWebActionItem.WebActionItemFactory();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TWebActionItem)).TypeHandle);
  }

  public override object CreateInstance(TCollection Collection)
  {
    // Every item created by this factory belongs to the given collection through the item
    // constructor.
    object Result = new TWebActionItem(Collection);
return Result;
  }


}
}


}



namespace Elrevia.Vcl {
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Masks")]
public class TMask
  : System.IDisposable
{
  /// <summary>
  /// Built case-insensitively from the mask text by ConvertMaskToRegex.
  /// </summary>
  internal System.Text.RegularExpressions.Regex Pattern;
  protected internal bool Disposed_;
  public TMask(string MaskValue)
  {
    Pattern = new System.Text.RegularExpressions.Regex(Elrevia.Vcl.Units.Masks.ConvertMaskToRegex(MaskValue), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
  }

  public virtual void Dispose()
  {
    // Disposed_ stops the pattern from being freed twice.
    if (!this.Disposed_)
    {
Elrevia.Delphi.TObjectHelper.Free(this.Pattern);
    this.Disposed_ = true;
    }
  }

  /// <summary>
  /// Returns true only when some capture of the first match equals the whole Filename ignoring
  /// case, so a partial match is not enough. Example: if the pattern matches only "/a" inside
  /// "/abc", no capture equals "/abc" and the result is false. The loops stop at the first hit.
  /// </summary>
  public bool Matches(string Filename)
  {
    bool Result = false;
    System.Text.RegularExpressions.Match m;
    m = this.Pattern.Match(Filename);
    for (int g = 0; g < m.Groups.Count && !Result; g++) {
      System.Text.RegularExpressions.Group Group = m.Groups[g];
      if (Group.Success)
      {
        for (int i = 0; i < Group.Captures.Count && !Result; i++)
        {
            System.Text.RegularExpressions.Capture Capture = Group.Captures[i];
            if (Elrevia.Vcl.Units.SysUtils.CompareText(Capture.Value, Filename) == 0)
            {
              Result = true;
            }
        }
      }
    }
    return Result;
  }

  public void Free()
    {
        Elrevia.Delphi.TObjectHelper.Free(this);
    }
    
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType()
    {
        return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// These class functions take the factory as Self and forward to TObjectHelper; the instance
    /// members around them forward this.
    /// </summary>
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static string ClassName(MaskFactory Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static bool ClassNameIs(MaskFactory Self, string Name)
    {
        return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(MaskFactory Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static System.Type ClassInfo(MaskFactory Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static bool InheritsFrom(MaskFactory Self, Elrevia.Delphi.ClassReference AClass)
    {
        return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(MaskFactory Self, string AName)
    {
        return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    [Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
    public static string MethodName(MaskFactory Self, System.Reflection.MemberInfo ACode)
    {
        return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress(string AName)
    {
        return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
        Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    static TMask()
    {
        // Runs the Masks unit's class constructor, which holds ConvertMaskToRegex, before TMask is
        // used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Masks).TypeHandle);
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class MaskFactory : Elrevia.Delphi.ClassReference
    {
        public MaskFactory() : base()
        {
            FInstanceTypeHandle = typeof(Elrevia.Vcl.TMask).TypeHandle;
        }
        
        public static MaskFactory SharedInstance;
        
        static MaskFactory()
        {
            // The shared factory is created once, then TMask's static constructor is forced.
            SharedInstance = new MaskFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TMask).TypeHandle);
        }
        
        public virtual object CreateInstance(string MaskValue)
        {
            object Result = new TMask(MaskValue);
            return Result;
        }
    }
}
}
#pragma warning restore 109
