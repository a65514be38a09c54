/*
 * Registers the ordered listbox client script by adding one internal file entry to the server,
 * pairing a key with its script path.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class CompOrderedListbox
	{
		public static void RegisterOrderedListboxScript()
		{
			IWServer.AddInternalFile("IW_JS_IWORDEREDLISTBOX", "/js/IWOrderedListbox.js");
		}
	}
}
