/*
 * Keeps Delphi-style component ownership, naming, state flags and free notification on top of
 * System.ComponentModel.Component, storing the per-component data in a TComponentSite attached to
 * the component's Site and reached through GetSiteObject. The static methods take the component as
 * Self and do the work, and the instance methods near the end pass FInstance to them so the helper
 * can serve IComponentBase and IDesignPersistent. Create inserts a component into its owner's
 * FComponents list and hooks Disposed, and disposal runs HandleDisposed: mark the subtree as
 * destroying, notify free-notification partners, destroy owned children, then leave the owner.
 * Children lists and free-notify lists are created on first add and freed and set to null once
 * emptied, so null means empty.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
  [CLSCompliant(false)]
  [ComVisible(false)]
  [TClassHelper(typeof(Component), typeof(IComponentBase))]
  public partial class TComponentHelper: TPersistentHelper, IComponentBase, IDesignPersistent {
    /// <summary>
    /// Returns the owned child at Index from the site's FComponents list. When the component owns
    /// nothing the list is null, so TList.Error is called with the index before any lookup.
    /// </summary>
    public static Component GetComponents(Component Self, int Index) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      if (lSiteObject.FComponents == null)
        TList.Error(TList.ListErrorClass.Ascending,
          Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1768374091))),
          Index);
      return lSiteObject.FComponents[Index] as Component;
    }
    /// <summary>
    /// Gives 0 for a null list, because Remove and DestroyComponents set FComponents to null once
    /// the last child is gone.
    /// </summary>
    public static int GetComponentCount(Component Self) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      if (lSiteObject.FComponents != null)
        return lSiteObject.FComponents.Count;
      return 0;
    }
    /// <summary>
    /// Looks Self up in its owner's children list, so the result is -1 when there is no owner, when
    /// the owner's list is null, or when Self is not in it.
    /// </summary>
    public static int GetComponentIndex(Component Self) {
      int lIndex = -1;
      if (get_Owner(Self) != null) {
        TComponentSite lSiteObject = GetSiteObject(get_Owner(Self));
        if (lSiteObject.FComponents != null)
          lIndex = lSiteObject.FComponents.IndexOf(Self);
      }
      return lIndex;
    }
    public static TComponentState GetComponentState(Component Self) {
      return GetSiteObject(Self).FComponentState;
    }
    public static TComponentStyle GetComponentStyle(Component Self) {
      return GetSiteObject(Self).FComponentStyle;
    }
    public static int GetDesignInfo(Component Self) {
      return GetSiteObject(Self).FDesignInfo;
    }
    public static TList GetFFreeNotifies(Component Self) {
      return GetSiteObject(Self).FFreeNotifies;
    }
    public static Component GetSelfOwner(Component Self) {
      return GetSiteObject(Self).FOwner;
    }
    /// <summary>
    /// Adds AComponent to Self's children, creating the list on first use, and sets the child's
    /// FOwner back to Self. It does no validation or notification; InsertComponent does those
    /// before calling it.
    /// </summary>
    public static void Insert(Component Self, Component AComponent) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      if (lSiteObject.FComponents == null)
        lSiteObject.FComponents = new TList();
      lSiteObject.FComponents.Add(AComponent);
      GetSiteObject(AComponent).FOwner = Self;
    }
    /// <summary>
    /// FDesignInfo packs Left in the high 16 bits and Top in the low 16 bits. The low half is kept
    /// and the read value is shifted up, so Left 10 with Top 20 gives (10 &lt;&lt; 16) | 20 =
    /// 655380.
    /// </summary>
    public static void ReadLeft(Component Self, TReader Reader) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      lSiteObject.FDesignInfo = (lSiteObject.FDesignInfo & 0xFFFF) | (Reader.ReadInteger() << 16);
    }
    /// <summary>
    /// Keeps the high 16 bits (mask -65536 is 0xFFFF0000) and replaces the low 16 with the read
    /// value, so a value above 65535 loses its upper bits.
    /// </summary>
    public static void ReadTop(Component Self, TReader Reader) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      lSiteObject.FDesignInfo = (lSiteObject.FDesignInfo & -65536) | (Reader.ReadInteger() & 0xFFFF);
    }
    /// <summary>
    /// Clears the child's owner first, then drops it from Self's list. An emptied list is freed and
    /// set to null so the null check elsewhere stays the single test for "no children".
    /// </summary>
    public static void Remove(Component Self, Component AComponent) {
      GetSiteObject(AComponent).FOwner = null;
      TComponentSite lSiteObject = GetSiteObject(Self);
      lSiteObject.FComponents.Remove(AComponent);
      if (lSiteObject.FComponents.Count == 0) {
        lSiteObject.FComponents.Free();
        lSiteObject.FComponents = null;
      }
    }
    /// <summary>
    /// Drops AComponent from Self's free-notify list, freeing the list and setting it to null when
    /// it becomes empty. HandleDisposed relies on this to end its loop.
    /// </summary>
    public static void RemoveNotification(Component Self, Component AComponent) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      if (lSiteObject.FFreeNotifies != null) {
        lSiteObject.FFreeNotifies.Remove(AComponent);
        if (lSiteObject.FFreeNotifies.Count == 0) {
          lSiteObject.FFreeNotifies.Free();
          lSiteObject.FFreeNotifies = null;
        }
      }
    }
    public static void SetComponentStyle(Component Self, TComponentStyle Value) {
      GetSiteObject(Self).FComponentStyle = Value;
    }
    public static void SetComponentState(Component Self, TComponentState Value) {
      GetSiteObject(Self).FComponentState = Value;
    }
    /// <summary>
    /// Moves Self within its owner's children list. The target is clamped to 0..Count-1: with 3
    /// children, Self at 1 and Value 7, Value becomes 2, Self is deleted at 1 and reinserted at 2.
    /// Nothing happens without an owner or when the index is unchanged.
    /// </summary>
    public static void SetComponentIndex(Component Self, int Value) {
      // Called only so a site exists on Self before the owner lookup.
      GetSiteObject(Self);
      if (get_Owner(Self) == null)
        return;
      TList lList = GetSiteObject(get_Owner(Self)).FComponents;
      int lIndex = lList.IndexOf(Self);
      if (lIndex >= 0) {
        int lCount = lList.Count;
        if (Value < 0)
          Value = 0;
        if (Value >= lCount)
          Value = lCount - 1;
        if (Value != lIndex) {
          lList.Delete(lIndex);
          lList.Insert(Value, Self);
        }
      }
    }
    public static void SetFFreeNotifies(Component Self, TList Value) {
      GetSiteObject(Self).FFreeNotifies = Value;
    }
    public static void SetDesignInfo(Component Self, int Value) {
      GetSiteObject(Self).FDesignInfo = Value;
    }
    /// <summary>
    /// Uses reflection to find a field on the owner whose name is this component's name, and stores
    /// Self in it or clears it. No field with that name means nothing is written.
    /// </summary>
    public static void SetReference(Component Self, bool Enable) {
      if (get_Owner(Self) != null) {
        FieldInfo lField = TObjectHelper.FieldAddress(get_Owner(Self), get_Name(Self)) as FieldInfo;
        if (lField != null) {
          if (Enable)
            lField.SetValue(get_Owner(Self), Self);
          else
            lField.SetValue(get_Owner(Self), null);
        }
      }
    }
    /// <summary>
    /// Shifts as unsigned so Left always comes out as 0..65535, even when bit 31 of FDesignInfo is
    /// set.
    /// </summary>
    public static void WriteLeft(Component Self, TWriter Writer) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      Writer.WriteInteger((int)((uint)lSiteObject.FDesignInfo >> 16));
    }
    public static void WriteTop(Component Self, TWriter Writer) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      Writer.WriteInteger(lSiteObject.FDesignInfo & 0xFFFF);
    }
    /// <summary>
    /// The get_/set_ pairs below are plain forwards to the Get/Set methods above and keep the same
    /// site storage.
    /// </summary>
    public static TComponentState get_FComponentState(Component Self) {
      return GetComponentState(Self);
    }
    public static void set_FComponentState(Component Self, TComponentState Value) {
      SetComponentState(Self, Value);
    }
    public static TList get_FFreeNotifies(Component Self) {
      return GetFFreeNotifies(Self);
    }
    public static void set_FFreeNotifies(Component Self, TList Value) {
      SetFFreeNotifies(Self, Value);
    }
    public static TComponentStyle get_FComponentStyle(Component Self) {
      return GetComponentStyle(Self);
    }
    public static void set_FComponentStyle(Component Self, TComponentStyle Value) {
      SetComponentStyle(Self, Value);
    }

    /// <summary>
    /// Writes the new name straight to the site with no rename validation; ValidateRename is the
    /// check that looks for duplicates.
    /// </summary>
    public static void ChangeName(Component Self, [In] [TComponentName] string NewName) {
      GetSiteObject(Self).set_Name(NewName);
    }
    /// <summary>
    /// GetChildren, GetChildOwner, GetChildParent and the other empty or constant methods here are
    /// the base behaviour: no children are streamed, there is no separate child owner, and Self is
    /// its own child parent.
    /// </summary>
    public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) {}

    public static Component GetChildOwner(Component Self) {
      return null;
    }
    public static Component GetChildParent(Component Self) {
      return Self;
    }
    [return: TComponentName]
    public static string GetName(Component Self) {
      return GetSiteObject(Self).FName;
    }

    public static MarshalByRefObject GetOwner(Component Self) {
      return get_Owner(Self);
    }

    /// <summary>
    /// Lazily attaches a TComponentSite to a component with no Site, so every accessor in this
    /// class can assume a site. If Site holds some other ISite, a fresh TComponentSite is returned
    /// but not assigned to Site, so each such call gets a separate object.
    /// </summary>
    public static TComponentSite GetSiteObject(Component Self) {
      if (Self.Site == null)
        Self.Site = new TComponentSite(Self, null);
      TComponentSite lSiteObject = Self.Site as TComponentSite;
      if (lSiteObject != null)
        return lSiteObject;
      return new TComponentSite(Self, null);
    }
    [return: Variant]
    public static object GetTag(Component Self) {
      return GetSiteObject(Self).FTag;
    }

    /// <summary>
    /// Run from the Disposed event. Destroying first flags the whole owned subtree with
    /// csDestroying. Each loop pass notifies the last free-notify partner with opRemove; that
    /// partner's Notification calls RemoveFreeNotification, which takes it out of this list and
    /// sets the list to null once it is empty, ending the loop.
    /// </summary>
    public static void HandleDisposed(Component Self, object Sender, EventArgs Args) {
      Destroying(Self);
      if (get_FFreeNotifies(Self) != null) {
        while ((get_FFreeNotifies(Self) != null) &&
            (get_FFreeNotifies(Self).Count > 0)) {
          IComponentBase lFreeComponent = Elrevia.Delphi.Units.System.GetClassHelper(get_FFreeNotifies(Self)[get_FFreeNotifies(Self).Count - 1] as Component, typeof(TComponentHelper)) as IComponentBase;
          lFreeComponent.Notification(Self, TOperation.opRemove);
        }
      }

      // Children are destroyed before Self leaves its owner, so they are released while their
      // owner link is still intact.
      DestroyComponents(Self);
      if (get_Owner(Self) != null)
        RemoveComponent(get_Owner(Self), Self);
    }

    /// <summary>
    /// Clears only csLoading and leaves the other state flags as they were.
    /// </summary>
    public static void Loaded(Component Self) {
      set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csLoading);
    }

    /// <summary>
    /// An opRemove first breaks the free-notify link both ways, then the notice is passed to every
    /// owned child. The walk runs from last to first and clamps the index whenever a callback
    /// shrinks the list: with 3 children, after child 2 is notified lCount is 1, and if the list
    /// dropped to 1 entry it is reset to 0.
    /// </summary>
    public static void Notification(Component Self, Component AComponent, TOperation Operation) {
      if (Operation == TOperation.opRemove && AComponent != null)
        RemoveFreeNotification(Self, AComponent);
      TComponentSite lSiteObject = GetSiteObject(Self);
      if (lSiteObject.FComponents != null) {
        int lCount = lSiteObject.FComponents.Count - 1;
        while (lCount >= 0) {
          object lComponent = lSiteObject.FComponents[lCount];
          IComponentBase lNotify = Elrevia.Delphi.Units.System.GetClassHelper(lComponent as Component, typeof(TComponentHelper)) as IComponentBase;
          lNotify.Notification(AComponent, Operation);
          lCount--;
          if (lCount >= lSiteObject.FComponents.Count)
            lCount = lSiteObject.FComponents.Count - 1;
        }
      }
    }
    public static void PaletteCreated(Component Self) {}

    /// <summary>
    /// Reading and writing state hand the whole component to the filer's ReadData and WriteData.
    /// </summary>
    public static void ReadState(Component Self, TReader Reader) {
      Reader.ReadData(Self);
    }

    /// <summary>
    /// Sets or clears csAncestor on Self and then recurses into every owned child, so the whole
    /// subtree ends up with the same flag.
    /// </summary>
    public static void SetAncestor(Component Self, bool Value) {
      if (Value)
        set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csAncestor);
      else
        set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csAncestor);
      int lCount = get_ComponentCount(Self);
      for (int i = 0; i <= lCount - 1; i++)
        SetAncestor(get_Components(Self, i), Value);
    }
    /// <summary>
    /// Same as SetAncestor for csDesigning, but the recursion into children only happens when
    /// SetChildren is true. InsertComponent uses this to pull a new child into design mode.
    /// </summary>
    public static void SetDesigning(Component Self, bool Value, bool SetChildren = true) {
      if (Value)
        set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesigning);
      else
        set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesigning);
      if (SetChildren) {
        int lCount = get_ComponentCount(Self);
        for (int i = 0; i <= lCount - 1; i++)
          SetDesigning(get_Components(Self, i), Value, true);
      }
    }
    /// <summary>
    /// SetInline and SetDesignInstance change only Self's own flag and never touch its children.
    /// </summary>
    public static void SetInline(Component Self, bool Value) {
      if (Value)
        set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csInline);
      else
        set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csInline);
    }
    public static void SetDesignInstance(Component Self, bool Value) {
      if (Value)
        set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesignInstance);
      else
        set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesignInstance);
    }
    public static void SetChildOrder(Component Self, Component Child, int Order) {}

    public static void SetTag(Component Self, [Variant] object Value) {
      GetSiteObject(Self).FTag = Value;
    }

    /// <summary>
    /// Updating and Updated set and clear csUpdating without counting, so one Updated clears it
    /// however many Updating calls came before.
    /// </summary>
    public static void Updating(Component Self) {
      set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csUpdating);
    }
    public static void Updated(Component Self) {
      set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csUpdating);
    }

    public static void UpdateRegistry(ClassReference Self, bool Register, [In] string ClassID, [In] string ProgID) {}

    /// <summary>
    /// The duplicate-name test runs only for a real rename: the names differ case-insensitively
    /// under the invariant locale and AComponent is owned by Self. In design mode the check is then
    /// repeated on Self's owner, so every owner up the chain gets to check.
    /// </summary>
    public static void ValidateRename(Component Self, Component AComponent, [In] string CurName, [In] string NewName) {
      if (AComponent != null) {
        if (!SysUtils.SameText(CurName, NewName, TLocaleOptions.loInvariantLocale) && object.Equals(get_Owner(AComponent), Self)) {
          if (FindComponent(Self, NewName) != null)
            throw EComponentError.CreateFmt(EComponentError.ComponentErrorMetaclass.Instance, RTLConsts.SDuplicateName, new object[1] { NewName });
        }
      }

      if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0 && get_Owner(Self) != null) {
        IComponentBase lOwner = Elrevia.Delphi.Units.System.GetClassHelper(get_Owner(Self), typeof(TComponentHelper)) as IComponentBase;
        lOwner.ValidateRename(AComponent, CurName, NewName);
      }
    }
    /// <summary>
    /// Turns the container check around: AComponent's helper is asked to ValidateInsert Self, which
    /// in this class accepts everything.
    /// </summary>
    public static void ValidateContainer(Component Self, Component AComponent) {
      (Elrevia.Delphi.Units.System.GetClassHelper(AComponent, typeof(TComponentHelper)) as IComponentBase).ValidateInsert(Self);
    }
    public static void ValidateInsert(Component Self, Component AComponent) {}

    public static void WriteState(Component Self, TWriter Writer) {
      Writer.WriteData(Self);
    }

    /// <summary>
    /// Sets the style to exactly csInheritable, replacing any earlier style bits, and inserts Self
    /// into AOwner when given. The Disposed handler comes from the helper instance that
    /// GetClassHelperInstance returns for Self, so disposal runs HandleDisposed.
    /// </summary>
    public static Component Create(Component Self, Component AOwner) {
      set_FComponentStyle(Self, TComponentStyle.csInheritable);
      if (AOwner != null)
        InsertComponent(AOwner, Self);
      Self.Disposed += new EventHandler(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelperInstance(Self, typeof(TComponentHelper))).HandleDisposedEvent);
      return Self;
    }
    /// <summary>
    /// Repeats until FComponents is null, which Remove and RemoveComponent are expected to bring
    /// about by taking each child out; a loop pass that left the child in the list would not end.
    /// </summary>
    public static void DestroyComponents(Component Self) {
      TComponentSite lSiteObject = GetSiteObject(Self);
      while (lSiteObject.FComponents != null) {
        Component lComponent = lSiteObject.FComponents.Last() as Component;
        // Children that asked for free notification, and every child when Self is both designing
        // and inline, leave through RemoveComponent; the rest are detached with the bare Remove.
        // Each child is freed either way.
        if ((get_FComponentState(lComponent) & TComponentState.csFreeNotification) != 0 ||
            (lSiteObject.FComponentState & (TComponentState.csDesigning | TComponentState.csInline)) == (TComponentState.csDesigning | TComponentState.csInline)) {
          RemoveComponent(Self, lComponent);
        } else {
          Remove(Self, lComponent);
        }
        TObjectHelper.Free(lComponent);
      }
    }
    /// <summary>
    /// The csDestroying check makes this run once per component, so calling it again or reaching
    /// the same child twice does nothing. The flag is set on Self before the recursion into
    /// children.
    /// </summary>
    public static void Destroying(Component Self) {
      if ((get_FComponentState(Self) & TComponentState.csDestroying) == 0) {
        set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDestroying);
        TComponentSite lSiteObject = GetSiteObject(Self);
        if (lSiteObject.FComponents != null) {
          int lCount = lSiteObject.FComponents.Count;
          for (int i = 0; i <= lCount - 1; i++)
            Destroying(lSiteObject.FComponents[i] as Component);
        }
      }
    }
    /// <summary>
    /// ExecuteAction and UpdateAction only run the action on Self when HandlesTarget accepts Self,
    /// and report whether it did.
    /// </summary>
    public static bool ExecuteAction(Component Self, TBasicAction Action) {
      bool lHandled = Action.HandlesTarget(Self);
      if (lHandled)
        Action.ExecuteTarget(Self);
      return lHandled;
    }
    /// <summary>
    /// Searches direct children only, from first to last, comparing names case-insensitively with
    /// the invariant locale, and returns the first match. A null or empty name returns null at
    /// once.
    /// </summary>
    public static Component FindComponent(Component Self, [In] string AName) {
      if (!string.IsNullOrEmpty(AName)) {
        TComponentSite lSiteObject = GetSiteObject(Self);
        if (lSiteObject.FComponents != null) {
          int lCount = lSiteObject.FComponents.Count;
          for (int i = 0; i < lCount; i++) {
            Component lChild = lSiteObject.FComponents[i] as Component;
            if (SysUtils.SameText(get_Name(lChild), AName, TLocaleOptions.loInvariantLocale))
              return lChild;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Links Self and AComponent both ways, but only when Self has no owner or the two have
    /// different owners; children of one owner already hear about each other through the owner's
    /// Notification. The IndexOf check ends the mutual recursion after one step, and it stops
    /// duplicates.
    /// </summary>
    public static void FreeNotification(Component Self, Component AComponent) {
      if (get_Owner(Self) == null || !object.Equals(get_Owner(AComponent), get_Owner(Self))) {
        if (get_FFreeNotifies(Self) == null)
          set_FFreeNotifies(Self, new TList());
        if (get_FFreeNotifies(Self).IndexOf(AComponent) < 0) {
          get_FFreeNotifies(Self).Add(AComponent);
          FreeNotification(AComponent, Self);
        }
      }

      // csFreeNotification is set even when the sibling case skipped the link, and
      // DestroyComponents tests it to choose RemoveComponent.
      set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csFreeNotification);
    }
    /// <summary>
    /// Breaks the link in both lists, since FreeNotification always builds it both ways.
    /// </summary>
    public static void RemoveFreeNotification(Component Self, Component AComponent) {
      RemoveNotification(Self, AComponent);
      RemoveNotification(AComponent, Self);
    }
    public static TComponentEnumerator GetEnumerator(Component Self) {
      return new TComponentEnumerator(Self);
    }
    public static Component GetParentComponent(Component Self) {
      return null;
    }
    /// <summary>
    /// Reads the name from Self.Site directly rather than through GetSiteObject.
    /// </summary>
    public static string GetNamePath(Component Self) {
      return Self.Site.Name;
    }
    public static bool HasParent(Component Self) {
      return false;
    }
    /// <summary>
    /// The order is validate, attach, publish: AComponent's helper checks the container, the new
    /// name is checked with an empty current name, the child is added and stored in the owner's
    /// matching field, design mode is passed down, and finally every child of Self receives
    /// opInsert.
    /// </summary>
    public static void InsertComponent(Component Self, Component AComponent) {
      (Elrevia.Delphi.Units.System.GetClassHelper(AComponent, typeof(TComponentHelper)) as IComponentBase).ValidateContainer(Self);
      (Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as IComponentBase).ValidateRename(AComponent, "", get_Name(AComponent));
      Insert(Self, AComponent);
      SetReference(AComponent, true);
      if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
        SetDesigning(AComponent, true, true);
      (Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as IComponentBase).Notification(AComponent, TOperation.opInsert);
    }
    public static void SetParentComponent(Component Self, Component Value) {}

    public static void SetSubComponent(Component Self, bool IsSubComponent) {
      if (IsSubComponent)
        set_FComponentStyle(Self, get_FComponentStyle(Self) | TComponentStyle.csSubComponent);
      else
        set_FComponentStyle(Self, get_FComponentStyle(Self) & ~TComponentStyle.csSubComponent);
    }
    public static bool UpdateAction(Component Self, TBasicAction Action) {
      bool lHandled = Action.HandlesTarget(Self);
      if (lHandled)
        Action.UpdateTarget(Self);
      return lHandled;
    }

    public static bool IsImplementorOf(Component Self, [In] [Elrevia.Delphi.IInterface] object I) {
      return object.Equals(I, Self);
    }

    public static bool ReferenceInterface(Component Self, [In] [Elrevia.Delphi.IInterface] object I, TOperation Operation) {
      bool lIsComponent = I is Component;
      if (lIsComponent) {
        if (Operation == TOperation.opInsert)
          FreeNotification(I as Component, Self);
        else
          RemoveFreeNotification(I as Component, Self);
      }
      return lIsComponent;
    }

    public static void ChangeComponentName(Component Instance, [In] string NewName) {
      ChangeName(Instance, NewName);
    }
    public static void SetComponentParent(Component Instance, Component Parent) {
      (Elrevia.Delphi.Units.System.GetClassHelper(Instance, typeof(TComponentHelper)) as IComponentBase).SetParentComponent(Parent);
    }

    public static Component get_Components(Component Self, int Index) {
      return GetComponents(Self, Index);
    }
    public static int get_ComponentCount(Component Self) {
      return GetComponentCount(Self);
    }
    public static int get_ComponentIndex(Component Self) {
      return GetComponentIndex(Self);
    }
    public static void set_ComponentIndex(Component Self, int Value) {
      SetComponentIndex(Self, Value);
    }
    public static TComponentState get_ComponentState(Component Self) {
      return GetComponentState(Self);
    }
    public static TComponentStyle get_ComponentStyle(Component Self) {
      return GetComponentStyle(Self);
    }
    public static int get_DesignInfo(Component Self) {
      return GetDesignInfo(Self);
    }
    public static void set_DesignInfo(Component Self, int Value) {
      SetDesignInfo(Self, Value);
    }
    public static Component get_Owner(Component Self) {
      return GetSelfOwner(Self);
    }
    [return: TComponentName]
    public static string get_Name(Component Self) {
      return GetName(Self);
    }
    public static void set_Name(Component Self, [In] [TComponentName] string NewName) {
      SetName(Self, NewName);
    }
    /// <summary>
    /// Always false, so streaming never writes the name through this property.
    /// </summary>
    public static bool stored_Name(Component Self) {
      return false;
    }
    [return: Variant]
    public static object get_Tag(Component Self) {
      return GetTag(Self);
    }
    public static void set_Tag(Component Self, [Variant] object Value) {
      SetTag(Self, Value);
    }

    /// <summary>
    /// For the Component class reference itself or a plain ClassReference, the instance is built
    /// with the parameterless constructor and then passed through Create to set the style, insert
    /// it into AOwner and hook disposal. Any other class reference gets AOwner as its only
    /// constructor argument, and Create is not called here.
    /// </summary>
    public static Component CreateComponent(ClassReference Self, Component AOwner) {
      if (object.Equals(Self, Elrevia.Delphi.Units.System.GetClassReference(typeof(Component).TypeHandle)) ||
          object.Equals(Self.GetType(), typeof(ClassReference)))
        return Create(Activator.CreateInstance(Self.InstanceType(), (object[])null) as Component, AOwner);
      object[] lArgs = new object[1];
      lArgs[0] = AOwner;
      return Activator.CreateInstance(Self.InstanceType(), lArgs) as Component;
    }

    /// <summary>
    /// From here on every member is an instance forward: it casts FInstance to Component and calls
    /// the static method of matching purpose, so both routes share the same site state.
    /// </summary>
    void IComponentBase.set_Name([In] [TComponentName] string NewName) {
      set_Name(FInstance as Component, NewName);
    }
    public bool TrackInterfaceReference([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation) {
      return ReferenceInterface(FInstance as Component, I, Operation);
    }
    public bool IsImplementedBy([In] [Elrevia.Delphi.IInterface] object I) {
      return IsImplementorOf(FInstance as Component, I);
    }
    bool IComponentBase.UpdateAction(TBasicAction Action) {
      return UpdateAction(FInstance as Component, Action);
    }
    public void SetSubComponentFlag(bool IsSubComponent) {
      SetSubComponent(FInstance as Component, IsSubComponent);
    }
    void IComponentBase.SetParentComponent(Component Value) {
      SetParentComponent(FInstance as Component, Value);
    }
    public void RemoveChildComponent(Component AComponent) {
      RemoveComponent(FInstance as Component, AComponent);
    }
    public void InsertChildComponent(Component AComponent) {
      InsertComponent(FInstance as Component, AComponent);
    }
    bool IComponentBase.HasParent() {
      return HasParent(FInstance as Component);
    }
    string IDesignPersistent.GetNamePath() {
      return GetNamePath(FInstance as Component);
    }
    Component IComponentBase.GetParentComponent() {
      return GetParentComponent(FInstance as Component);
    }
    public TComponentEnumerator GetComponentEnumerator() {
      return GetEnumerator(FInstance as Component);
    }
    public void RemoveFreeNotificationFor(Component AComponent) {
      RemoveFreeNotification(FInstance as Component, AComponent);
    }
    public void AddFreeNotification(Component AComponent) {
      FreeNotification(FInstance as Component, AComponent);
    }
    public Component FindNamedComponent([In] string AName) {
      return FindComponent(FInstance as Component, AName);
    }
    bool IComponentBase.ExecuteAction(TBasicAction Action) {
      return ExecuteAction(FInstance as Component, Action);
    }
    public void NotifyDestroying() {
      Destroying(FInstance as Component);
    }
    public void DestroyChildComponents() {
      DestroyComponents(FInstance as Component);
    }
    void IComponentBase.WriteState(TWriter Writer) {
      WriteState(FInstance as Component, Writer);
    }
    void IComponentBase.ValidateInsert(Component AComponent) {
      ValidateInsert(FInstance as Component, AComponent);
    }
    void IComponentBase.ValidateContainer(Component AComponent) {
      ValidateContainer(FInstance as Component, AComponent);
    }
    void IComponentBase.ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
      ValidateRename(FInstance as Component, AComponent, CurName, NewName);
    }
    void IComponentBase.Updated() {
      Updated(FInstance as Component);
    }
    void IComponentBase.Updating() {
      Updating(FInstance as Component);
    }
    public void SetTagValue([Variant] object Value) {
      SetTag(FInstance as Component, Value);
    }
    void IComponentBase.SetChildOrder(Component Child, int Order) {
      SetChildOrder(FInstance as Component, Child, Order);
    }
    void IComponentBase.SetName([In] [TComponentName] string NewName) {
      SetName(FInstance as Component, NewName);
    }
    public void SetDesignInstanceFlag(bool Value) {
      SetDesignInstance(FInstance as Component, Value);
    }
    public void SetInlineFlag(bool Value) {
      SetInline(FInstance as Component, Value);
    }
    public void SetDesigningFlag(bool Value, bool SetChildren = true) {
      SetDesigning(FInstance as Component, Value, SetChildren);
    }
    public void SetAncestorFlag(bool Value) {
      SetAncestor(FInstance as Component, Value);
    }
    void IComponentBase.ReadState(TReader Reader) {
      ReadState(FInstance as Component, Reader);
    }
    void IComponentBase.PaletteCreated() {
      PaletteCreated(FInstance as Component);
    }
    void IComponentBase.Notification(Component AComponent, TOperation Operation) {
      Notification(FInstance as Component, AComponent, Operation);
    }
    void IComponentBase.Loaded() {
      Loaded(FInstance as Component);
    }
    /// <summary>
    /// The handler Create attaches to Disposed; it ignores Sender and works on FInstance.
    /// </summary>
    public void HandleDisposedEvent(object Sender, EventArgs Args) {
      HandleDisposed(FInstance as Component, Sender, Args);
    }
    [return: Variant]
    public object GetTagValue() {
      return GetTag(FInstance as Component);
    }
    /// <summary>
    /// Goes through GetSiteObject, so the site is created on first use.
    /// </summary>
    public TComponentSite GetSiteInfo() {
      return GetSiteObject(FInstance as Component);
    }
    MarshalByRefObject IDesignPersistent.GetOwner() {
      return GetOwner(FInstance as Component);
    }
    [return: TComponentName]
    public string GetNameValue() {
      return GetName(FInstance as Component);
    }
    Component IComponentBase.GetChildParent() {
      return GetChildParent(FInstance as Component);
    }
    Component IComponentBase.GetChildOwner() {
      return GetChildOwner(FInstance as Component);
    }
    void IComponentBase.GetChildren(TGetChildProc Proc, Component Root) {
      GetChildren(FInstance as Component, Proc, Root);
    }
    void IDesignPersistent.DefineProperties(TFiler Filer) {
      DefineProperties(FInstance as Component, Filer);
    }
    /// <summary>
    /// Renames without validation, like ChangeName.
    /// </summary>
    public void RenameComponent([In] [TComponentName] string NewName) {
      ChangeName(FInstance as Component, NewName);
    }
    public void WriteTopValue(TWriter Writer) {
      WriteTop(FInstance as Component, Writer);
    }
    public void WriteLeftValue(TWriter Writer) {
      WriteLeft(FInstance as Component, Writer);
    }
    public void SetReferenceFlag(bool Enable) {
      SetReference(FInstance as Component, Enable);
    }
    public void SetDesignInfoValue(int Value) {
      SetDesignInfo(FInstance as Component, Value);
    }
    public void SetFreeNotifyList(TList Value) {
      SetFFreeNotifies(FInstance as Component, Value);
    }
    public void SetComponentIndexValue(int Value) {
      SetComponentIndex(FInstance as Component, Value);
    }
    public void SetComponentStateValue(TComponentState Value) {
      SetComponentState(FInstance as Component, Value);
    }
    public void SetComponentStyleValue(TComponentStyle Value) {
      SetComponentStyle(FInstance as Component, Value);
    }
    public void RemoveNotificationFor(Component AComponent) {
      RemoveNotification(FInstance as Component, AComponent);
    }
    /// <summary>
    /// Detaches AComponent with the bare Remove, without the validation and notification that
    /// InsertComponent performs on the way in.
    /// </summary>
    public void RemoveComponentEntry(Component AComponent) {
      Remove(FInstance as Component, AComponent);
    }
    public void ReadTopValue(TReader Reader) {
      ReadTop(FInstance as Component, Reader);
    }
    public void ReadLeftValue(TReader Reader) {
      ReadLeft(FInstance as Component, Reader);
    }
    /// <summary>
    /// Attaches AComponent with the bare Insert and skips validation, the field reference and the
    /// opInsert notice.
    /// </summary>
    public void InsertComponentEntry(Component AComponent) {
      Insert(FInstance as Component, AComponent);
    }
    public Component GetOwnerComponent() {
      return GetSelfOwner(FInstance as Component);
    }
    public TList GetFreeNotifyList() {
      return GetFFreeNotifies(FInstance as Component);
    }
    public int GetDesignInfoValue() {
      return GetDesignInfo(FInstance as Component);
    }
    public TComponentStyle GetComponentStyleValue() {
      return GetComponentStyle(FInstance as Component);
    }
    public TComponentState GetComponentStateValue() {
      return GetComponentState(FInstance as Component);
    }
    public int GetComponentIndexValue() {
      return GetComponentIndex(FInstance as Component);
    }
    public int GetComponentCountValue() {
      return GetComponentCount(FInstance as Component);
    }
    /// <summary>
    /// Goes through GetComponents, so a component with no children reaches TList.Error.
    /// </summary>
    public Component GetComponentAt(int Index) {
      return GetComponents(FInstance as Component, Index);
    }
  }
}
