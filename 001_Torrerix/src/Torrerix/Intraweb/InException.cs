/*
 * Throws exceptions through guard checks whose thrown type comes from a metaclass object passed as
 * Self. Each If... method tests its condition and calls Toss, which asks Self.NewInstance for an
 * exception and throws it, so a metaclass that overrides NewInstance makes the same guards raise
 * its own type. The remaining static and instance members forward to ExceptionHelper or
 * TObjectHelper with either the metaclass or the instance. Static constructors force dependent
 * class constructors to run first, and the alias class maps TInStackClass to the TInStack
 * metaclass type.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// Root exception of this group; its constructors only pass the message and inner exception on
    /// to Exception.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.InException")]
    public class EInExceptionBase : Exception
    {
        public EInExceptionBase(string AMsg)
            : base(AMsg)
        {
        }

        public EInExceptionBase()
        {
        }

        public EInExceptionBase(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        static EInExceptionBase()
        {
            // Forces the unit class constructor to run before any member of this type is used, so
            // unit-level setup is already in place.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InException).TypeHandle);
        }

        public static void IfAssigned(EInExceptionBaseMetaclass Self, [In] Object ACheck, [In, DefaultParameterValue("")] string AMsg)
        {
            if (ACheck != null)
                Toss(Self, AMsg);
        }


        public static void IfFalse(EInExceptionBaseMetaclass Self, [In] bool ACheck, [In, DefaultParameterValue("")] string AMsg)
        {
            if (!ACheck)
                Toss(Self, AMsg);
        }


        public static void IfNotAssigned(EInExceptionBaseMetaclass Self, [In] Object ACheck, [In, DefaultParameterValue("")] string AMsg)
        {
            if (ACheck == null)
                Toss(Self, AMsg);
        }


        /// <summary>
        /// Bounds are inclusive: with AMin 1 and AMax 10, both 1 and 10 pass while 0 and 11 throw;
        /// if AMin exceeds AMax, every value throws.
        /// </summary>
        public static void IfNotInRange(EInExceptionBaseMetaclass Self, [In] int AValue, [In] int AMin, [In] int AMax, [In, DefaultParameterValue("")] string AMsg)
        {
            if (AValue < AMin || AValue > AMax)
                Toss(Self, AMsg);
        }


        public static void IfTrue(EInExceptionBaseMetaclass Self, [In] bool ACheck, [In, DefaultParameterValue("")] string AMsg)
        {
            if (ACheck)
                Toss(Self, AMsg);
        }


        /// <summary>
        /// NewInstance is virtual, so Self decides the concrete type thrown. The result must derive
        /// from EInExceptionBase, otherwise the as cast gives null and throwing null raises a
        /// NullReferenceException instead.
        /// </summary>
        public static void Toss(EInExceptionBaseMetaclass Self, [In] String AMsg)
        {
            throw Self.NewInstance(AMsg) as EInExceptionBase;
        }


        /// <summary>
        /// The Create* helpers only build and return the exception; the caller still has to throw
        /// it.
        /// </summary>
        public static Exception CreateFmt(EInExceptionBaseMetaclass Self, [In] String Msg, [In] params Object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }


        public static Exception CreateHelp(EInExceptionBaseMetaclass Self, [In] String Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        public static Exception CreateFmtHelp(EInExceptionBaseMetaclass Self, [In] String Msg, [In] Object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        public int HResult()
        {
            return ExceptionHelper.HResult(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level queries take the metaclass rather than an instance, so they answer for
        /// whatever class Self describes.
        /// </summary>
        public static string ClassName(EInExceptionBaseMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(EInExceptionBaseMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EInExceptionBaseMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(EInExceptionBaseMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(EInExceptionBaseMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(EInExceptionBaseMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static String MethodName(EInExceptionBaseMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [ComVisible(false), CLSCompliant(false)]
        public class EInExceptionBaseMetaclass : ClassReference
        {
            public static EInExceptionBaseMetaclass Instance;

            public EInExceptionBaseMetaclass()
                : base()
            {
                FInstanceTypeHandle = typeof(EInExceptionBase).TypeHandle;
            }

            static EInExceptionBaseMetaclass()
            {
                Instance = new EInExceptionBaseMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInExceptionBase).TypeHandle);
            }

            /// <summary>
            /// Each NewInstance overload matches one constructor; overriding them changes which
            /// exception type Toss creates.
            /// </summary>
            public virtual object NewInstance(string AMsg)
            {
                object c = new EInExceptionBase(AMsg);
                return c;
            }

            public virtual object NewInstance()
            {
                object c = new EInExceptionBase();
                return c;
            }

            public virtual object NewInstance(string message, Exception innerException)
            {
                object c = new EInExceptionBase(message, innerException);
                return c;
            }
        }
    }

    /// <summary>
    /// Alias type naming TInStack's metaclass; GetOriginalType returns that metaclass type, not
    /// TInStack itself.
    /// </summary>
    [TClassRef(typeof(TInStack))]
    [TAlias(typeof(TInStack.TInStackMetaclass))]
    public class TInStackClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type c = typeof(TInStack.TInStackMetaclass);
            return c;
        }
    }

}
