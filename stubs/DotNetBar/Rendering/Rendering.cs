// Stand-in for DevComponents DotNetBar's rendering namespace (DevComponents.DotNetBar.Rendering). Nothing of it is
// called; this internal type only gives the namespace that the studio (003) imports a place to exist.
namespace DevComponents.DotNetBar.Rendering
{
    internal static partial class RenderingNamespace
    {
    }
}
