/*
 * Draws an image control on the design surface: the picture's graphic when one is loaded,
 * otherwise an outlined placeholder with a resource named after the control's runtime class. A
 * nested factory creates one handler per control.
 */
using System;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.DsnPaintHandlers")]
	public class PaintHandlerImage32 : PaintHandlerDsn
	{
		/// <summary>
		/// Control must be a CustomImage32 or the cast throws InvalidCastException, and nothing is
		/// drawn while Picture is null.
		/// </summary>
		public override void Paint()
		{
			CustomImage32 FImage = (CustomImage32)Control;
			WebPicture VPict;
			TCanvas VCanvas = this.ControlCanvas;
			if (FImage.Picture != null)
			{
				VPict = FImage.Picture;
				if (VPict.Graphic != null)
					VCanvas.Draw(0, 0, FImage.Picture.Graphic);
				else
				{
					this.DrawOutline(0, 0, FImage.Width, FImage.Height, (TColor) 12632256);
					// The resource is looked up by the runtime class name, so a subclass asks for
					// its own name.
					string VCompClassName = FImage.GetType().Name;
					// Centers a 24 by 24 area: a control 89 wide and 112 high puts it at (32, 44),
					// since (89 - 24) / 2 is 32 with integer division.
					this.DrawResource(VCompClassName, checked(FImage.Width - 24) / 2, checked(FImage.Height - 24) / 2);
				}
			}
		}

        static PaintHandlerImage32()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DsnPaintHandlers).TypeHandle);
        }

		public PaintHandlerImage32(NETBaseControl AControl)
			: base(AControl)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ImagePaintHandlerFactory : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public ImagePaintHandlerFactory()
			{
				this.FInstanceTypeHandle = typeof(PaintHandlerImage32).TypeHandle;
				this.FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			public static PaintHandlerImage32.ImagePaintHandlerFactory Instance119;
			public override object CreateHandler(NETBaseControl AControl)
			{
				object Result;
				Result = new PaintHandlerImage32(AControl);
				return Result;
			}

			// Class Constructor
			static ImagePaintHandlerFactory()
			{
				Instance119 = new PaintHandlerImage32.ImagePaintHandlerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerImage32).TypeHandle);
			}
		}
	}
}
