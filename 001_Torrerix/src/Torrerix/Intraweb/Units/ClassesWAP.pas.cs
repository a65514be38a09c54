/*
 * Looks up WAP control and WAP component interfaces on an arbitrary object through
 * BaseInterfaces.GetIWInterface. The two lookups follow the same pattern and differ only in the
 * interface type handle they pass. Each returns null when the object is null or when the lookup's
 * result does not implement the requested interface.
 */
using Torrerix.Intraweb.DB;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class BaseWAPInterfaces
    {

	    public static IIWBaseWAPControl BaseWAPControlInterface(object AObject)
	    {
		    IIWBaseWAPControl c = null;
		    // A null argument returns null straight away, without calling GetIWInterface.
		    if (!ReferenceEquals(AObject, null))
		    {
			    object o = AObject;
			    BaseInterfaces.GetIWInterface(o, typeof(IIWBaseWAPControl).TypeHandle, out object obj);
			    // The 'as' cast leaves c null if the out value is null or of another type, so
			    // callers must check the result.
			    c = obj as IIWBaseWAPControl;
		    }

		    return c;
	    }

	    public static IIWBaseWAPComponent BaseWAPComponentInterface(object AObject)
	    {
		    IIWBaseWAPComponent iIWBaseWAPComponent = null;
		    if (!ReferenceEquals(AObject, null))
		    {
			    object o = AObject;
			    BaseInterfaces.GetIWInterface(o, typeof(IIWBaseWAPComponent).TypeHandle, out object obj);
			    iIWBaseWAPComponent = obj as IIWBaseWAPComponent;
		    }

		    return iIWBaseWAPComponent;
	    }

	    //Methods

	    public static void Initialize()
	    {
	    }

	    private sealed class BaseWAPInterfacesFields
	    {
		    //Fields

		    private TIWOnWAPTag onWapTag;

		    private IIWBaseWAPControl baseWapControl;

		    private IIWBaseWAPComponent baseWapComponent;
	    }
    }
}
