/*
 * Defines the abstract shape of a web request's uploaded files and a default content parser that
 * serves a request's form fields and file list. The two abstract classes expose read-only
 * properties and an Items indexer that only forward to abstract getters, so derived classes supply
 * all the data. TContentParser builds its field list and file collection lazily on first access
 * and frees whatever it built when disposed. Its metaclass derives from
 * TAbstractContentParser.ContentParserClass, answers true from CanParse and creates parsers
 * through NewContentParser. TContentParserClass links that metaclass type to the alias attributes.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;

namespace Elrevia.Vcl {

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]
public abstract class TAbstractWebRequestFiles {
  #region External
  /// <summary>
  /// Derived classes report how many files the request carries. Count calls this on every read, and
  /// nothing is cached here.
  /// </summary>
  protected internal abstract int GetCount();
  
  protected internal abstract TAbstractWebRequestFile GetItem(int I);
  
  public void Free() {
    TObjectHelper.Free(this);
  }
  
  [return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  
  [TMethodAttribute(0x4)] public static string ClassName(TAbstractWebRequestFilesMetaclass Self) {
    return TObjectHelper.ClassName(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool ClassNameIs(TAbstractWebRequestFilesMetaclass Self, [ In ] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  [TMethodAttribute(0x4)] [return: TAliasType(typeof(ClassReference))] public static ClassReference ClassParent(TAbstractWebRequestFilesMetaclass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  
  [TMethodAttribute(0x4)] public static Type ClassInfo(TAbstractWebRequestFilesMetaclass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool InheritsFrom(TAbstractWebRequestFilesMetaclass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  [TMethodAttribute(0x4)] public static System.Reflection.MemberInfo MethodAddress(TAbstractWebRequestFilesMetaclass Self, [ In ] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  [TMethodAttribute(0x4)] public static string MethodName(TAbstractWebRequestFilesMetaclass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  public object FieldAddress([ In ] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  #endregion
  
  #region Properties
  /// <summary>
  /// IndexerName gives this indexer the CLR name Items instead of the default Item, so reflection
  /// and other .NET languages see it as Items.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  [System.Runtime.CompilerServices.IndexerName("Items")]
  public TAbstractWebRequestFile this[int I] {
    get {
      TAbstractWebRequestFile result = GetItem(I);
      return result;
    }
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public int Count {
    get {
      // Each read calls GetCount again, so the value always reflects the derived class's current
      // state.
      int result = GetCount();
      return result;
    }
  }
  #endregion

  #region Initialization
  static TAbstractWebRequestFiles() {
    // Runs the HTTPApp unit's class constructor before this type is first used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
  }
  #endregion
  
  #region Construction and Destruction
  public TAbstractWebRequestFiles() : base() {
  }
  #endregion

  #region TDelphiClass
  // Delphi metaclass for TAbstractWebRequestFiles
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class TAbstractWebRequestFilesMetaclass : ClassReference {
    
    // Delphi Constructor TAbstractWebRequestFiles.Create
    public virtual object CreateInstance() {
      object result;
      result = Activator.CreateInstance(typeof(TAbstractWebRequestFiles), true);
      return result;
    }
    
    /// <summary>
    /// Singleton metaclass object for TAbstractWebRequestFiles, set in the static constructor
    /// below.
    /// </summary>
    public static TAbstractWebRequestFilesMetaclass Instance;
    static TAbstractWebRequestFilesMetaclass() {
      // Instance is assigned before the class-constructor chain runs, so it is already available
      // during that initialisation.
      Instance = new TAbstractWebRequestFilesMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebRequestFiles).TypeHandle);
    }
    public TAbstractWebRequestFilesMetaclass() {
      FInstanceTypeHandle = typeof(TAbstractWebRequestFiles).TypeHandle;
    }
  }
  #endregion
}

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]
public abstract class TAbstractWebRequestFile {
  #region External
  /// <summary>
  /// These four abstract getters supply the per-file values behind FieldName, FileName, Stream and
  /// ContentType.
  /// </summary>
  protected internal abstract string GetFieldName();
  
  protected internal abstract string GetFileName();
  
  protected internal abstract TStream GetStream();
  
  protected internal abstract string GetContentType();
  
  public void Free() {
    TObjectHelper.Free(this);
  }
  
  [return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  
  [TMethodAttribute(0x4)] public static string ClassName(TAbstractWebRequestFileMetaclass Self) {
    return TObjectHelper.ClassName(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool ClassNameIs(TAbstractWebRequestFileMetaclass Self, [ In ] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  [TMethodAttribute(0x4)] [return: TAliasType(typeof(ClassReference))] public static ClassReference ClassParent(TAbstractWebRequestFileMetaclass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  
  [TMethodAttribute(0x4)] public static Type ClassInfo(TAbstractWebRequestFileMetaclass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  
  [TMethodAttribute(0x4)] public static bool InheritsFrom(TAbstractWebRequestFileMetaclass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  [TMethodAttribute(0x4)] public static System.Reflection.MemberInfo MethodAddress(TAbstractWebRequestFileMetaclass Self, [ In ] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  [TMethodAttribute(0x4)] public static string MethodName(TAbstractWebRequestFileMetaclass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  public object FieldAddress([ In ] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  #endregion
  
  #region Properties
  [System.ComponentModel.BrowsableAttribute(false)]
  public string FieldName {
    get {
      string result = GetFieldName();
      return result;
    }
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public string FileName {
    get {
      string result = GetFileName();
      return result;
    }
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public TStream Stream {
    // Each read calls GetStream again. This property adds no caching or copying of its own.
    get {
      TStream result = GetStream();
      return result;
    }
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public string ContentType {
    get {
      string result = GetContentType();
      return result;
    }
  }
  #endregion

  #region Initialization
  static TAbstractWebRequestFile() {
    // Same unit initialisation as TAbstractWebRequestFiles, forcing the HTTPApp class constructor
    // to run first.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
  }
  #endregion
  
  #region Construction and Destruction
  public TAbstractWebRequestFile() : base() {
  }
  #endregion

  #region TDelphiClass
  // Delphi metaclass for TAbstractWebRequestFile
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class TAbstractWebRequestFileMetaclass : ClassReference {
    
    // Delphi Constructor TAbstractWebRequestFile.Create
    public virtual object CreateInstance() {
      object result;
      result = Activator.CreateInstance(typeof(TAbstractWebRequestFile), true);
      return result;
    }
    
    /// <summary>
    /// Singleton metaclass object for TAbstractWebRequestFile.
    /// </summary>
    public static TAbstractWebRequestFileMetaclass Instance;
    static TAbstractWebRequestFileMetaclass() {
      Instance = new TAbstractWebRequestFileMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebRequestFile).TypeHandle);
    }
    public TAbstractWebRequestFileMetaclass() {
      FInstanceTypeHandle = typeof(TAbstractWebRequestFile).TypeHandle;
    }
  }
  #endregion
}

/// <summary>
/// Alias marker: the attributes tie it to TAbstractContentParser and its metaclass type, and
/// GetOriginalType hands back that metaclass type.
/// </summary>
[Elrevia.Delphi.TClassRef(typeof(TAbstractContentParser))]
[TAlias(typeof(TAbstractContentParser.ContentParserClass))]
public class TContentParserClass : TAliasTypeBase {
  public Type GetOriginalType() {
    Type result = typeof(TAbstractContentParser.ContentParserClass);
    return result;
  }
}

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.HTTPApp")]
public class TContentParser : TAbstractContentParser, System.IDisposable {
  #region External
  /// <summary>
  /// Lazy: the first call creates a TStringList and has WebRequest fill it through
  /// ExtractContentFields. Later calls return the same list, so it is filled only once per parser.
  /// </summary>
  protected internal override TStrings GetContentFields() {
    if (ContentFields == null) {
      ContentFields = new TStringList();
      WebRequest.ExtractContentFields(ContentFields);
    }
    TStrings result = ContentFields;
    return result;
  }
  
  /// <summary>
  /// The file collection is created empty on the first call and reused afterwards. Nothing in this
  /// class adds entries to it.
  /// </summary>
  protected internal override TAbstractWebRequestFiles GetFiles() {
    if (Files == null) {
      Files = new TWebRequestFiles();
    }
    TAbstractWebRequestFiles result = Files;
    return result;
  }
  
  /// <summary>
  /// The Disposed_ flag makes repeat calls do nothing. The null-conditional calls skip whichever
  /// object was never created because its getter was never called.
  /// </summary>
  public virtual void Dispose() {
    if (!Disposed_) {
      ContentFields?.Free();
      Files?.Free();
      Disposed_ = true;
    }
  }
  #endregion

  #region Initialization
  static TContentParser() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
  }
  #endregion
  
  #region Construction and Destruction
  /// <summary>
  /// Both fields stay null until their getters first run, and Dispose relies on that to free only
  /// what was built.
  /// </summary>
  internal TStrings ContentFields;
  internal TAbstractWebRequestFiles Files;
  protected internal bool Disposed_;
  /// <summary>
  /// The request goes straight to the base constructor. Fields and files are not touched until
  /// first asked for.
  /// </summary>
  public TContentParser(TWebRequest AWebRequest) : base(AWebRequest) {
  }
  #endregion
  
  #region TDelphiClass
  // Delphi metaclass for TContentParser
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class TContentParserMetaclass : TAbstractContentParser.ContentParserClass {
    public TContentParserMetaclass() {
      // Records TContentParser as the described type and records the base parser metaclass
      // Instance as its parent class reference.
      FInstanceTypeHandle = typeof(TContentParser).TypeHandle;
      FClassParent = TAbstractContentParser.ContentParserClass.Instance;
    }
    static TContentParserMetaclass() {
      // Instance180 is assigned before TContentParser's class constructor, and through it the
      // HTTPApp unit's, is run.
      Instance180 = new TContentParser.TContentParserMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TContentParser).TypeHandle);
    }
    
    // Delphi Method TContentParser.CanParse
    public override bool CanParse(TWebRequest AWebRequest) {
      bool result;
      // Returns true without looking at the request, so this parser accepts any request it is
      // asked about.
      result = true;
      return result;
    }
    
    // Delphi Constructor TContentParser.Create
    public override object NewContentParser(TWebRequest AWebRequest) {
      object result;
      // Creates a parser bound to the given request. Its content is read lazily by the getters
      // above.
      result = new TContentParser(AWebRequest);
      return result;
    }
    
    /// <summary>
    /// Singleton metaclass object for TContentParser, set by the static constructor.
    /// </summary>
    public static TContentParserMetaclass Instance180;
  }
  #endregion
}

}
