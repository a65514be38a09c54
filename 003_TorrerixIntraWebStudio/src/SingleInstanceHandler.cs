namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// Held by MainFormPlus for the life of the process; the studio does not check for a second
    /// running instance.
    /// </summary>
    internal class SingleInstanceHandler
    {
    }
}
