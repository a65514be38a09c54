using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The rest of TReader: doubles, finding a component class by name near the root, and making,
	/// finding and naming the components ReadComponent reads.
	/// </summary>
	public partial class TReader
	{
		public void Read(ref double Buffer, int Count = 8)
		{
			Buffer = 0d;
			EnsureBytes(Count);
			if (Count >= 8)
				Buffer = BitConverter.ToDouble(this.Buffer, BufferLength);
			BufferLength = BufferLength + Count;
		}

		// The class named AClassName among the component fields of ARoot's class and its ancestors,
		// then among the components ARoot owns; null when none has that name.
		[return: TAliasType(typeof(ClassReference))]
		internal ClassReference FindClassIn(Component ARoot, [System.Runtime.InteropServices.In] string AClassName)
		{
			if (ARoot == null)
				return null;
			for (Type t = ARoot.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Component).IsAssignableFrom(field.FieldType) && string.Compare(field.FieldType.Name, AClassName, StringComparison.OrdinalIgnoreCase) == 0)
						return Elrevia.Delphi.Units.System.GetClassDelegator(field.FieldType.TypeHandle);
				}
			}
			int count = TComponentHelper.get_ComponentCount(ARoot);
			for (int i = 0; i < count; i++)
			{
				Type owned = TComponentHelper.get_Components(ARoot, i).GetType();
				if (string.Compare(owned.Name, AClassName, StringComparison.OrdinalIgnoreCase) == 0)
					return Elrevia.Delphi.Units.System.GetClassDelegator(owned.TypeHandle);
			}
			return null;
		}

		// A new component of AClass owned by AOwner.
		internal Component CreateComponentOf([TAliasType(typeof(ClassReference))] ClassReference AClass, Component AOwner)
		{
			return Activator.CreateInstance(AClass.InstanceType(), new object[] { AOwner }) as Component;
		}

		// An inherited component is not made again: it is the one of that name the owner already has.
		private static void FindExistingComponent(TReader reader, ref ComponentReadState state)
		{
			ClassReference componentClass = reader.FindComponentByName(state.CompClass);
			Component owner = reader.Owner != null ? reader.Owner : reader.Root;
			state.Result = owner != null ? TComponentHelper.FindComponent(owner, state.CompName) : null;
			if (state.Result != null && !componentClass.InstanceType().IsInstanceOfType(state.Result))
				state.Result = null;
			if (state.Result != null)
			{
				reader.Parent = TComponentHelper.GetParentComponent(state.Result);
				if (reader.Parent == null)
					reader.Parent = reader.Root;
			}
		}

		private static void SetComponentName(TReader reader, ref ComponentReadState state)
		{
			string name = state.CompName;
			reader.SetName(state.Result, ref name);
		}
	}
}
