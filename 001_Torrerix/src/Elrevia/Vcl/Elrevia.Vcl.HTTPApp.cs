/*
 * Defines the abstract base for objects that supply the content fields and files of a TWebRequest,
 * together with a nested class reference through which a parser type is probed and built. A parser
 * is created for one request, which it keeps in OwnerRequest, and subclasses implement
 * GetContentFields and GetFiles. The nested ContentParserClass exposes CanParse and
 * NewContentParser as virtual members, so a derived reference can claim a request and construct
 * its own parser. The base CanParse answers false, so the base reference never claims a request.
 * Static constructors force Units.HTTPApp to initialize before either type is used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.HTTPApp")]
  public abstract class TAbstractContentParser
  {
    /// <summary>
    /// Class reference for TAbstractContentParser: the parser registry in Units.HTTPApp holds
    /// objects of this type, and TWebRequest.ResolveContentParser calls CanParse and then
    /// NewContentParser on them.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ContentParserClass : ClassReference
    {


      /// <summary>
      /// Shared reference object, assigned once by the static constructor below.
      /// </summary>
      static public ContentParserClass Instance;

      /// <summary>
      /// Creates the shared Instance first, then forces TAbstractContentParser's static constructor
      /// to run, which in turn initializes Units.HTTPApp.
      /// </summary>
      static ContentParserClass()
      {
        ContentParserClass.Instance = new ContentParserClass();
        {
          RuntimeHelpers.RunClassConstructor(typeof(TAbstractContentParser).TypeHandle);
        }
      }


      public ContentParserClass()
      {
        // Binds this reference to TAbstractContentParser's type handle, stored in the field
        // inherited from ClassReference.
        this.FInstanceTypeHandle = typeof(TAbstractContentParser).TypeHandle;
      }

      /// <summary>
      /// Builds through Activator with AWebRequest as the sole constructor argument, matching the
      /// single constructor of the parser class.
      /// </summary>
      public virtual object NewContentParser(TWebRequest AWebRequest)
      {
        // TAbstractContentParser.Create;
        return Activator.CreateInstance(typeof(TAbstractContentParser), AWebRequest);
      }

      /// <summary>
      /// The base answer is false, so TWebRequest's registry scan never builds a parser from this
      /// reference itself; a derived reference returns true for the requests it handles.
      /// </summary>
      public virtual bool CanParse(TWebRequest AWebRequest)
      {
        // TAbstractContentParser.CanParse;
        return (bool)( false );
      }

    }



    /// <summary>
    /// Request this parser was built for; set only by the constructor and read back through
    /// WebRequest.
    /// </summary>
    internal TWebRequest OwnerRequest;


    static TAbstractContentParser()
    {
      // Ensures Units.HTTPApp is initialized before any parser is created.
      RuntimeHelpers.RunClassConstructor(typeof(Units.HTTPApp).TypeHandle);
    }


    /// <summary>
    /// Implementations supply the field list behind TWebRequest.ContentFields and the files behind
    /// TWebRequest.Files; TWebRequest calls these on every read of those properties rather than
    /// caching the results.
    /// </summary>
    protected internal abstract TStrings GetContentFields();

    protected internal abstract TAbstractWebRequestFiles GetFiles();


    protected internal TWebRequest WebRequest
    {
      get
      {
        return (TWebRequest)(this.OwnerRequest);
      }

    }

    public TAbstractContentParser(TWebRequest AWebRequest)
    {
      this.OwnerRequest = AWebRequest;
    }

    #region Migrated from Delphi
    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public String ClassName(ContentParserClass Self)
    {
      // Class-level helpers take the class reference as Self, for example
      // ClassName(ContentParserClass.Instance), and forward to TObjectHelper.
      return TObjectHelper.ClassName(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public bool ClassNameIs(ContentParserClass Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    static public ClassReference ClassParent(ContentParserClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public Type ClassInfo(ContentParserClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public bool InheritsFrom(ContentParserClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public MemberInfo MethodAddress(ContentParserClass Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    [TMethod(4)]
    static public String MethodName(ContentParserClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Helper for Delphi Compatibility.
    /// </summary>
    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
  }
}
