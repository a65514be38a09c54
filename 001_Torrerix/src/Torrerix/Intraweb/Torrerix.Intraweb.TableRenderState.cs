/*
 * Internal struct grouping an HTML component context, an array of button names and two HTMLTag
 * values.
 */
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TableRenderState
	{
		public BaseHTMLComponentContext AContext;

		public string[] DBNavButtonNames;

		public HTMLTag LineTag;

		public HTMLTag LTable;
	}
}
