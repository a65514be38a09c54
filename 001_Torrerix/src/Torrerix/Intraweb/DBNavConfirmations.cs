/*
 * Holds one confirmation message per navigator action, ten strings in all. The TypeConverter
 * attribute links the type to DBNavConfirmationConverter, which lists the ten properties as
 * expandable rows. The parameterless constructor leaves every message null. The design-mode
 * constructor pre-fills only Delete, Post and Cancel from resource strings, and the ten-argument
 * constructor sets all of them. Persistence and object operations are forwarded to
 * TPersistentHelper and TObjectHelper. The nested metaclass can build an instance through any of
 * the three constructors.
 */
using Torrerix.Intraweb.Units;
using System;
using System.Runtime.InteropServices;
using System.Web;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
  [System.ComponentModel.TypeConverter(typeof(DBNavConfirmationConverter))]
  [TUnitName("Torrerix.Intraweb.DBStdCtrls")]
  public class DBNavConfirmations : MarshalByRefObject, IDesignPersistent
  {

#region "Privates"
    /// <summary>
    /// Backing stores for the ten properties below; they stay null until a constructor or a setter
    /// assigns them.
    /// </summary>
    protected internal string FFirst;
    protected internal string FPrior;
    protected internal string FNext;
    protected internal string FLast;
    protected internal string FEdit;
    protected internal string FInsert;
    protected internal string FDelete;
    protected internal string FPost;
    protected internal string FCancel;
    protected internal string FRefresh;
#endregion


    /// <summary>
    /// With ADesignMode true, three defaults are set and the other seven messages stay null; with
    /// false, all ten stay null, exactly as with the parameterless constructor.
    /// </summary>
    public DBNavConfirmations([In] bool ADesignMode) : base() 
    {
      // Every constructor calls the helper before touching any field, so the object is registered
      // before its state is set.
      TPersistentHelper.Create(this);
      if (ADesignMode)
      {
        // The values go through the property setters, which simply store into the backing fields.
        Delete = ResourceStrings.RSDeleteMessage;
        Post = ResourceStrings.RSUpdateMessage;
        Cancel = ResourceStrings.RSCancelMessage;
      }
    }

    /// <summary>
    /// Arguments are stored exactly as given, with no copying or checks; a null argument leaves
    /// that message null.
    /// </summary>
    public DBNavConfirmations(string AFirst, string APrior, string ANext, string ALast, string AEdit, string AInsert, string ADelete, string APost, string ACancel, string ARefresh) : base() 
    {
      TPersistentHelper.Create(this);
      FFirst = AFirst;
      FPrior = APrior;
      FNext = ANext;
      FLast = ALast;
      FEdit = AEdit;
      FInsert = AInsert;
      FDelete = ADelete;
      FPost = APost;
      FCancel = ACancel;
      FRefresh = ARefresh;
    }

#region "Properties"

    /// <summary>
    /// Browsable(true) keeps this property visible, so it appears among the rows the type converter
    /// lists.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string First
    {
      get
      {
        string Result;
        Result = this.FFirst;
        return Result;

      }

      set
      {
        this.FFirst = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Prior
    {
      get
      {
        string Result;
        Result = this.FPrior;
        return Result;

      }

      set
      {
        this.FPrior = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Next
    {
      get
      {
        string Result;
        Result = this.FNext;
        return Result;

      }

      set
      {
        this.FNext = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Last
    {
      get
      {
        string Result;
        Result = this.FLast;
        return Result;

      }

      set
      {
        this.FLast = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Edit
    {
      get
      {
        string Result;
        Result = this.FEdit;
        return Result;

      }

      set
      {
        this.FEdit = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Insert
    {
      get
      {
        string Result;
        Result = this.FInsert;
        return Result;

      }

      set
      {
        this.FInsert = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Delete
    {
      get
      {
        string Result;
        Result = this.FDelete;
        return Result;

      }

      set
      {
        this.FDelete = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Post
    {
      get
      {
        string Result;
        Result = this.FPost;
        return Result;

      }

      set
      {
        this.FPost = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Cancel
    {
      get
      {
        string Result;
        Result = this.FCancel;
        return Result;

      }

      set
      {
        this.FCancel = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Refresh
    {
      get
      {
        string Result;
        Result = this.FRefresh;
        return Result;

      }

      set
      {
        FRefresh = value;
      }
    }
#endregion
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    /// <summary>
    /// Uses the same forwarding pattern as AssignTo: the interface member calls this virtual
    /// method.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IDesignPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    /// <summary>
    /// Uses the same forwarding pattern; calls made through IDesignPersistent reach an override.
    /// </summary>
    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    MarshalByRefObject IDesignPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    /// <summary>
    /// All ten messages remain null; the metaclass's parameterless CreateInstance uses this
    /// constructor.
    /// </summary>
    public DBNavConfirmations() : base() 
    {
      TPersistentHelper.Create(this);
    }

#region "DelphiClass"
    /// <summary>
    /// Forces the DBStdCtrls unit's class constructor to run before the first instance or static
    /// member of this type is used.
    /// </summary>
    static DBNavConfirmations()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DBStdCtrls).TypeHandle);
    }
#endregion

    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return : TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Stores the DBNavConfirmations type handle. Its three CreateInstance overloads mirror the
    /// three constructors and return the new object as object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class DBNavConfirmationsMetaclass : ClassReference
    {
      /// <summary>
      /// This field initializer runs before the static constructor body, which then triggers the
      /// DBNavConfirmations and DBStdCtrls class constructors in turn.
      /// </summary>
      public static DBNavConfirmationsMetaclass ConfirmationsClassRef = new DBNavConfirmationsMetaclass();

      public DBNavConfirmationsMetaclass()
      {
        this.FInstanceTypeHandle = typeof(DBNavConfirmations).TypeHandle;
      }

      static DBNavConfirmationsMetaclass()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBNavConfirmations).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new DBNavConfirmations();
      }

      public virtual object CreateInstance([In] bool ADesignMode)
      {
        return new DBNavConfirmations(ADesignMode);
      }

      public virtual object CreateInstance(string AFirst, string APrior, string ANext, string ALast, string AEdit, string AInsert, string ADelete, string APost, string ACancel, string ARefresh)
      {
        return new DBNavConfirmations(AFirst, APrior, ANext, ALast, AEdit, AInsert, ADelete, APost, ACancel, ARefresh);
      }
    }

    /// <summary>
    /// These class-level methods receive the metaclass as Self instead of using this, and forward
    /// it unchanged to TObjectHelper.
    /// </summary>
    [TMethod(TMethodAttribute.msStatic)]
    public static string ClassName(DBNavConfirmationsMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(TMethodAttribute.msStatic)]
    public static bool ClassNameIs(DBNavConfirmationsMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(TMethodAttribute.msStatic)]
    [return : TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(DBNavConfirmationsMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(TMethodAttribute.msStatic)]
    public static Type ClassInfo(DBNavConfirmationsMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(TMethodAttribute.msStatic)]
    public static bool InheritsFrom(DBNavConfirmationsMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    /// <summary>
    /// Acts on this instance rather than on a class reference, unlike the static lookups around it.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    [TMethod(TMethodAttribute.msStatic)]
    public static System.Reflection.MemberInfo MethodAddress(DBNavConfirmationsMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(TMethodAttribute.msStatic)]
    public static string MethodName(DBNavConfirmationsMetaclass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Message is passed by reference, so the helper can replace the caller's object.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
