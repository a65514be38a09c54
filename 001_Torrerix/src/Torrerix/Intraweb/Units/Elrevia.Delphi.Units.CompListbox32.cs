/*
 * Forces the static initialization of twenty-two listed types, including CompLabel32, the first
 * time CompListbox32 is used, then calls its empty Initialize; a private nested class keeps static
 * slots for the combo box and list box types.
 */
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompListbox32 {
        /// <summary>
        /// If any listed initializer throws, the TypeInitializationException stops the list there
        /// and CompListbox32 fails to initialize, so later uses of it throw as well.
        /// </summary>
        static CompListbox32() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System)
                .TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Win32Native).TypeHandle
                );
            // This pulls in CompLabel32's own twelve-type list; each of those types also appears
            // in this list, and since completed initializers are skipped, their later entries,
            // such as HTMLTagUnit, run nothing new.
            RuntimeHelpers.RunClassConstructor(typeof(CompLabel32).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NETFileParser).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(TypesUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NetComponent).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(NetClasses).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(RenderContext).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(ScriptEventsUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Control32Unit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLControlUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(SWStrings).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(HTMLTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(MarkupLanguageTagUnit).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(BaseInterfaces).TypeHandle
                );
            RuntimeHelpers.RunClassConstructor(typeof(Font).TypeHandle
                );
            Initialize();
        }
        /// <summary>
        /// An outside first call triggers the static constructor, which calls Initialize once
        /// before the caller's own call does.
        /// </summary>
        public static void Initialize() {
        }
		private static class ListboxFields {
            private static CustomListCombo32 CustomListCombo32_;
            private static CustomComboBox32 CustomComboBox32_;
            private static ComboBox32 ComboBox32_;
            private static CustomListbox32 CustomListbox32_;
            private static Listbox32 Listbox32_;
		}  

    }
}
