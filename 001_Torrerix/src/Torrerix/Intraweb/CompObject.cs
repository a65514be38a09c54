/*
 * Holds the settings for an HTML object element as a control. CustomObject keeps archive, class
 * id, code base, code type, data, type, plugins page and flag values in plain fields, plus an
 * ObjectParams collection of name/value ObjectParam items. The collection is created in
 * InitControl and released in Dispose, so it exists only between those two calls. Each class has a
 * nested factory whose static constructor creates one shared instance and links it to the parent
 * class's factory through FClassParent. It then runs the class's static constructor, which in turn
 * runs the CompObject unit's static constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Torrerix.Intraweb.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
  [TUnitName("Torrerix.Intraweb.CompObject")]
  public class CustomObject : CustomControl
  {
    /// <summary>
    /// Rendered file location; CustomObject never writes it, and descendants such as MPEG fill it
    /// in.
    /// </summary>
    protected internal string FFileReference;
    protected internal string FArchive;
    protected internal string FClassID;
    protected internal string FCodeBase;
    protected internal string FCodeType;
    protected internal string FData;
    /// <summary>
    /// Declare and StandBy are not set in InitControl, so they start as false.
    /// </summary>
    protected internal Boolean FDeclare;
    protected internal string FObjectType;
    protected internal ObjectParams FParams;
    protected internal string FPluginsPage;
    protected internal Boolean FRenderEMBED;
    protected internal Boolean FStandby;

    protected internal override void InitControl()
    {
      base.InitControl();

      FParams = new ObjectParams(this);
      // RenderEMBED defaults to true here; MPEG.InitControl turns it off after calling this
      // method, so the order of the base call matters there.
      FRenderEMBED = true;
      // Strings start empty rather than null, matching the DefaultValue("") attributes on the
      // properties, so the designer does not serialize them until they change.
      FArchive = "";
      FClassID = "";
      FCodeBase = "";
      FCodeType = "";
      FCodeType = "";
      FData = "";
      FObjectType = "";
      FPluginsPage = "";
    }

    protected override void Dispose(Boolean ADispose)
    {
      // FreeAndNil takes an object reference, so the field is copied to a local, freed and nulled
      // there, and then written back. The as cast of null leaves FParams null, so Params must not
      // be used after Dispose.
      object obj = FParams;
      SysUtils.FreeAndNil(ref obj);
      FParams = obj as ObjectParams;
      base.Dispose(ADispose);
    }

    #region Published declarations

    /// <summary>
    /// Browsable(false) hides these settings from the property browser at this level; descendants
    /// such as MPEG re-declare them with Browsable(true) to expose them.
    /// </summary>
    [DefaultValue("")]
    [Browsable(false)]
    public string Archive
    {
      get
      {
        string result;

        result = FArchive;
        return result;
      }
      set
      {
        FArchive = value;
      }
    }

    [Browsable(false)]
    [DefaultValue("")]
    public string ClassID
    {
      get
      {
        string result;

        result = FClassID;
        return result;
      }
      set
      {
        FClassID = value;
      }
    }

    [Browsable(false)]
    [DefaultValue("")]
    public string CodeBase
    {
      get
      {
        string result;

        result = FCodeBase;
        return result;
      }
      set
      {
        FCodeBase = value;
      }
    }

    [DefaultValue("")]
    [Browsable(false)]
    public string CodeType
    {
      get
      {
        string result;

        result = FCodeType;
        return result;
      }
      set
      {
        FCodeType = value;
      }
    }

    [Browsable(false)]
    [DefaultValue("")]
    public string Data
    {
      get
      {
        string result;

        result = FData;
        return result;
      }
      set
      {
        FData = value;
      }
    }

    [Browsable(false)]
    public Boolean Declare
    {
      get
      {
        Boolean result;

        result = FDeclare;
        return result;
      }
      set
      {
        FDeclare = value;
      }
    }

    [DefaultValue("")]
    [Browsable(false)]
    public string ObjectType
    {
      get
      {
        string result;

        result = FObjectType;
        return result;
      }
      set
      {
        FObjectType = value;
      }
    }

    [Browsable(false)]
    public ObjectParams Params
    {
      get
      {
        ObjectParams result;

        result = FParams;
        return result;
      }
      set
      {
        FParams = value;
      }
    }

    [DefaultValue("")]
    [Browsable(false)]
    public string PluginsPage
    {
      get
      {
        string result;

        result = FPluginsPage;
        return result;
      }
      set
      {
        FPluginsPage = value;
      }
    }

    [Browsable(false)]
    public Boolean RenderEMBED
    {
      get
      {
        Boolean result;

        result = FRenderEMBED;
        return result;
      }
      set
      {
        FRenderEMBED = value;
      }
    }

    [Browsable(false)]
    public Boolean StandBy
    {
      get
      {
        Boolean result;

        result = FStandby;
        return result;
      }
      set
      {
        FStandby = value;
      }
    }
    #endregion

    public CustomObject()
      : base()
    {
    }

    public CustomObject(TPlatformComponent AOwner)
      : base(AOwner)
    {
    }

    #region RTTI support
    /// <summary>
    /// Class reference for CustomObject: FClassParent points at the CustomControl factory so the
    /// chain mirrors the inheritance, and CreateInstance builds a new CustomObject with or without
    /// an owner.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class CustomObjectFactory : CustomControl.CustomControlClass
    {
      public static CustomObject.CustomObjectFactory Instance3;

      public CustomObjectFactory()
      {
        FInstanceTypeHandle = typeof(CustomObject).TypeHandle;
        FClassParent = CustomControl.CustomControlClass.Instance2;
      }

      /// <summary>
      /// Creates the single shared Instance3 on first use of the factory type, then forces
      /// CustomObject's static constructor, which runs the unit's static constructor.
      /// </summary>
      static CustomObjectFactory()
      {
        Instance3 = new CustomObject.CustomObjectFactory();
        RuntimeHelpers.RunClassConstructor(typeof(CustomObject).TypeHandle);
      }

      public override object CreateInstance()
      {
        object result;

        result = new CustomObject();
        return result;
      }

      public override object CreateInstance(TPlatformComponent AOwner)
      {
        object result;

        result = new CustomObject(AOwner);
        return result;
      }
    };

    /// <summary>
    /// Runs the CompObject unit's static constructor before CustomObject is first used, so
    /// unit-level setup is done by then.
    /// </summary>
    static CustomObject()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.CompObject).TypeHandle);
    }
    #endregion
  }

  [TUnitName("Torrerix.Intraweb.CompObject")]
  public partial class ObjectParams : TOwnedCollection
  {
    /// <summary>
    /// The as cast returns null if the stored item is not an ObjectParam; since the collection is
    /// built with the ObjectParam factory, items made by Add are ObjectParam.
    /// </summary>
    protected internal ObjectParam GetItem(int Index)
    {
      ObjectParam result;

      result = base.GetItem(Index) as ObjectParam;
      return result;
    }

    protected internal void SetItem(int Index, [In] ObjectParam Value)
    {
      base.SetItem(Index, Value);
    }

    /// <summary>
    /// Creates the new item through the item factory passed to the base constructor and returns it
    /// typed as ObjectParam.
    /// </summary>
    public ObjectParam Add()
    {
      ObjectParam result;

      result = base.Add() as ObjectParam;
      return result;
    }

    /// <summary>
    /// AOwner becomes the owner of the collection, and ObjectParamFactory.Instance tells the base
    /// collection which item class to create.
    /// </summary>
    public ObjectParams(MarshalByRefObject AOwner)
      : base(AOwner, ObjectParam.ObjectParamFactory.Instance)
    {
    }

    #region Published declarations

    /// <summary>
    /// IndexerName makes this indexer appear as Items to other languages, and both accessors go
    /// through GetItem and SetItem.
    /// </summary>
    [Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public ObjectParam this[int Index]
    {
      get
      {
        ObjectParam result;

        result = GetItem(Index);
        return result;
      }
      [param: In]
      set
      {
        SetItem(Index, value);
      }
    }
    #endregion

    #region RTTI support
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ObjectParamsFactory : TOwnedCollection.TOwnedCollectionClassFactory
    {
      public static ObjectParams.ObjectParamsFactory Instance;

      public ObjectParamsFactory()
      {
        FInstanceTypeHandle = typeof(ObjectParams).TypeHandle;
        FClassParent = TOwnedCollection.TOwnedCollectionClassFactory.SharedFactory;
      }

      static ObjectParamsFactory()
      {
        Instance = new ObjectParams.ObjectParamsFactory();
        RuntimeHelpers.RunClassConstructor(typeof(ObjectParams).TypeHandle);
      }

      /// <summary>
      /// Builds a collection owned by AOwner, following the same owner rule as the ObjectParams
      /// constructor.
      /// </summary>
      public virtual object CreateInstance(MarshalByRefObject AOwner)
      {
        object result;

        result = new ObjectParams(AOwner);
        return result;
      }
    };

    static ObjectParams()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.CompObject).TypeHandle);
    }
    #endregion
  }

  [TUnitName("Torrerix.Intraweb.CompObject")]
  public class ObjectParam : TCollectionItem
  {
    protected internal string FName;
    protected internal string FValue;
    protected internal ObjectParamValueType FValueType;

    /// <summary>
    /// A new item starts with ValueType vtData and with null Name and Value.
    /// </summary>
    public ObjectParam(TCollection Collection)
      : base(Collection)
    {
      FValueType = ObjectParamValueType.vtData;
    }

    public override void Assign(MarshalByRefObject Source)
    {
      ObjectParam _Source;
      string S;

      // Copies field by field only when Source has exactly the same class. A different class,
      // including a subclass of ObjectParam, goes to the base Assign instead.
      if (!ClassType().Equals(TObjectHelper.ClassType(Source)))
      {
        base.Assign(Source);
      }
      else
      {
        _Source = (ObjectParam)Source;
        S = _Source.Name;
        Name = S;
        Value = _Source.Value;
        ValueType = _Source.ValueType;
      }
    }

    #region Published declarations

    [Browsable(false)]
    public string Name
    {
      get
      {
        string result;

        result = FName;
        return result;
      }
      set
      {
        FName = value;
      }
    }

    [Browsable(false)]
    public string Value
    {
      get
      {
        string result;

        result = FValue;
        return result;
      }
      set
      {
        FValue = value;
      }
    }

    [Browsable(false)]
    public ObjectParamValueType ValueType
    {
      get
      {
        ObjectParamValueType result;

        result = FValueType;
        return result;
      }
      set
      {
        FValueType = value;
      }
    }
    #endregion

    #region RTTI support
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class ObjectParamFactory : TCollectionItem.ItemClassRef
    {
      public static ObjectParam.ObjectParamFactory Instance;

      public ObjectParamFactory()
      {
        FInstanceTypeHandle = typeof(ObjectParam).TypeHandle;
        FClassParent = TCollectionItem.ItemClassRef.SharedInstance;
      }

      /// <summary>
      /// Creates the shared Instance, which the ObjectParams constructor passes to the collection,
      /// and forces ObjectParam's static constructor.
      /// </summary>
      static ObjectParamFactory()
      {
        Instance = new ObjectParam.ObjectParamFactory();
        RuntimeHelpers.RunClassConstructor(typeof(ObjectParam).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection)
      {
        object result;

        result = new ObjectParam(Collection);
        return result;
      }
    };

    static ObjectParam()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.CompObject).TypeHandle);
    }
    #endregion
  }
}
