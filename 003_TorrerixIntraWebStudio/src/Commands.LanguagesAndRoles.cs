using System;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.Base.Jobs;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The commands the dialogs call that Commands.cs does not hold: languages and the roles of a
	/// folder.
	/// </summary>
	public partial class Commands
	{
    public LanguageInfo GetLanguage(int languageID)
    {
      return _context._backend.GetLanguage(languageID);
    }

    /// <summary>
    /// Adds (ID -1) or changes a language of the repository, then reloads the project so that the
    /// Language table shows it.
    /// </summary>
    public void SetLanguage(LanguageInfo language)
    {
      Status stat = _context._backend.SetLanguage(language);
      stat.Check();
      if (_context.CurrentProject != null)
        ReloadProject();
    }

    public void AddRoleToFolder(int folderID, int roleID)
    {
      _context._backend.AddRoleToFolder(folderID, roleID);
      ReloadProject();
    }

    public void RemoveRoleFromFolder(int folderID, int roleID)
    {
      _context._backend.RemoveRoleFromFolder(folderID, roleID);
      // A reload only merges rows in, so the removed link is dropped from the local data here.
      foreach (ProjectDS.FolderHasRoleRow row in _context._projectDS.FolderHasRole.Select("FolderID=" + folderID + " AND RoleID=" + roleID))
        row.Delete();
      _context._projectDS.FolderHasRole.AcceptChanges();
      ReloadProject();
    }
	}
}
