/*
 * Walks the child components of one component in index order, using the MoveNext/Current pattern
 * that foreach relies on. The cursor starts at -1, and MoveNext advances it only while another
 * child exists, reading the count from TComponentHelper.get_ComponentCount on each call. Current
 * reads the child at the cursor through TComponentHelper.get_Components. The nested
 * class-reference type holds a shared Instance and creates enumerators. The static methods that
 * take Self pass class-level queries on to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
#pragma warning disable 1591

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TComponentEnumerator
	{
		/// <summary>
		/// Position of the current child; -1 means no MoveNext call has succeeded yet, so the first
		/// success lands on child 0.
		/// </summary>
		internal int index;
		internal System.ComponentModel.Component component;
		[ComVisible(false), CLSCompliant(false)]
public class TComponentEnumeratorClass : Elrevia.Delphi.ClassReference
{
			public static TComponentEnumerator.TComponentEnumeratorClass Instance;
			public TComponentEnumeratorClass() : base()
{
				FInstanceTypeHandle = typeof(TComponentEnumerator).TypeHandle;
			}
			static TComponentEnumeratorClass()
{
				Instance = new TComponentEnumerator.TComponentEnumeratorClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentEnumerator).TypeHandle);
			}
			public virtual object CreateInstance(System.ComponentModel.Component AComponent)
{
				object result = new TComponentEnumerator(AComponent);
				return result;
			}
			
		}
public TComponentEnumerator(System.ComponentModel.Component AComponent) : base()
{
			index = -1;
			component = AComponent;
		}
/// <summary>
/// Does no bounds check of its own; it passes whatever index MoveNext last set, including -1 before
/// the first successful call.
/// </summary>
public System.ComponentModel.Component GetCurrent()
{
			System.ComponentModel.Component result = TComponentHelper.get_Components(component, index);
			return result;
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public Elrevia.Delphi.ClassReference ClassType()
{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
/// <summary>
/// Class-level queries take the class reference as Self instead of an instance and hand it to
/// TObjectHelper unchanged.
/// </summary>
[TMethod(4u)]
		public static string ClassName(TComponentEnumerator.TComponentEnumeratorClass Self)
{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
[TMethod(4u)]
		public static bool ClassNameIs(TComponentEnumerator.TComponentEnumeratorClass Self, [global::System.Runtime.InteropServices.In] string Name)
{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
[TMethod(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(TComponentEnumerator.TComponentEnumeratorClass Self)
{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
[TMethod(4u)]
		public static Type ClassInfo(TComponentEnumerator.TComponentEnumeratorClass Self)
{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
[TMethod(4u)]
		public static bool InheritsFrom(TComponentEnumerator.TComponentEnumeratorClass Self, Elrevia.Delphi.ClassReference AClass)
{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
[TMethod(4u)]
		public static MemberInfo MethodAddress(TComponentEnumerator.TComponentEnumeratorClass Self, [global::System.Runtime.InteropServices.In] string AName)
{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
[TMethod(4u)]
		public static string MethodName(TComponentEnumerator.TComponentEnumeratorClass Self, MemberInfo ACode)
{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public bool MoveNext()
{
			// With 3 children the bound is 2, so index -1, 0 and 1 each pass and become 0, 1 and
			// 2; at 2 the test fails and the index stays put. With no children the bound is -1, so
			// the first call returns false.
			bool result = this.index < TComponentHelper.get_ComponentCount(this.component) - 1;
			if (result)
			{
				this.index = this.index + 1;
			}
			return result;
		}
		public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		public void Free()
{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		/// <summary>
		/// Hidden from property browsers; the property only forwards to GetCurrent.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
public System.ComponentModel.Component Current { get { return GetCurrent(); } }
		static TComponentEnumerator()
{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}
}
#pragma warning restore 1591
