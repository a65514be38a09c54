/*
 * Defines an exception type whose static members forward class-level work (formatted and
 * help-context construction, class name and ancestry queries, method lookup) to ExceptionHelper
 * and TObjectHelper, with a metaclass object passed as Self in place of a class reference. The
 * nested metaclass keeps one shared instance and builds new exceptions through factory methods
 * that match the three constructors. Static constructors chain so that Units.Classes is
 * initialized before this type, and this type before its metaclass.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]public class EComponentError : System.Exception
	{
		/// <summary>
		/// Static members take the metaclass as Self, so a caller can build the exception from the
		/// class object alone; Msg and Args go to ExceptionHelper unchanged.
		/// </summary>
		[TMethodAttribute(4u)]
		public static new System.Exception CreateFmt(EComponentError.ComponentErrorMetaclass Self, [In] string Msg, [In] params object[] Args) { return ExceptionHelper.CreateFmt(Self, Msg, Args); }
		[TMethodAttribute(4u)]
		public static new System.Exception CreateHelp(EComponentError.ComponentErrorMetaclass Self, [In] string Msg, int AHelpContext) { return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
		[TMethodAttribute(4u)]
		public static new System.Exception CreateFmtHelp(EComponentError.ComponentErrorMetaclass Self, [In] string Msg, [In] object[] Args, int AHelpContext) { return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
		
		/// <summary>
		/// Exposes HResult as a method that hides the inherited property, with the value taken from
		/// ExceptionHelper for this instance.
		/// </summary>
		public new int HResult() { return ExceptionHelper.HResult(this); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		[TMethodAttribute(4u)]
		public static new string ClassName(ComponentErrorMetaclass Self) { return TObjectHelper.ClassName(Self); }
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(ComponentErrorMetaclass Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(ComponentErrorMetaclass Self) { return TObjectHelper.ClassParent(Self); }
		[TMethodAttribute(4u)]
		public static new System.Type ClassInfo(ComponentErrorMetaclass Self) { return TObjectHelper.ClassInfo(Self); }
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(ComponentErrorMetaclass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); } 
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ComponentErrorMetaclass Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		[TMethodAttribute(4u)]
		public static String MethodName(ComponentErrorMetaclass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public new object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		/// <summary>
		/// Runs Units.Classes' class constructor first, so unit-level setup has happened before any
		/// member of this type runs.
		/// </summary>
		static EComponentError() { RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle); }
		public EComponentError() : base() {}
		[CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
		public class ComponentErrorMetaclass : ClassReference
		{
			/// <summary>
			/// Shared metaclass that callers pass as Self to the static members; creating it
			/// triggers the static constructor below, which in turn initializes EComponentError.
			/// </summary>
			public static EComponentError.ComponentErrorMetaclass Instance = new EComponentError.ComponentErrorMetaclass();
			static ComponentErrorMetaclass() { RuntimeHelpers.RunClassConstructor(typeof(EComponentError).TypeHandle); }
			/// <summary>
			/// FInstanceTypeHandle records which runtime type this metaclass describes.
			/// </summary>
			public ComponentErrorMetaclass() { FInstanceTypeHandle = typeof(EComponentError).TypeHandle; }
			/// <summary>
			/// The factories return object, so callers cast the result; each overload maps to the
			/// constructor with the same parameters.
			/// </summary>
			public virtual object NewInstance()
			{
				object Result = new EComponentError();
				return Result;
			}
			
			public virtual object NewInstance(string message)
			{
				object Result = new EComponentError(message);
				return Result;
			}
			
			public virtual object NewInstance(string message, System.Exception innerException)
			{
				object Result = new EComponentError(message, innerException);
				return Result;
			}
		}

		public EComponentError(String message) : base(message) {}

		public EComponentError(String message, System.Exception innerException) : base(message, innerException) {}
	}
}
