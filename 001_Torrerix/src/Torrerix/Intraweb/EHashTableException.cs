/*
 * Defines the exception type for hash-table errors and gives it a Delphi-style object model on top
 * of System.Exception. A nested metaclass stores this type's handle and a shared instance, and its
 * CreateException overloads build exceptions through the three constructors. The static members
 * take that metaclass as an explicit Self and forward to ExceptionHelper or TObjectHelper, while
 * the instance members pass this. Both static constructors force other class constructors to run,
 * so first use of either type also initializes the HashTable unit.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.HashTable")]
    public class EHashTableException : Exception {
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.CLSCompliantAttribute(false)]
        public new class ExceptionMetaclass : ClassReference {
            public ExceptionMetaclass() {
                // The inherited ClassReference uses this handle to know which concrete type it
                // stands for.
                FInstanceTypeHandle = typeof(EHashTableException).TypeHandle;
            }
            /// <summary>
            /// Shared metaclass object that callers pass as Self.
            /// </summary>
            public static ExceptionMetaclass Instance = new ExceptionMetaclass();
            /// <summary>
            /// Runs EHashTableException's class constructor, which in turn runs HashTable's, so
            /// touching the metaclass first still initializes the unit.
            /// </summary>
            static ExceptionMetaclass() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EHashTableException).TypeHandle);}
#region Virtual Methods
            /// <summary>
            /// Returns object rather than EHashTableException, so callers must cast the result.
            /// </summary>
            public virtual System.Object CreateException() {
                System.Object c = new EHashTableException();
                return c;
            }
            public virtual System.Object CreateException(System.String message) {
                System.Object c = new EHashTableException(message);
                return c;
            }
            public virtual System.Object CreateException(System.String message, System.Exception innerException) {
                System.Object c = new EHashTableException(message, innerException);
                return c;
            }
#endregion Virtual Methods
        }
        /// <summary>
        /// Hides the base member with new; formatting of Msg with Args is done by ExceptionHelper,
        /// which receives the metaclass to know which type to build.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Exception CreateFmt(ExceptionMetaclass Self, [global::System.Runtime.InteropServices.InAttribute] System.String Msg, [global::System.Runtime.InteropServices.InAttribute] params System.Object[] Args) { 
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        
        }
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Exception CreateHelp(ExceptionMetaclass Self, [global::System.Runtime.InteropServices.InAttribute] System.String Msg, System.Int32 AHelpContext) { 
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        
        }
        /// <summary>
        /// Unlike CreateFmt, Args here is a plain array rather than params, so callers must build
        /// the array themselves.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Exception CreateFmtHelp(ExceptionMetaclass Self, [global::System.Runtime.InteropServices.InAttribute] System.String Msg, [global::System.Runtime.InteropServices.InAttribute] System.Object[] Args, System.Int32 AHelpContext) { 
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        
        }
        /// <summary>
        /// Declared as a method with new, this hides the inherited HResult property, so inside this
        /// type the name refers to the method.
        /// </summary>
        public new System.Int32 HResult() {
            return ExceptionHelper.HResult(this);
        }

        public new void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public new Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static class-level queries take the metaclass instead of an instance, so they work
        /// without creating an exception.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.String ClassName(ExceptionMetaclass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Boolean ClassNameIs(ExceptionMetaclass Self, [global::System.Runtime.InteropServices.InAttribute] System.String Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static new Elrevia.Delphi.ClassReference ClassParent(ExceptionMetaclass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Type ClassInfo(ExceptionMetaclass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Boolean InheritsFrom(ExceptionMetaclass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.Reflection.MemberInfo MethodAddress(ExceptionMetaclass Self, [global::System.Runtime.InteropServices.InAttribute] System.String AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static new System.String MethodName(ExceptionMetaclass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public new System.Object FieldAddress([global::System.Runtime.InteropServices.InAttribute] System.String AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so the helper may replace it and the caller sees the new
        /// value.
        /// </summary>
        public new void Dispatch(ref System.Object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the HashTable unit's class constructor to run before any member of this type is
        /// used.
        /// </summary>
        static EHashTableException() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HashTable).TypeHandle);
            }
        /// <summary>
        /// The three constructors match System.Exception's and are the ones the metaclass's
        /// CreateException overloads call.
        /// </summary>
        public EHashTableException() { }
        public EHashTableException(System.String message) : base(message) { }
        public EHashTableException(System.String message, System.Exception innerException) : base(message, innerException) { }
    }
}
