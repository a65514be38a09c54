/*
 * Gets the base HTML component interface from any object. A static constructor first makes sure
 * the runtime, VCL, color, font, tag, render, application, interface and stream classes are
 * initialized. The lookup uses BaseInterfaces.GetIWInterface, so it depends on that class being
 * set up.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units
{
	public sealed partial class BaseHTMLInterfaces
	{
		/// <summary>
		/// RunClassConstructor forces each listed class's static constructor to run in the order
		/// written, and a static constructor runs at most once. This means every dependency is
		/// initialized before InitBaseHTMLInterfaces is called, whichever member of this class is
		/// touched first.
		/// </summary>
		static BaseHTMLInterfaces()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Font).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Application).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseInterfaces).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Streams).TypeHandle);
			Torrerix.Intraweb.Units.BaseHTMLInterfaces.InitBaseHTMLInterfaces();
		}
		public static IIWBaseHTMLComponent BaseHTMLComponentInterface(object AObject)
		{
			// Returns null when AObject is null, and also when GetIWInterface produces an object
			// that is not an IIWBaseHTMLComponent, because the cast uses as and does not throw.
			IIWBaseHTMLComponent result = null;
			if (AObject != null)
			{
				object obj = AObject;
				object obj2;
				BaseInterfaces.GetIWInterface(obj, typeof(IIWBaseHTMLComponent).TypeHandle, out obj2);
				result = obj2 as IIWBaseHTMLComponent;
			}
			return result;
		}
		public static void InitBaseHTMLInterfaces()
		{
			return;
		}
		private class BaseHTMLInterfacesFields
		{
			private TIWOnHTMLTag onHTMLTag;
			private IIWBaseHTMLComponent component;
			private IIWBaseHTMLControl control;
		}
	}
}
