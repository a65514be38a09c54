/*
 * Routes TRegistry's short-named helper calls to the unit's own implementations: relative-path
 * checks, data-type conversions to and from integers, and error raising. Each passes its argument
 * through unchanged.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units {

    /// <summary>
    /// The Registry unit helpers under the names TRegistry calls them by.
    /// </summary>
    public sealed partial class Registry {
        internal static bool fru([In] string s) {
            return IsRelativeKeyPath(s);
        }

        internal static int frv(TRegDataType RegData) {
            return ConvertDataTypeToInt(RegData);
        }

        internal static TRegDataType fe5939cbe776d690(int RegData) {
            return ConvertIntToDataType(RegData);
        }

        internal static void frt([In] string s) {
            ThrowRegistryError(s);
        }
    }
}

namespace Elrevia.Vcl {
    public partial class TRegistry {
        /// <summary>
        /// Frees the object through TObjectHelper.Free rather than through a method of its own.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
    }
}
