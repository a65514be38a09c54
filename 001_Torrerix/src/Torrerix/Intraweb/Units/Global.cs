/*
 * Holds process-wide state for the Intraweb units as public static fields and offers helpers
 * around it. Form types go into the lazily created GIWFormTypes list, IsSupportedFormType queries
 * it and Finalization releases it. After Finalization, lookups return false until a new
 * registration recreates the list. CheckNotServerType reads GServerType, so that field must be set
 * first.
 */
namespace Torrerix.Intraweb.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public sealed class Global
    {
        public static ComponentNotifyHandler GAppModeInit;
        public static AppType GAppType;
        public static int GCount;
        /// <summary>
        /// Null until the first RegisterIWFormType call. Entries keep registration order, and
        /// registering the same type twice keeps both entries.
        /// </summary>
        public static TList GIWFormTypes;
        public static ValueTransformHandler GMimeDecoder;
        public static Type GMainFormClass_NET;
        [TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public static BaseForm.BaseFormClassInfo GMainFormClass;
        public static Type GMainForm32Class_NET;
        [TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public static BaseForm.BaseFormClassInfo GMainForm32Class;
        public static Type GMainFormWAPClass_NET;
        [TAliasType(typeof(BaseForm.BaseFormClassInfo))]
        public static BaseForm.BaseFormClassInfo GMainFormWAPClass;
        public static ServerControllerBase GServerController;
        public static Type GServerControllerClass_NET;
        [TAliasType(typeof(ServerControllerBase.ServerControllerFactory))]
        public static ServerControllerBase.ServerControllerFactory GServerControllerClass;
        public static ServerType GServerType;
        public static TIWHTTPServerInitProc GHTTPServerInitProc;
        public static TIWHTTPServerInitProc GHTTPServerDestroyProc;
        public static TIWLogProcedure GLogProcedure;
        public static TIWLogBytesProcedure GLogBytesProcedure;
        public static TThreadList GIWApplicationPool;

        public static void CheckNotServerType(ServerType AServerType)
        {                        
            // Compares the shared GServerType with AServerType and hands the result to
            // EInExceptionBase.IfTrue, along with RSInvalidFunction.
            EInExceptionBase.IfTrue(EIWException.ErrorKind.Default2, GServerType == AServerType, ResourceStrings.RSInvalidFunction);
        }
        
        public static void SetLicenseKey([In] string AKey)
        {                        
            // The key is stored exactly as given, with no check here for null or format.
            Klooch.GLicense.LicenseKeyVal = AKey;
        }
        
        public static void RegisterIWFormType([TAliasType(typeof(BaseForm.BaseFormClassInfo))] BaseForm.BaseFormClassInfo AType)
        {            
            // Lazy creation lets registration run without any setup call, including after
            // Finalization.
            if(GIWFormTypes == null)
            {
                GIWFormTypes = new TList();
            }
            
            GIWFormTypes.Add(AType);
        }
        
        public static bool IsSupportedFormType(BaseForm AType)
        {
            bool Result = false;
            
            if(GIWFormTypes != null)
            {
                for(int I = 0; I <= GIWFormTypes.Count - 1; I++)
                {
                    // IsInstanceOfType also accepts subclasses: if class info for form type F is
                    // registered, a form whose type derives from F matches. The first match ends
                    // the scan.
                    if((System.dyy(GIWFormTypes[I]) as BaseForm.BaseFormClassInfo).InstanceType().IsInstanceOfType(AType))
                    {
                        Result = true;
                        break;
                    }
                }
            }
            
            return Result;
        }
        
        public static void Finalization()
        {            
            try
            {
                // FreeAndNil takes an object by reference, so the TList field goes through a
                // local, and whatever FreeAndNil leaves in it is written back to GIWFormTypes.
                object LObj = GIWFormTypes;
                SysUtils.FreeAndNil(ref LObj);
                GIWFormTypes = LObj as TList;
            }
            finally
            {
            }
        }
        
        public static void ReleaseGlobals()
        {
        }

        private static class AppTypeHolder
        {
            private static AppType _AppType;
        }
    }
}
