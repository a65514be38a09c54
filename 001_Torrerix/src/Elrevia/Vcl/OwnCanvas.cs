using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public partial class TCanvas
    {
        /// <summary>
        /// The raw device context, read without RequiredState.
        /// </summary>
        internal uint bmq
        {
            get { return this.deviceContext; }
        }

        /// <summary>
        /// Puts a new device context under the canvas. The old one gets the shared objects back
        /// and the handle bit is cleared; a non-zero new one sets the handle bit again.
        /// </summary>
        protected internal void SetHandle([HDC] uint Value)
        {
            if (this.deviceContext != Value)
            {
                if (this.deviceContext != 0)
                {
                    this.ResetSelectedObjects();
                    this.deviceContext = 0;
                    this.state = this.state & ~TCanvasState.csHandleValid;
                }
                if (Value != 0)
                {
                    this.state = this.state | TCanvasState.csHandleValid;
                    this.deviceContext = Value;
                }
            }
        }

        /// <summary>
        /// The SetROP2 code of each TPenMode, in the enumeration's order.
        /// </summary>
        internal static class RasterTables
        {
            internal static readonly int[] Rop2Codes = new int[] { 1, 16, 11, 6, 13, 4, 14, 5, 12, 3, 15, 2, 9, 8, 7, 10 };
        }

        /// <summary>
        /// The ExtFloodFill mode of each TFillStyle: fsSurface is FLOODFILLSURFACE, fsBorder FLOODFILLBORDER.
        /// </summary>
        internal static class FillTables
        {
            internal static readonly uint[] FillModeCodes = new uint[] { 1u, 0u };
        }

        /// <summary>
        /// The DrawText flag of each TTextFormats member, in the enumeration's order.
        /// </summary>
        internal static class TextFormatTables
        {
            internal static readonly uint[] FormatFlagMasks = new uint[] {
                0x8u, 0x400u, 0x1u, 0x2000u, 0x8000u, 0x4000u, 0x40u, 0x200u, 0x0u,
                0x10000u, 0x100u, 0x800u, 0x2u, 0x20000u, 0x20u, 0x0u, 0x4u, 0x10u };
        }
    }
}
