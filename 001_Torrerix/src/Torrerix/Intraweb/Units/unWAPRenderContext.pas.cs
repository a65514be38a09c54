/*
 * Declares an empty Initialize method and a private nested type with fields for WAP, WML and XHTML
 * MP page contexts and a component context.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
    public sealed class WAPRenderContext
    {

	    public static void Initialize()
	    {
	    }

	    private sealed class WapRenderContextFields
	    {
		    //Fields

		    private PageContextWAP pageContextWap;

		    private PageContextWML pageContextWml;

		    private PageContextXHTMLMP pageContextXhtmlMp;

		    private BaseWAPComponentContext componentContext;
	    }
    }
}
