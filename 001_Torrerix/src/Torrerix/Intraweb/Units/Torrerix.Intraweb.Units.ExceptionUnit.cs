/*
 * Calling EnsureInitialized, or any other first use of the class, runs its static constructor.
 * That constructor forces the static setup of the System unit and then of InException, in that
 * order.
 */
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb.Units
{
public sealed class ExceptionUnit
{

    static ExceptionUnit()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InException).TypeHandle);
        EnsureInitialized();
    }


    public static void EnsureInitialized ()
    {
    }
}
}
