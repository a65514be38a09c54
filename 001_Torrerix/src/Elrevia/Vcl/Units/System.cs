using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units {

    public sealed partial class Registry {
        internal static readonly string[] StringTable;
        static Registry() {
            string[] x = new string[2];
            x[ 0] = string.Intern(StringDecryptor.DecryptString("", 1667473090 ));
            x[ 1] = string.Intern(StringDecryptor.DecryptString("", 81110043 ));
            StringTable = x;
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            EnsureInitialized();
        }

        internal static void ThrowRegistryError([In] string s) {
            string format = global::Elrevia.Delphi.Units.System.LoadResStringFor(typeof(RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1426285065 )));
            object[] args = new object[1];
            args[0] = s;
            throw ERegistryException.CreateFmt(ERegistryException.pj.cyl, format, args);
        }

        internal static bool IsRelativeKeyPath([In] string s) {
            return (global::Elrevia.Delphi.Units.System.CompareStrings(s, "") != 0
                  && s[0] == '\\') == false;
        }

        internal static int ConvertDataTypeToInt(TRegDataType RegData) {
            switch (RegData) {
                case TRegDataType.rdString:
                    return 1;
                case TRegDataType.rdExpandString:
                    return 2;
                case TRegDataType.rdInteger:
                    return 4;
                case TRegDataType.rdBinary:
                    return 3;
                default:
                    return 0;
            }
        }

        internal static TRegDataType ConvertIntToDataType(int RegData) {
            if (RegData == 1) {
                return TRegDataType.rdString;
            }
            else {
                if (RegData == 2) {
                    return TRegDataType.rdExpandString;
                }
                else {
                    if (RegData == 4) {
                        return TRegDataType.rdInteger;
                    }
                    else {
                        if (RegData == 3) {
                            return TRegDataType.rdBinary;
                        }
                        else {
                            return TRegDataType.rdUnknown;
                        }
                    }
                }
            }
        }

        public static void EnsureInitialized() {
        }

        private class RegistryContext {
            private ERegistryException exception;
            private TRegKeyInfo keyInfo;
            private TRegDataType dataType;
            private TRegDataInfo dataInfo;
            private TRegKeyHandle keyHandle;
            private TRegistry registry;
            private TRegIniFile regIniFile;
            private TRegistryIniFile registryIniFile;
        }
    }

    public sealed class IniFiles {
        internal static readonly string[] StringTable;
        public static void Initialize() {
        }

        private class IniFileContext {
            private EIniFileException exception;
            private TCustomIniFile customIniFile;
            private THashedStringList hashedStringList;
            private TMemIniFile memIniFile;
            private TIniFile iniFile;
        }
    }
}
