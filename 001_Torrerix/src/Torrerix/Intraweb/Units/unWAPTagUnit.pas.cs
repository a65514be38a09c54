/*
 * Builds a shared TStringList of tags from the comma-separated TagListText, and frees that list at
 * finalization.
 */
using Torrerix.Intraweb.DB;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
    public sealed class WapTagUnit
    {

	    internal static string TagListText;

	    internal static TStringList TagList;

	    public static void Finalization()
	    {
		    try
		    {
			    TagList.Free();
		    }
		    finally
		    {
		    }
	    }

	    /// <summary>
	    /// This must run before TagList is read. A second call assigns a new list and leaves the
	    /// earlier one in place.
	    /// </summary>
	    public static void InitializeTagList()
	    {
		    TagList = new TStringList();
		    TagList.CommaText = TagListText;
	    }

        //Nested Types

	    private sealed class WapTagUnitFields
	    {
		    //Fields

		    private WAPTag wapTag;
	    }
    }
}
