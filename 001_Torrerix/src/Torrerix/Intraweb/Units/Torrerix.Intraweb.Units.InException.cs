/*
 * Calling InitializeInExceptions, or any other first use of this class, runs its static
 * constructor. That constructor completes the static setup of the System unit and then of SysUtils
 * before the method body runs.
 */
using System.Net.Sockets;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb.Units
{
public sealed class InException
{

    static InException()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
        InitializeInExceptions();
    }


    public static void InitializeInExceptions ()
    {
    }
}
}
