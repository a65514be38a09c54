/*
 * Provides an empty Initialize method and a private nested type that declares a custom button
 * field and a button field.
 */
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
    public sealed class CompButton
    {
	    //Methods

	    public static void Initialize()
	    {
	    }

	    //Nested Types

	    private sealed class CompButtonFields
	    {
		    //Fields

		    private CustomButton customButton;

		    private Button button;
	    }
    }
}
