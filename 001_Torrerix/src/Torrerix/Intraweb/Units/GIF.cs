/*
 * Writes a VCL bitmap out as an 8-bit indexed GIF through System.Drawing. The source is redrawn
 * into a 32-bit ARGB copy, and GetPaletteIndex maps each pixel to a palette index. The indices are
 * packed into a byte buffer, copied into the locked bits of an indexed target bitmap, and the
 * target is then saved. BuildPalette supplies the palette object that the shared PaletteState
 * fills.
 */
namespace Torrerix.Intraweb.Units {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed partial class GIF {
        
        /// <summary>
        /// Raw memory copy that moves the whole index buffer into the locked bitmap in one call.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="RtlMoveMemory", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern void RtlMoveMemory(IntPtr hpvDest, byte[] hpvSource, int cbCopy);
        
        static GIF() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColorUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            GIF.InitializeDependencies();
        }
        
        /// <summary>
        /// ColorPalette has no public constructor, so a 1x1 bitmap of the matching indexed format
        /// is made only to take its palette. Up to 2 colors gives 1bpp, 3 to 16 gives 4bpp and
        /// above 16 gives 8bpp, so the 256 passed below yields a 256-entry palette.
        /// </summary>
        internal static ColorPalette BuildPalette(int colorCount) {
            PixelFormat format = PixelFormat.Format1bppIndexed;
            if ((colorCount > 2)) {
                format = PixelFormat.Format4bppIndexed;
            }
            if ((colorCount > 16)) {
                format = PixelFormat.Format8bppIndexed;
            }
            Bitmap bitmap = new Bitmap(1, 1, format);
            ColorPalette palette = bitmap.Palette;
            bitmap.Dispose();
            return palette;
        }
        
        public static void ToGifFile(TGraphic AGraphic, [In()] string APathname, [In()] Color ATransparentColor) {
            PaletteState palette = new PaletteState();
            uint handle = ((TBitmap)(AGraphic)).Handle;
            Bitmap source = Bitmap.FromHbitmap(new IntPtr(unchecked((int)(handle))));
            int colorCount = 256;
            palette.LEntriesInPalette = 0;
            int width = source.Width;
            int height = source.Height;
            Bitmap target = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            palette.LPalette = GIF.BuildPalette(colorCount);
            // Drawing into a 32bpp copy gives GetPixel one uniform pixel format, whatever the
            // source format is.
            Bitmap trueColor = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            global::System.Drawing.Graphics canvas = global::System.Drawing.Graphics.FromImage(trueColor);
            canvas.PageUnit = GraphicsUnit.Pixel;
            canvas.DrawImage(source, 0, 0, width, height);
            canvas.Dispose();
            Rectangle bounds = new Rectangle(0, 0, width, height);
            BitmapData data = target.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            IntPtr scan0 = data.Scan0;
            IntPtr firstLine;
            if ((data.Stride > 0)) {
                firstLine = scan0;
            }
            else {
                // With a negative stride the rows run upward in memory, so the start moves back
                // height-1 rows to the lowest address: a stride of -12 and a height of 3 give
                // Scan0 - 24.
                firstLine = new IntPtr(checked((scan0.ToInt64() + (data.Stride * (height - 1)))));
            }
            if ((ATransparentColor != Color.Empty)) {
                // Entry 0 becomes the transparent color with alpha 0, and the entry count is set
                // to 1 to record it.
                palette.LPalette.Entries[0] = Color.FromArgb(0, ATransparentColor);
                palette.LEntriesInPalette = 1;
            }
            int stride = global::System.Math.Abs(data.Stride);
            // Sized with the absolute stride, so each row keeps its padding bytes at zero and the
            // copy length matches the locked block.
            byte[] pixels = new byte[checked((height * stride))];
            for (int row = 0; (row < height); row++) {
                for (int column = 0; (column < width); column++) {
                    // The palette state is passed by ref, so the lookup can update the shared
                    // entries and count as it goes.
                    pixels[checked(((row * stride) + column))] = GIF.GetPaletteIndex(ref palette, trueColor.GetPixel(column, row));
                }
            }
            // The palette has to be assigned back to the image for its entries to reach the saved
            // file.
            target.Palette = palette.LPalette;
            RtlMoveMemory(firstLine, pixels, checked((height * stride)));
            target.UnlockBits(data);
            target.Save(APathname, ImageFormat.Gif);
            trueColor.Dispose();
            target.Dispose();
        }
        
        public static void InitializeDependencies() {
        }
    }
}
