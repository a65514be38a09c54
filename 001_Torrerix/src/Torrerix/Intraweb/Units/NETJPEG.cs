/*
 * Runs the static initializers of the units the JPEG support depends on, in a fixed order, and
 * then calls InitializeNetJpeg, whose body is empty.
 */
namespace Torrerix.Intraweb.Units
{
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security;

    public sealed class NETJpeg
    {
        static NETJpeg()
        {
            // Each RunClassConstructor call does nothing for a type already initialized, so
            // listing a unit here has no effect if it was loaded earlier.
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ResourceStrings).TypeHandle);
            InitializeNetJpeg();
        }

        public static void InitializeNetJpeg()
        {
        }

        private static class JpegHolder
        {
            private static TJPEGPerformance _JPEGPerformance;
            private static TJpegImage _JpegImage;
        }
    }
}
