/*
 * Groups private static fields typed with the client-side label and navigator control classes in a
 * nested class, and exposes an Initialize method that returns at once without doing anything.
 */
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class CSStdCtrls
    {
        private static class StdControlFields
        {
            private static CustomCSLabel CustomCSLabel;

            private static CSLabel CSLabel;

            private static CSCustomNavigator CSCustomNavigator;

            private static CSNavigator CSNavigator;
        }

        public static void Initialize()
        {
            return;
        }
    }
}
