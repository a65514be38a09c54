/*
 * Gets the HTML 4.0 control, container, form and component interfaces from any object using
 * BaseInterfaces.GetIWInterface, and moves focus to a control through its parent container.
 * SetActiveControl checks that the parent supports the container interface before it fetches that
 * interface and hands the control to it.
 */
using System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units
{
	public sealed partial class HTML40Interfaces
	{
		public static IIWHTML40Control HTML40ControlInterface(object AObject)
		{
			// Like the other getters here, this returns null for a null argument, or when the
			// object GetIWInterface gives back does not implement the requested interface.
			IIWHTML40Control result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML40Control).TypeHandle, out obj2);
				result = obj2 as IIWHTML40Control;
			}
			return result;
		}
		public static IIWHTML40Container HTML40ContainerInterface(object AObject)
		{
			IIWHTML40Container result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML40Container).TypeHandle, out obj2);
				result = obj2 as IIWHTML40Container;
			}
			return result;
		}
		public static IIWHTML40Form HTML40FormInterface(object AObject)
		{
			IIWHTML40Form result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML40Form).TypeHandle, out obj2);
				result = obj2 as IIWHTML40Form;
			}
			return result;
		}
		public static IIWHTML40Component HTML40ComponentInterface(object AObject)
		{
			IIWHTML40Component result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML40Component).TypeHandle, out obj2);
				result = obj2 as IIWHTML40Component;
			}
			return result;
		}
		public static void SetActiveControl(System.ComponentModel.Component AParent, IIWHTML40Control AControl)
		{
			object obj = AParent;
			// Only a parent that supports IIWHTML40Container can take the control. Any other
			// parent throws an Exception with the RSCannotReceiveFocus message, and no focus
			// change is made.
			if (BaseInterfaces.SupportsInterface(obj, typeof(IIWHTML40Container).TypeHandle))
			{
				Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ContainerInterface(AParent).SetActiveControl(AControl);
			}
			else
			{
				throw new Exception(ResourceStrings.RSCannotReceiveFocus);
			}
		}
		public static void InitHTML40Interfaces()
		{
			return;
		}
		private class HTML40InterfacesFields
		{
			private IIWHTML40Component component;
			private IIWHTML40Control control;
			private IIWHTML40Container container;
			private IIWHTML40Form form;
		}
	}
}
