/*
 * Keeps a process-wide registry that maps authentication method names to authentication class
 * types. The registry is a string list, created on first registration, whose objects are AuthEntry
 * wrappers. Registering a name that is already present raises an exception, unregistering frees
 * the wrapper and removes the row, and lookup returns null for an unknown name. Finalization frees
 * every wrapper and then the list. RegisterDefaultMethods adds the basic authentication class
 * under one fixed name.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class InAuthentication
    {
        private static class AuthFields
        {
            private static TInAuthenticationSchemes IndyAuthenticationSchemes;

            private static TIdAuthSchemeSet IdAuthenticationSchemes;

            private static TIdAuthWhatsNext WhatsNext;

            private static TInAuthentication Authentication;

            private static TIdBasicAuthentication BasicAuthentication;

            private static EIdAlreadyRegisteredAuthenticationMethod EIdAlreadyRegisteredAuthenticationMethod;
        }

        /// <summary>
        /// Null until the first registration and again after Finalization. Each row's object is an
        /// AuthEntry created here and freed here.
        /// </summary>
        internal static TStringList AuthMethods;

        public static void RegisterAuthenticationMethod(string MethodName, [TAliasType(typeof(TInAuthentication.AuthClassType))] TInAuthentication.AuthClassType AuthClass)
        {
            if (InAuthentication.AuthMethods == null)
            {
                InAuthentication.AuthMethods = new TStringList();
            }
            try
            {
                // A duplicate name raises EIdAlreadyRegisteredAuthenticationMethod and leaves the
                // existing entry in place. The message is formatted with the class name of the
                // entry that is already registered.
                if (InAuthentication.AuthMethods.IndexOf(MethodName) >= 0)
                {
                    throw new EIdAlreadyRegisteredAuthenticationMethod(SysUtils.Format(Elrevia.Delphi.Units.System.dxj(typeof(InResourceStringsProtocols), string.Intern(StringDecryptor.DecryptString("¿Ôªº½Ë¬ú´¤¹°\u00A0W½Ð¹´«\u00A0Ð²Ç«Ù½Žº²\u00B7÷«Ë½ÄôÉÓ½Ï´¤«ˆ¦ˆ¹è«Î½Ž°º«\u0086½\u009F±­«‹½ïìî¸ÃîÑìÈºªù½Ç¬ä½ã½õ¥ƒ§Ï½ï°”¸ã\u00AD§½¢»½", 160378143))), new object[] { TInAuthentication.ClassName((InAuthentication.AuthMethods.get_Objects(InAuthentication.AuthMethods.IndexOf(MethodName)) as AuthEntry).Auth) }));
                }
                else
                {
                    // The wrapper stays in the list until UnregisterAuthenticationMethod or
                    // Finalization frees it.
                    AuthEntry authEntry = new AuthEntry();
                    authEntry.Auth = AuthClass;
                    InAuthentication.AuthMethods.AddObject(MethodName, authEntry);
                }
            }
            finally
            {
            }
            return;
        }

        public static void UnregisterAuthenticationMethod(string MethodName)
        {
            if (InAuthentication.AuthMethods != null)
            {
                // An unknown name, or a list that was never created, is ignored without error.
                int i = InAuthentication.AuthMethods.IndexOf(MethodName);
                if (i >= 0)
                {
                    // The wrapper is freed while index i still reaches it, before Delete removes
                    // the row.
                    TObjectHelper.Free(InAuthentication.AuthMethods.get_Objects(i));
                    InAuthentication.AuthMethods.Delete(i);
                    return;
                }
            }
        }

        [return: TAliasType(typeof(TInAuthentication.AuthClassType))]
        public static TInAuthentication.AuthClassType FindAuthClass(string AuthName)
        {
            // This dereferences AuthMethods without a null check, so at least one registration
            // must have happened first. IndexOf runs once to test and again to fetch, and -1
            // yields null.
            if (InAuthentication.AuthMethods.IndexOf(AuthName) == -1)
            {
                return null;
            }
            else
            {
                return (InAuthentication.AuthMethods.get_Objects(InAuthentication.AuthMethods.IndexOf(AuthName)) as AuthEntry).Auth;
            }
        }

        public static void Finalization()
        {
            try
            {
                if (InAuthentication.AuthMethods != null)
                {
                    // Always removes index 0, so the list shrinks from the front until Count is
                    // zero.
                    while (InAuthentication.AuthMethods.Count > 0)
                    {
                        TObjectHelper.Free(InAuthentication.AuthMethods.get_Objects(0));
                        InAuthentication.AuthMethods.Delete(0);
                    }
                    // FreeAndNil takes a ref object, so the list passes through a local and the
                    // nil result is cast back. AuthMethods ends up null, and a later registration
                    // would create a fresh list.
                    object typeObject;
                    typeObject = InAuthentication.AuthMethods;
                    SysUtils.FreeAndNil(ref typeObject);
                    InAuthentication.AuthMethods = (typeObject as TStringList);
                }
            }
            finally
            {
            }
            return;
        }

        public static void RegisterDefaultMethods()
        {
            // Calling this twice raises the duplicate-registration exception on the second call.
            InAuthentication.RegisterAuthenticationMethod(string.Intern(StringDecryptor.DecryptString("¿Ôªº½Ë¬ú´¤¹°\u00A0W½Ô´³¥ì½÷¿½Ñ¿½", 1922244130)), TIdBasicAuthentication.va.ddx);
            return;
        }
    }
}
