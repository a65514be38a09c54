/*
 * Holds the registered converter name for the DBNav images type. On first use of the class it runs
 * the static constructors of System, CommonConverter and DBStdCtrls, then calls
 * InitializeImagesConverter.
 */
namespace Torrerix.Intraweb.Units;

public sealed class DBNavImagesConverterUnit
{

    internal static string RegisteredName;

    static DBNavImagesConverterUnit()
    {
        RegisteredName = "Torrerix.Intraweb.DBStdCtrls.DBNavImages";
        // Dependencies are initialized in this order so their statics exist before the initializer
        // at the end runs.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommonConverter).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBStdCtrls).TypeHandle);
        InitializeImagesConverter();
    }

    #region Methods
    public static void InitializeImagesConverter()
    {
    }
    #endregion
}
