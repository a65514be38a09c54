/*
 * Writes a graphic to disk as a JPEG file. Any other graphic is copied into a new TJpegImage, then
 * compressed and saved. An icon is first drawn onto a bitmap of the same size. An existing JPEG is
 * saved directly. Either way, the optional options are applied to the JPEG image before it is
 * saved.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
    public sealed class JpegOptionsUnit
    {
	    //Methods

	    internal static void AssignOptions(TJpegImage image, JpegOptions options)
	    {
		    if (!ReferenceEquals(options, null))
		    {
			    options.AssignTo(image);
		    }
	    }

	    public static void ToJPEGFile(TGraphic AGraphic, [In] string APathname, [DefaultParameterValue(null)] JpegOptions AOptions)
	    {
		    TBitmap tBitmap = null;
		    TJpegImage tJpegImage;
		    if (!(AGraphic is TJpegImage))
		    {
			    tJpegImage = new TJpegImage();
			    AssignOptions(tJpegImage, AOptions);
			    try
			    {
				    tBitmap = null;
				    // Only icons get an intermediate bitmap, so tBitmap stays null for every other
				    // input type.
				    if (AGraphic is TIcon)
				    {
					    TBitmap tBitmap1 = new TBitmap()
					    {
						    Width = AGraphic.Width,
						    Height = AGraphic.Height
					    };
					    tBitmap = tBitmap1;
					    tBitmap.Canvas.Draw(0, 0, AGraphic);
					    AGraphic = tBitmap;
				    }

				    tJpegImage.Assign(AGraphic);
				    tJpegImage.Compress();
				    tJpegImage.SaveToFile(APathname);
			    }
			    finally
			    {
				    // Runs even if saving throws, freeing the temporary bitmap (if any) and the
				    // new JPEG.
				    object obj = tBitmap;
				    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref obj);
				    tBitmap = obj as TBitmap;
				    obj = tJpegImage;
				    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref obj);
				    tJpegImage = obj as TJpegImage;
			    }
		    }
		    else
		    {
			    // The caller's own JPEG receives the options and is saved without a Compress call.
			    tJpegImage = AGraphic as TJpegImage;
			    AssignOptions(tJpegImage, AOptions);
			    tJpegImage.SaveToFile(APathname);
		    }
	    }

	    public static void Initialize()
	    {
	    }

	    //Nested Types

	    private sealed class JpegOptionsUnitFields
	    {
		    //Fields

		    private JpegOptions jpegOptions;
	    }
    }
}
