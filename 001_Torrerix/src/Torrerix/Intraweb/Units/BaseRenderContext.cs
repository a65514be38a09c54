/*
 * Builds a component's qualified name by walking up its chain of platform-component containers and
 * joining their names until the walk reaches the top; Reset is an empty hook, and a nested holder
 * keeps three private static context fields.
 */
using System.ComponentModel;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb.Units{
    public sealed class BaseRenderContext {
        /// <summary>
        /// Uses an as-cast, so a container that is absent or is not a TPlatformComponent comes back
        /// as null, which ends the walk in ComposeFullName.
        /// </summary>
        internal static TPlatformComponent ContainerOf([System.Runtime.InteropServices.In] TPlatformComponent component)
        {
            TPlatformComponent container = component.Container as TPlatformComponent;
            return container;
        }
        /// <summary>
        /// Recurses through ContainerOf and stops at a container that is null, is an AppForm, or
        /// whose Name gives 0 from eah against an empty string; that top level yields only the
        /// component's own Name. For Edit1 in Panel1 on an AppForm, the Panel1 level returns
        /// "Panel1", and Edit1 returns "Panel1", then a fixed separator, then "Edit1".
        /// </summary>
        internal static string ComposeFullName([System.Runtime.InteropServices.In] TPlatformComponent component)
        {
            TPlatformComponent container = ContainerOf(component);
            if (container == null
                || Elrevia.Delphi.Units.System.eah(container.Name, "") == 0
                || container is AppForm) {
                return component.Name;
            }
            string prefix = ComposeFullName(container);
            // A component whose Name matches this fixed constant adds nothing, so its qualified
            // name equals its container's.
            bool omitName = Elrevia.Delphi.Units.System.eah(component.Name, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("晰浻瑧箐艼覅遺靤鹴ꕳ걲덵멱", 1319003687))) == 0;
            string empty = "";
            string suffix = string.Concat(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("໓", 2081689253)), component.Name);
            return string.Concat(prefix, SWSystem.iif(omitName, empty, suffix));
        }
        public static void Reset()
        {
        }
        static class ContextHolder {
            private static ContainerContext containerContext;
            private static BasePageContext pageContext;
            private static BaseComponentContext componentContext;
        }
    }
}
