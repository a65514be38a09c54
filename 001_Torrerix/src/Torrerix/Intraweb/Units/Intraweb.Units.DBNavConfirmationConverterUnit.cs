/*
 * Holds the registered converter name for the DBNav confirmations type. On first use of the class
 * it runs the static constructors of System, CommonConverter and DBStdCtrls, then calls
 * InitializeConfirmationConverter.
 */
namespace Torrerix.Intraweb.Units;

public sealed class DBNavConfirmationConverterUnit
{

    internal static string RegisteredName;

    static DBNavConfirmationConverterUnit()
    {
        RegisteredName = "Torrerix.Intraweb.DBStdCtrls.DBNavConfirmations";
        // Running these class constructors first makes their static state ready before
        // RegisteredName is used or InitializeConfirmationConverter runs.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBStdCtrls).TypeHandle);
        InitializeConfirmationConverter();
    }

    #region Methods
    public static void InitializeConfirmationConverter()
    {
    }
    #endregion
}
