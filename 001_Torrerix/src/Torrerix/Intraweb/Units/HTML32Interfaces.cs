/*
 * Gets the HTML 3.2 control, container and form interfaces from any object. Each getter asks
 * BaseInterfaces.GetIWInterface for the requested interface handle and casts the result. A static
 * constructor first initializes the runtime, classes, tag, base HTML interface, 3.2 layout and
 * base interface classes.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units
{
	public sealed class HTML32Interfaces
	{
		/// <summary>
		/// Running the static constructors of these classes first ensures BaseHTMLInterfaces and
		/// BaseInterfaces are ready before any getter below calls GetIWInterface.
		/// </summary>
		static HTML32Interfaces()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLInterfaces).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Container32LayoutUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseInterfaces).TypeHandle);
			Torrerix.Intraweb.Units.HTML32Interfaces.InitHTML32Interfaces();
		}
		public static IIWHTML32Control HTML32ControlInterface(object AObject)
		{
			// This getter and the two that follow return null for a null argument, and also when
			// GetIWInterface returns an object of another type.
			IIWHTML32Control result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML32Control).TypeHandle, out obj2);
				result = obj2 as IIWHTML32Control;
			}
			return result;
		}
		public static IIWHTML32Container HTML32ContainerInterface(object AObject)
		{
			IIWHTML32Container result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML32Container).TypeHandle, out obj2);
				result = obj2 as IIWHTML32Container;
			}
			return result;
		}
		public static IIWHTML32Form HTML32FormInterface(object AObject)
		{
			IIWHTML32Form result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWHTML32Form).TypeHandle, out obj2);
				result = obj2 as IIWHTML32Form;
			}
			return result;
		}
		public static void InitHTML32Interfaces()
		{
			return;
		}
		private class HTML32InterfacesFields
		{
			private IIWHTML32Component component;
			private IIWHTML32Control control;
			private IIWHTML32Container container;
			private IIWHTML32Form form;
		}
	}
}
