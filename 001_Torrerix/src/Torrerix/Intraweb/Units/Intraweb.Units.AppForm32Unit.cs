/*
 * Registers a single form type, the AppForm32 metaclass instance, through
 * Global.RegisterIWFormType whenever RegisterFormTypes is called.
 */
namespace Torrerix.Intraweb.Units;

public sealed class AppForm32Unit
{

    #region Methods
    public static void RegisterFormTypes()
    {
        Global.RegisterIWFormType(AppForm32.AppFormMetaclass.Instance10);
    }
    #endregion
}
