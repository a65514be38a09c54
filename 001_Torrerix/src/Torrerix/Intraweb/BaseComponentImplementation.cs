/*
 * Holds the state that a platform component hands off: a list of extra tag parameters and a list
 * of objects to notify when the component is freed. AddFreeNotifier accepts only objects that
 * implement IIWFreeNotification. DoFreeNotification then calls Freeing on each of them, passing
 * the wrapped component. Dispose frees both lists and leaves the fields null, so notification has
 * to happen before Dispose. The nested metaclass and the static class methods answer type queries
 * through TObjectHelper.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;

	[TUnitName("Torrerix.Intraweb.BaseComponentUnit")]
	public partial class BaseComponentImplementation : IDisposable
	{
		/// <summary>
		/// The wrapped component, set once by the constructor. It is the sender passed to every
		/// Freeing call and the object that SupportsSubmit tests.
		/// </summary>
		internal TPlatformComponent component;

		internal TDotNetStringList extraTagParams;

		/// <summary>
		/// Registered listeners. Only objects that pass the IIWFreeNotification check are added.
		/// The same object can appear twice, because Add does not look for duplicates.
		/// </summary>
		internal TList freeNotifiers;

		/// <summary>
		/// Set by Dispose so that a second call skips the frees. Subclasses share this flag.
		/// </summary>
		protected internal bool Disposed_;

		protected internal TPlatformComponent Component
		{
			get
			{
				TPlatformComponent result = this.component;
				return result;
			}
		}

		public BaseComponentImplementation(TPlatformComponent AComponent)
		{
			this.component = AComponent;
			this.extraTagParams = new TDotNetStringList();
			this.freeNotifiers = new TList();
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// FreeAndNil needs an object reference, so each field is copied to a local, freed
				// and nulled there, and the null is written back.
				object notifiers = this.freeNotifiers;
				SysUtils.FreeAndNil(ref notifiers);
				this.freeNotifiers = notifiers as TList;
				object obj2 = this.extraTagParams;
				SysUtils.FreeAndNil(ref obj2);
				this.extraTagParams = obj2 as TDotNetStringList;
				this.Disposed_ = true;
			}
		}

		public void DoFreeNotification()
		{
			// Each entry is checked again before the cast, so a listener gets one Freeing call for
			// each time it was added.
			int last = this.freeNotifiers.Count - 1;
			for (int index = 0; index <= last; index++)
			{
				object notifier = this.freeNotifiers[index];
				if (BaseInterfaces.SupportsInterface(notifier, typeof(IIWFreeNotification).TypeHandle))
				{
					BaseInterfaces.FreeNotificationInterface(this.freeNotifiers[index]).Freeing(this.Component);
				}
			}
		}

		public bool SupportsSubmit()
		{
			// True only when the wrapped component itself implements IIWSubmitControl.
			bool flag1 = BaseInterfaces.SupportsInterface(this.Component, typeof(IIWSubmitControl).TypeHandle);
			return flag1;
		}

		public void AddFreeNotifier(object AObject)
		{
			if (BaseInterfaces.SupportsInterface(AObject, typeof(IIWFreeNotification).TypeHandle))
			{
				this.freeNotifiers.Add(AObject);
			}
		}

		public void RemoveFreeNotifier(object AObject)
		{
			if (this != null)
			{
				// Removes only the first matching entry. An object added twice stays registered
				// once after one call, and an object never added is ignored.
				if (this.freeNotifiers.IndexOf(AObject) >= 0)
				{
					this.freeNotifiers.Remove(AObject);
				}
			}
		}

		[Browsable(false)]
		public TDotNetStringList ExtraTagParams
		{
			get
			{
				TDotNetStringList result = this.extraTagParams;
				return result;
			}
			[param: In]
			set
			{
				// Copies the entries into the owned list rather than replacing the reference, so
				// the list that Dispose frees is still the one built in the constructor.
				this.extraTagParams.Assign(value);
			}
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

		[TMethod(4u)]
		public static string ClassName(BaseComponentImplementation.BaseComponentImplementationMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(BaseComponentImplementation.BaseComponentImplementationMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(BaseComponentImplementation.BaseComponentImplementationMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(BaseComponentImplementation.BaseComponentImplementationMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(BaseComponentImplementation.BaseComponentImplementationMetaclass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(BaseComponentImplementation.BaseComponentImplementationMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(BaseComponentImplementation.BaseComponentImplementationMetaclass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static BaseComponentImplementation()
		{
			// Makes the unit's class constructor run before any member of this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseComponentUnit).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class BaseComponentImplementationMetaclass : ClassReference
		{
			public BaseComponentImplementationMetaclass()
			{
				this.FInstanceTypeHandle = typeof(BaseComponentImplementation).TypeHandle;
			}

			static BaseComponentImplementationMetaclass()
			{
				// Creates the shared metaclass first and then triggers the outer type's static
				// constructor, which in turn initializes the unit.
				BaseComponentImplementation.BaseComponentImplementationMetaclass.Instance = new BaseComponentImplementation.BaseComponentImplementationMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseComponentImplementation).TypeHandle);
			}

			public virtual object CreateInstance(TPlatformComponent AComponent)
			{
				object obj2 = new BaseComponentImplementation(AComponent);
				return obj2;
			}

			public static BaseComponentImplementationMetaclass Instance;
		}
	}
}
