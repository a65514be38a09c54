/*
 * Wraps a bitmap so that saving it produces JPEG data. SaveToStream has the base class write its
 * own bitmap format into a temporary memory stream, then reloads that data through System.Drawing.
 * It re-encodes the image into the target stream using the JPEG encoder found at construction,
 * with the stored quality. The nested metaclass registers the type's class reference and parent,
 * and creates new instances for factory-style construction.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	
	[TUnitName("Torrerix.Intraweb.NETJpeg")]
	public class TJpegImage
		: Elrevia.Vcl.TBitmap
	{
		protected internal TStream FStream;
		protected internal int FCompression;
		protected internal System.Drawing.Imaging.ImageCodecInfo FJpegCodec;

		protected internal void SetCompression(int AValue)
		{
			// Values outside -1..100 collapse to -1, the same value the constructor starts with;
			// for example 150 becomes -1 while 75 is kept.
			if ((AValue < -1) || (AValue > 100)) 
				FCompression = -1;
			else
				FCompression = AValue;
		}

		protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		#pragma warning disable 0109
		public new class TJpegImageMetaclass
			: Elrevia.Vcl.TBitmap.BitmapClassReference
		{
			public static TJpegImage.TJpegImageMetaclass Prototype;
			
			public TJpegImageMetaclass()
				:
				base()
			{
				// Each class reference records the runtime type it creates and links to the base
				// bitmap class reference as its parent.
				FInstanceTypeHandle = typeof(TJpegImage).TypeHandle;
				FClassParent = TBitmap.BitmapClassReference.Instance215;
			}
			
			static TJpegImageMetaclass()
			{
				TJpegImage.TJpegImageMetaclass.Prototype = new TJpegImage.TJpegImageMetaclass();
				// Forcing the TJpegImage static constructor here also runs the NETJpeg unit
				// initialisation that it triggers.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TJpegImage).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result = new TJpegImage();
				return Result;
			}
			
		}
		#pragma warning restore 0109
		
		public TJpegImage()
		{
			FCompression = -1;
			FStream = new TMemoryStream();
			// Takes the first installed GDI+ encoder whose MIME type is image/jpeg; if none
			// matches, FJpegCodec stays null.
			System.Drawing.Imaging.ImageCodecInfo[] JpegCodecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (int i = 0; i <= JpegCodecs.Length - 1; i++)
				if (JpegCodecs[i].MimeType == "image/jpeg") 
				{
					FJpegCodec = JpegCodecs[i];
					break;
				}
		}
		
		public override void Dispose()
		{
			// The Disposed_ flag turns every later Dispose call into a no-op.
			if (!Disposed_)
			{
				object lTemp0;
				// FreeAndNil takes an object reference, so the stream goes through a temporary and
				// the nulled result is written back to FStream.
				lTemp0 = FStream;
				SysUtils.FreeAndNil(ref lTemp0);
				this.FStream = lTemp0 as Elrevia.Vcl.TStream;
				base.Dispose();
				Disposed_ = true;
			}
			
		}
		
		public override void SaveToStream(TStream Stream)
		{
			TMemoryStream lTemp0;
			lTemp0 = new TMemoryStream();
			
			try
			{
				
				base.SaveToStream(lTemp0);
				// Rewinding is needed so Image.FromStream reads the bitmap the base class just
				// wrote from its first byte.
				lTemp0.Position = 0L;
				System.Drawing.Imaging.EncoderParameters EncoderParameters;
				EncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
				// The single encoder parameter carries FCompression as the JPEG quality, cast to
				// long.
				EncoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long) FCompression);
				// Both the parameter set and the decoded image are disposed after saving; the
				// temporary stream is freed in the finally block even if decoding or encoding
				// throws.
				using (EncoderParameters)
				using (System.Drawing.Image Image = System.Drawing.Image.FromStream(TStreamToCLRStream.GetStream(lTemp0)))
					Image.Save(TStreamToCLRStream.GetStream(Stream), FJpegCodec, EncoderParameters);
			}
			finally
			{lTemp0.Free();}
			
		}
		
		public void Compress()
		{
		}
		
		[BrowsableAttribute(false)]
		public int CompressionQuality
		{
			get
			{
				int Result = FCompression;
				return Result;
			}
			set
			{
				SetCompression(value);
			}
		}
		
		static TJpegImage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETJpeg).TypeHandle);
		}
	}
}
