namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;

    /// <remarks>
    /// <para>Real Type Name: TAbstractAdapterRequest</para>
    /// </remarks>
    [TUnitName("Elrevia.Vcl.WebCntxt")]
    public class TAbstractAdapterRequest
    {
        /// <summary>
        /// Reads the current web context on every call and keeps nothing, so the request returned
        /// is whichever one that context holds at the moment of the call. A web context must be
        /// current when this runs.
        /// </summary>
        internal TWebRequest GetRequest()
        {
            TWebRequest Result = Elrevia.Vcl.Units.WebCntxt.WebContext().Request;
            return Result;
        }

        /// <summary><c>var</c> access routine for property <c>Request</c></summary>
        /// <remarks>
        /// <para>Real Type Name: TWebRequest</para>
        /// </remarks>
        protected internal TWebRequest Request
        {
            get
            {
                // Not cached: two reads made under different current contexts can return different
                // requests, so hold the result in a local if one consistent request is needed.
                return GetRequest();
            }
        }

        /// <summary><c>constructor</c> constructor for <c>TAbstractAdapterRequest</c></summary>
        public TAbstractAdapterRequest() : base()
        {
            // Construction has a side effect: the new instance registers itself with the current
            // web context. Create adapters only while the intended context is current; subclass
            // constructors run this too.
            Elrevia.Vcl.Units.WebCntxt.WebContext().SetAdapterRequest(this);
        }

        static TAbstractAdapterRequest()
        {
            // Runs the WebCntxt unit's type initializer before any instance is built, so
            // WebContext() is ready when the constructor calls it.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebCntxt).TypeHandle);
        }

        /// <summary><c>procedure</c> Free the instance of this type</summary>
        public void Free()
        {
            // Releases through the shared object helper, the same path the other class-reference
            // helpers use.
            TObjectHelper.Free(this);
        }

        /// <summary>Returns the class reference of this instance.</summary>
        /// <returns><see cref="ClassReference"/></returns>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary><c>class function</c> returns the class name of the given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        [TMethodAttribute(4u)]
        public static string ClassName(RequestAdapterClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary><c>class function</c> returns true if the class name of the given class type is given by parameter <c>Name</c></summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <param name="Name"><c>String</c></param>
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(RequestAdapterClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary><c>class function</c> returns the parent class of the given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <returns><see cref="ClassReference"/></returns>
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(RequestAdapterClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary><c>class function</c> returns the type info of the given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <returns><see cref="System.Type"/></returns>
        [TMethodAttribute(4u)]
        public static Type ClassInfo(RequestAdapterClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary><c>class function</c> tells if a type inherits from a given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <param name="AClass"><see cref="ClassReference"/></param>
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(RequestAdapterClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary><c>class function</c> Finds the <see cref="System.Reflection.MemberInfo"/> of a given name, returns <c>nil</c> or <c>null</c> if not found.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <param name="AName"><c>String</c></param>
        /// <returns><see cref="System.Reflection.MemberInfo"/></returns>
        /// <remarks>
        /// <para>Signature: <c>class function MethodAddress(const AName: String): TMemberInfo</c></para>
        /// </remarks>
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(RequestAdapterClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary><c>class function</c> returns the name of the method whose code is given by parameter <c>ACode</c>. Return empty if no method has code at the given code.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterRequest.RequestAdapterClass"/></param>
        /// <param name="ACode"><see cref="System.Reflection.MemberInfo"/></param>
        /// <returns><c>String</c></returns>
        [TMethodAttribute(4u)]
        public static string MethodName(RequestAdapterClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>Finds the address of a field of a given name, returns <c>nil</c> if not found.</summary>
        /// <param name="AName"><c>String</c></param>
        /// <returns><c>TObject</c></returns>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <param name="Message"><c>TObject</c></param>
        /// <remarks>
        /// <para>Signature: <c>procedure Dispatch(var Message: TObject);</c></para>
        /// </remarks>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <remarks>
        /// <para>Real Type Name: TAbstractAdapterRequest</para>
        /// </remarks>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class RequestAdapterClass : ClassReference
        {
            /// <summary>
            /// Assigned by the static constructor below, so it is set before any static member of
            /// this class reference is used.
            /// </summary>
            public static TAbstractAdapterRequest.RequestAdapterClass SharedInstance;

            public RequestAdapterClass() : base()
            {
                // The helper methods receive this object as Self, so they act on the type recorded
                // here.
                FInstanceTypeHandle = typeof(TAbstractAdapterRequest).TypeHandle;
            }

            static RequestAdapterClass()
            {
                SharedInstance = new TAbstractAdapterRequest.RequestAdapterClass();
                // Also runs the outer type's initializer, which in turn readies WebCntxt, before
                // this class reference is used.
                RuntimeHelpers.RunClassConstructor(typeof(TAbstractAdapterRequest).TypeHandle);
            }

            /// <summary>Creates a new instance of <c>TAbstractAdapterRequest</c>.</summary>
            /// <returns><c>TAbstractAdapterRequest</c></returns>
            public virtual object CreateInstance()
            {
                // Always builds the base type; a derived class reference overrides this to build
                // its own. Each call also registers the new instance with the current web context.
                object Result = new TAbstractAdapterRequest();
                return Result;
            }
        }
    }
}
