/*
 * Attribute that records the name of the component palette a class belongs to, as in the "Intraweb
 * Components" tag on BaseContainerLayout. It stores the name given to its constructor and exposes
 * it read-only through ToolPaletteName.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// Atributo para atribuir Componest ao ToolPalette do Delphi
    /// </summary>
    [TUnitName("Torrerix.Intraweb.NetClasses")]
    public class ToolPalette : System.Attribute
    {
        /// <summary>
        /// Palette name exactly as passed to the constructor; this class does not change it
        /// afterwards.
        /// </summary>
        internal string paletteName;

        public ToolPalette(string APaletteName)
        {
            paletteName = APaletteName;
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ToolPaletteName
        {
            get
            {
                string Result = paletteName;
                return Result;
            }
        }

        /// <summary>
        /// Classe RTTI do tipo ToolPalette
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ToolPaletteMetaclass : ClassReference
        {
            /// <summary>
            /// Shared metaclass; CreateInstance builds the attribute for a given palette name.
            /// </summary>
            public static ToolPaletteMetaclass Instance = new ToolPaletteMetaclass();
            public ToolPaletteMetaclass()
            {
                this.FInstanceTypeHandle = typeof(ToolPalette).TypeHandle;
            }
            public virtual object CreateInstance(string APaletteName)
            {
                object Result = new ToolPalette(APaletteName);
                return Result;
            }
            static ToolPaletteMetaclass()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolPalette).TypeHandle);
            }
        }
        static ToolPalette()
        {
            // Ensures the NetClasses type initializer has run before the attribute is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle);
        }
    }
}
