/*
 * Registers the dynamic grid's client script and two scroll button images with the server's
 * internal file table.
 */
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class DynGridUnit
    {
        private static class DynGridFields
        {
            private static DynGridBorderColors DynGridBorderColors;

            private static DefaultDynGridCell DefaultDynGridCell;

            private static CustomDynGrid CustomDynGrid;

            private static DynGrid DynGrid;
        }

        public static void RegisterInternalFiles()
        {
            // Each call pairs a resource name with a path, for example the grid script name with
            // /js/IWDynGridScript.js.
            IWServer.AddInternalFile("IW_JS_IWDynGridScript", "/js/IWDynGridScript.js");
            IWServer.AddInternalFile("IW_GFX_SB_vdown2", "/gfx/SB_VDOWN2.gif");
            IWServer.AddInternalFile("IW_GFX_SB_vup2", "/gfx/SB_VUP2.gif");
            return;
        }
    }
}
