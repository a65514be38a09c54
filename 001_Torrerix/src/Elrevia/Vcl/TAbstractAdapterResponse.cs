namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.WebCntxt")]
    public class TAbstractAdapterResponse
    {
        /// <summary>
        /// Reads the current web context on every call and stores nothing, so the response returned
        /// is whichever one that context holds when called. A web context must be current when this
        /// runs.
        /// </summary>
        internal TWebResponse GetResponse()
        {
            TWebResponse Result = Elrevia.Vcl.Units.WebCntxt.WebContext().Response;
            return Result;
        }

        /// <summary><c>var</c> access routine for property <c>Response</c></summary>
        /// <remarks>
        /// <para>Real Type Name: TWebResponse</para>
        /// </remarks>
        protected internal TWebResponse Response
        {
            get
            {
                // Not cached: reads made under different current contexts can give different
                // responses, so keep the result in a local when one consistent response is needed.
                return GetResponse();
            }
        }

        /// <summary><c>constructor</c> constructor for <c>TAbstractAdapterResponse</c></summary>
        public TAbstractAdapterResponse() : base()
        {
            // Construction registers this instance with the current web context as a side effect.
            // Build adapters only while the intended context is current; subclass constructors run
            // this as well.
            Elrevia.Vcl.Units.WebCntxt.WebContext().SetAdapterResponse(this);
        }

        static TAbstractAdapterResponse()
        {
            // Makes sure the WebCntxt unit's type initializer has run before any instance exists,
            // so WebContext() works inside the constructor.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebCntxt).TypeHandle);
        }

        /// <summary><c>procedure</c> Free the instance of this type</summary>
        public void Free()
        {
            // Releases through the shared object helper used by the other class-reference methods.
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
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        [TMethodAttribute(4u)]
        public static string ClassName(ResponseAdapterClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary><c>class function</c> returns true if the class name of the given class type is given by parameter <c>Name</c></summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <param name="Name"><c>String</c></param>
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ResponseAdapterClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary><c>class function</c> returns the parent class of the given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <returns><see cref="ClassReference"/></returns>
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ResponseAdapterClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary><c>class function</c> returns the type info of the given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <returns><see cref="System.Type"/></returns>
        [TMethodAttribute(4u)]
        public static Type ClassInfo(ResponseAdapterClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary><c>class function</c> tells if a type inherits from a given class type.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <param name="AClass"><see cref="ClassReference"/></param>
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ResponseAdapterClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary><c>class function</c> Finds the <see cref="System.Reflection.MemberInfo"/> of a given name, returns <c>nil</c> or <c>null</c> if not found.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <param name="AName"><c>String</c></param>
        /// <returns><see cref="System.Reflection.MemberInfo"/></returns>
        /// <remarks>
        /// <para>Signature: <c>class function MethodAddress(const AName: String): TMemberInfo</c></para>
        /// </remarks>
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ResponseAdapterClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary><c>class function</c> returns the name of the method whose code is given by parameter <c>ACode</c>. Return empty if no method has code at the given code.</summary>
        /// <param name="Self"><see cref="TAbstractAdapterResponse.ResponseAdapterClass"/></param>
        /// <param name="ACode"><see cref="System.Reflection.MemberInfo"/></param>
        /// <returns><c>String</c></returns>
        [TMethodAttribute(4u)]
        public static string MethodName(ResponseAdapterClass Self, MemberInfo ACode)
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
        /// <para>Real Type Name: TAbstractAdapterResponse</para>
        /// </remarks>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class ResponseAdapterClass : ClassReference
        {
            /// <summary>
            /// Assigned by the static constructor below, so it is already set when any static
            /// member of this class reference is first used.
            /// </summary>
            public static TAbstractAdapterResponse.ResponseAdapterClass SharedInstance;

            public ResponseAdapterClass() : base()
            {
                // The helper methods take this object as Self and work on the type recorded here.
                FInstanceTypeHandle = typeof(TAbstractAdapterResponse).TypeHandle;
            }

            static ResponseAdapterClass()
            {
                SharedInstance = new TAbstractAdapterResponse.ResponseAdapterClass();
                // Also runs the outer type's initializer, and through it WebCntxt's, before this
                // class reference is used.
                RuntimeHelpers.RunClassConstructor(typeof(TAbstractAdapterResponse).TypeHandle);
            }

            /// <summary>Creates a new instance of <c>TAbstractAdapterResponse</c>.</summary>
            /// <returns><c>TAbstractAdapterResponse</c></returns>
            public virtual object CreateInstance()
            {
                // Always builds the base type; a derived class reference overrides this to build
                // its own. Each call registers the new instance with the current web context.
                object Result = new TAbstractAdapterResponse();
                return Result;
            }
        }
    }
}
