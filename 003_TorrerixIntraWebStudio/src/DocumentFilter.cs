namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// Which documents DocumentBrowserForm offers for picking.
    /// </summary>
    public enum DocumentFilter
    {
        All,
        Template,
        Variable,
        Image,
        File
    }

    /// <summary>
    /// How DocumentBrowserForm lists its items: by name, by title, or with all columns.
    /// </summary>
    public enum ViewMode
    {
        Name,
        Title,
        Details
    }

    /// <summary>
    /// Action codes of BackEnd.DoAsyncAction, passed as int through Commands.DoAsyncAction.
    /// </summary>
    public enum AsyncActions
    {
        Relinking = 0,
        FixingRepository = 1,
        MarkingFolderForPublishing = 3
    }
}
