/*
 * Searches a tree of web form containers for components by name and gets an object's message-form
 * interface, both through the BaseInterfaces helpers. The search goes depth first, skips hidden
 * controls, and returns null rather than an empty array when nothing matches.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units
{
	public sealed class BaseFormUnit
	{
		/// <summary>
		/// Because the field is ThreadStatic, each thread has its own value, and it starts as null
		/// on every thread.
		/// </summary>
		[ThreadStatic]
		public static BaseForm ActiveBaseForm;
		public static IIWMessageForm MessageFormInterface(object AInstance)
		{
			// The result stays null for a null instance, and also when GetIWInterface yields an
			// object that is not an IIWMessageForm.
			IIWMessageForm result = null;
			if (AInstance != null)
			{
				object obj = AInstance;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWMessageForm).TypeHandle, out obj2);
				result = obj2 as IIWMessageForm;
			}
			return result;
		}
		public static TPlatformComponent[] LocateComponent(string AName, TPlatformComponent ARoot, int ALevel = 0)
		{
			TPlatformComponent[] result = null;
			object obj = ARoot;
			// The visibility check applies only to base controls: a hidden one that is not marked
			// IIWSubmitInvisible returns null for its whole subtree.
			if (BaseInterfaces.SupportsInterface(obj, typeof(IIWBaseControl).TypeHandle))
			{
				if (!BaseInterfaces.SupportsInterface(obj, typeof(IIWSubmitInvisible).TypeHandle))
				{
					if (!BaseInterfaces.BaseControlInterface(ARoot).Visible)
					{
						return result;
					}
				}
			}
			if (!BaseInterfaces.SupportsInterface(obj, typeof(IIWBaseContainer).TypeHandle))
			{
				return result;
			}
			IIWBaseContainer container = BaseInterfaces.BaseContainerInterface(ARoot);
			// If this container finds the name directly, the result is just that one component and
			// its children are not searched.
			if (container.FindComponentByName(AName) != null)
			{
				Array.Resize(ref result, (result == null ? 0 : result.Length) + 1);
				result[result.Length - 1] = container.FindComponentByName(AName);
			}
			else
			{
				int last = checked(container.IWComponentsCount - 1);
				for (int i = 0; i <= last; i++)
				{
					TPlatformComponent child = container[i];
					if (BaseInterfaces.SupportsInterface(child, typeof(IIWBaseContainer).TypeHandle))
					{
						TPlatformComponent[] found = Torrerix.Intraweb.Units.BaseFormUnit.LocateComponent(AName, child, checked(ALevel + 1));
						int foundLast = (found == null ? 0 : found.Length) - 1;
						for (int j = 0; j <= foundLast; j++)
						{
							Array.Resize(ref result, (result == null ? 0 : result.Length) + 1);
							result[result.Length - 1] = found[j];
						}
					}
					// Input controls match through IsForThisControl, so a child that is both
					// container and input can follow its own nested matches.
					if (BaseInterfaces.SupportsInterface(child, typeof(IIWInputControl).TypeHandle))
					{
						if (BaseInterfaces.InputInterface(child).IsForThisControl(AName))
						{
							Array.Resize(ref result, (result == null ? 0 : result.Length) + 1);
							result[result.Length - 1] = child;
						}
					}
				}
			}
			return result;
		}
		public static void InitBaseForm()
		{
			return;
		}
		private class BaseFormUnitFields
		{
			private BaseForm form;
			private TPlatformComponent[] components;
			private IIWMessageForm messageForm;
		}
	}
}
