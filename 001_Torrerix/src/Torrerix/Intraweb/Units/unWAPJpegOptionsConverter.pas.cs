/*
 * A static constructor interns two decrypted name strings. It then runs the class constructors of
 * System, CommonConverter, JpegOptionsUnit and NETJpeg, in that order, and finally calls the empty
 * InitializeConverterUnit hook.
 */
using System.Runtime.CompilerServices;
using Torrerix.Intraweb.DB;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed partial class JpegOptionsConverterUnit
    {

	    internal static string InternedNameOne;

	    internal static string InternedNameTwo;

	    //Constructors

	    static JpegOptionsConverterUnit()
	    {
		    InternedNameOne = string.Intern(StringDecryptor.DecryptString(_.yEA, 1986534769));
		    InternedNameTwo = string.Intern(StringDecryptor.DecryptString(_.yPa, 1805937844));
		    // RunClassConstructor makes sure each dependent type is initialized before this unit's
		    // hook runs, and it does not rerun a constructor that has already run.
		    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		    RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
		    RuntimeHelpers.RunClassConstructor(typeof(JpegOptionsUnit).TypeHandle);
		    RuntimeHelpers.RunClassConstructor(typeof(NETJpeg).TypeHandle);
		    InitializeConverterUnit();
	    }

	    public static void InitializeConverterUnit()
	    {
	    }

	    //Nested Types

	    private sealed class JpegOptionsConverterUnitFields
	    {
		    //Fields

		    private JpegOptionsConverter converter;
	    }
    }
}
