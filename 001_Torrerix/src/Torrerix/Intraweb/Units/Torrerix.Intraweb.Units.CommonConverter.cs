/*
 * Holds six interned type-name strings that the static constructor assigns in order. The
 * constructor then forces the System unit's class constructor and finally calls
 * InitializeConverter. The first access to any field or method of this class triggers that
 * sequence, so the names are set before InitializeConverter runs.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb.Units
{
public sealed class CommonConverter
{

    public static string INSTANCE_DESCRIPTOR_TYPE_NAME;

    public static string STRING_TYPE_NAME;

    public static string INTEGER_TYPE_NAME;

    public static string BOOLEAN_TYPE_NAME;

    public static string OBJECT_TYPE_NAME;

    public static string IWCOLOR_TYPE_NAME;

    static CommonConverter()
    {
        INSTANCE_DESCRIPTOR_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1967201532)));
        STRING_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 2142831186)));
        INTEGER_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1671543195)));
        BOOLEAN_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 521976886)));
        OBJECT_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 355239969)));
        IWCOLOR_TYPE_NAME = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 659580226)));
        // RunClassConstructor completes the System unit's static setup here, before
        // InitializeConverter, rather than whenever that type is first touched.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        InitializeConverter();
    }


    public static void InitializeConverter ()
    {
    }
}
}
