/*
 * Builds a string list of tag names by splitting the comma-separated tagNames string, and frees
 * that list at finalization.
 */
namespace Torrerix.Intraweb.Units {
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class HTMLTagUnit {
		internal static string tagNames;
		
		internal static Elrevia.Vcl.TStringList tagList;
		
		public static void Finalization() {
			try { Torrerix.Intraweb.Units.HTMLTagUnit.tagList.Free(); } finally {}
		}
		
		public static void InitializeTags() {
			Torrerix.Intraweb.Units.HTMLTagUnit.tagList = new Elrevia.Vcl.TStringList();
			// Assigning CommaText fills the list from tagNames, so InitializeTags has to run
			// before any lookup in tagList.
			Torrerix.Intraweb.Units.HTMLTagUnit.tagList.CommaText = Torrerix.Intraweb.Units.HTMLTagUnit.tagNames;
		}
	}
}
