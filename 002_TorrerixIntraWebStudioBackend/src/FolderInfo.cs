namespace Torrerix.IntraWeb.Studio.Backend
{
    using System;

    /// <summary>
    /// Represents information for a project subfolder
    /// </summary>
    [Serializable()]
    public class FolderInfo
    {
        /// <summary>
        /// Unique Folder ID
        /// </summary>
        public int ID;

        /// <summary>
        /// Name of the folder
        /// </summary>
        public string Name;

        /// <summary>
        /// ID of the parent Folder
        /// </summary>
        public int ParentFolderID;

        /// <summary>
        /// It is True when there are subfolders
        /// </summary>
        public bool HasSubFolders;

        /// <summary>
        /// It is True if the folder is hidden from the user.
        /// </summary>
        public bool IsHidden;

        /// <summary>
        /// Title of folder
        /// </summary>
        public string Title;

        /// <summary>
        /// ID of the document used as template for folders.
        /// </summary>
        public int DefaultTemplate;

        /// <summary>
        /// Index of the folder
        /// </summary>
        public int Index;

        /// <summary>
        /// Loaded as true unless the database value is "F".
        /// </summary>
        public bool OrderSubfoldersByName;

        /// <summary>
        /// Loaded as true unless the database value is "F".
        /// </summary>
        public bool OrderFilesByName;

        /// <summary>
        /// True if Folder items should be included in RSS Feeds
        /// </summary>
        public bool DeployAsRSS;

        /// <summary>
        /// Description of RSS stream
        /// </summary>
        public string RSSDescription;

        /// <summary>
        /// Items to be shown in RSS Stream
        /// </summary>
        public int RSSNumberOfDocs;

        /// <summary>
        /// True if should be excluded from language iterators
        /// </summary>
        public bool ExcludeFromIterators;
        /// <summary>
        /// Default language for deployment (a language id)
        /// </summary>
        public int DefaultLanguage;
    }
}
