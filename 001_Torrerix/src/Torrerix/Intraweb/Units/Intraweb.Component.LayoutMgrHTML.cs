/*
 * Owns a shared JPEG options object that CreateJpegOptions fills with top-quality settings and
 * Finalization frees, so creation must come before any read. A second class only initializes the
 * runtime unit and then calls an empty initializer.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class LayoutMgrHTMLUnit
	{
		public static JpegOptions GLayoutMgrJpegOptions = null;

		public static void Finalization()
		{
			try
			{
				object l_options = GLayoutMgrJpegOptions;
				// FreeAndNil takes an object by reference, so the typed field passes through a
				// local and is cast back.
				SysUtils.FreeAndNil(ref l_options);
				GLayoutMgrJpegOptions = l_options as JpegOptions;
			}
			finally
			{
			}
		}
		public static void CreateJpegOptions()
		{
			GLayoutMgrJpegOptions = new JpegOptions();
			GLayoutMgrJpegOptions.CompressionQuality = 100;
			GLayoutMgrJpegOptions.Performance = TJPEGPerformance.jpBestQuality;
			GLayoutMgrJpegOptions.ProgressiveEncoding = false;
			GLayoutMgrJpegOptions.Smoothing = true;
		}
	}

	public sealed class LayoutMgrHTMLInterface
	{
		static LayoutMgrHTMLInterface()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeInterface();
		}
		public static void InitializeInterface()
		{
		}
	}
}
