/*
 * Wraps a Win32 device context in a canvas object that draws shapes, text, bitmaps and pixels with
 * a font, pen and brush. Each drawing call first runs RequiredState, which creates the handle if
 * needed and selects only those tools whose bits are not yet set in the shared state field. Most
 * drawing calls are bracketed by Changing and Changed, which raise the single OnChanging and
 * OnChange handlers. Refresh clears the tool bits so the next call selects the tools again. Lock,
 * TryLock, Unlock and the synchronized event accessors all use the monitor of the canvas instance.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Graphics")]
    public partial class TCanvas : MarshalByRefObject, IDisposable, IDesignPersistent
    {
        /// <summary>
        /// Native device context handle; zero means no handle, which HandleAllocated reports and
        /// RequiredState treats as a failure after CreateHandle.
        /// </summary>
        internal uint deviceContext;
        /// <summary>
        /// Bit set of parts that are already selected into the device context; RequiredState adds
        /// bits and ResetSelectedObjects removes them.
        /// </summary>
        internal TCanvasState state;
        /// <summary>
        /// Font owned by the canvas; the Font setter copies into it through Assign and never
        /// replaces the reference.
        /// </summary>
        internal TFont fontObject;
        internal TPen penObject;
        internal TBrush brushObject;
        internal TPoint penPosition;
        /// <summary>
        /// Backing value for CopyMode, passed to StretchBlt as the raster operation in CopyRect.
        /// </summary>
        internal int copyModeValue;
        /// <summary>
        /// Only one handler is held; adding OnChange replaces any earlier handler.
        /// </summary>
        internal TNotifyEvent changedHandler;
        internal TNotifyEvent changingHandler;
        /// <summary>
        /// Flags passed to ExtTextOut by TextOut and TextRect; bit 128 also makes
        /// ReadCanvasOrientation check the window origin.
        /// </summary>
        internal int textFlagBits;

        /// <summary>
        /// Metaclass for TCanvas: the static constructor builds the shared Metaclass instance and
        /// forces the TCanvas static constructor, which in turn runs the Graphics static
        /// constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class CanvasClass : ClassReference
        {
            public CanvasClass()
            {
                FInstanceTypeHandle = typeof(TCanvas).TypeHandle;
            }

            public static CanvasClass Metaclass;

            static CanvasClass()
            {
                TCanvas.CanvasClass.Metaclass = (new TCanvas.CanvasClass());
                RuntimeHelpers.RunClassConstructor(typeof(TCanvas).TypeHandle);
            }

            /// <summary>
            /// Builds a plain TCanvas, whose empty CreateHandle creates no device context, so it
            /// cannot draw until a handle is assigned through Handle.
            /// </summary>
            public virtual object CreateInstance()
            {
                return (new TCanvas());
            }

        }

        /// <summary>
        /// Runs when RequiredState needs the brush. UnrealizeObject is called before SelectObject
        /// so the brush is selected fresh. A solid brush sets the background to the brush color in
        /// OPAQUE mode (2). Any other style sets the bitwise complement of that RGB value in
        /// TRANSPARENT mode (1). For example, white 0x00FFFFFF gives 0xFF000000.
        /// </summary>
        internal void ResetBackgroundMode()
        {
            Win32Native.UnrealizeObject(this.Brush.Handle);
            Win32Native.SelectObject(this.deviceContext, this.Brush.Handle);
            if (this.Brush.Style == TBrushStyle.bsSolid)
            {
                Win32Native.SetBkColor(this.deviceContext, unchecked((uint)Graphics.ColorToRGB(this.Brush.Color)));
                Win32Native.SetBkMode(this.deviceContext, 2);
            }
            else
            {
                Win32Native.SetBkColor(this.deviceContext, unchecked((uint)~Graphics.ColorToRGB(this.Brush.Color)));
                Win32Native.SetBkMode(this.deviceContext, 1);
            }

        }

        /// <summary>
        /// Selects the font handle and sets the text color to the font color converted to RGB.
        /// </summary>
        internal void ApplyFontState()
        {
            Win32Native.SelectObject(this.deviceContext, this.Font.GetHandle());
            Win32Native.SetTextColor(this.deviceContext, unchecked((uint)Graphics.ColorToRGB(this.Font.Color)));
        }

        internal void ApplyPenState()
        {
            Win32Native.SelectObject(this.deviceContext, this.Pen.GetHandle());
            // The pen mode's ordinal indexes RasterTables.Rop2Codes, and the entry becomes the
            // ROP2 mix mode.
            Win32Native.SetROP2(this.deviceContext, (int)RasterTables.Rop2Codes[((byte)this.Pen.Mode)]);
        }

        /// <summary>
        /// Puts Graphics' shared handles back into the device context and clears the state bits in
        /// mask 14, so later RequiredState calls select the tools again. Nothing happens without a
        /// handle or when none of those bits is set.
        /// </summary>
        internal void ResetSelectedObjects()
        {
            if (this.deviceContext != 0)
            {
                // The byte changes under the mask only when at least one bit of 14 is set; for
                // example, state 15 masked gives 1, so the branch runs.
                if (((byte)(this.state)) != (((byte)(this.state)) & ~14))
                {
                    Win32Native.SelectObject(this.deviceContext, Graphics.CachedHandle);
                    Win32Native.SelectObject(this.deviceContext, Graphics.StockObjectHandle);
                    Win32Native.SelectObject(this.deviceContext, Graphics.DefaultFontHandle);
                    this.state = (TCanvasState)(byte)((byte)this.state & ~14);
                }
            }

        }

        /// <summary>
        /// Right to left is reported only when bit 128 of TextFlags is set and the window origin X
        /// is nonzero. For example, flags 128 with origin (-200, 0) give coRightToLeft, and flags 0
        /// never read the origin.
        /// </summary>
        internal TCanvasOrientation ReadCanvasOrientation()
        {
            TCanvasOrientation t = TCanvasOrientation.coLeftToRight;
            if ((this.textFlagBits & 128) != 0)
            {
                TPoint t0 = default(TPoint);
                // Reading Handle goes through AcquireHandle, so this raises OnChanging and selects
                // all tools before the origin is read.
                Win32Native.GetWindowOrgEx(this.Handle, out t0);
                if (0 != (t0.X))
                    t = TCanvasOrientation.coRightToLeft;
            }

            return t;
        }

        /// <summary>
        /// Needs only a valid handle; returns the clip box in logical coordinates as GetClipBox
        /// reports it.
        /// </summary>
        internal TRect GetClipRect()
        {
            TRect Result = default(TRect);
            TRect Rect = default(TRect);
            this.RequiredState(TCanvasState.csHandleValid);
            Win32Native.GetClipBox(this.deviceContext, out Rect);
            Result = (Rect);
            return Result;
        }

        /// <summary>
        /// Backs the Handle getter: raises OnChanging, then makes sure the handle, font, pen and
        /// brush are all set up before returning the device context.
        /// </summary>
        [return: HDC]
        internal uint AcquireHandle()
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            return this.deviceContext;
        }

        internal TPoint GetPenPosition()
        {
            TPoint Result = default(TPoint);
            TPoint Position = default(TPoint);
            this.RequiredState(TCanvasState.csHandleValid);
            Win32Native.GetCurrentPositionEx(this.deviceContext, out Position);
            Result = (Position);
            return Result;
        }

        /// <summary>
        /// The raw value returned by GetPixel is cast straight to TColor without conversion.
        /// </summary>
        internal TColor GetPixelColor(int X, int Y)
        {
            TColor Result = default(TColor);
            this.RequiredState(TCanvasState.csHandleValid);
            Result = ((TColor)(Win32Native.GetPixel(this.deviceContext, X, Y)));
            return Result;
        }

        /// <summary>
        /// The field keeps its own brush object; the new value only goes to that object's Assign.
        /// </summary>
        internal void SetBrush(TBrush value)
        {
            this.brushObject.Assign(value);
        }

        internal void SetFont(TFont value)
        {
            this.fontObject.Assign(value);
        }

        internal void SetPen(TPen value)
        {
            this.penObject.Assign(value);
        }

        /// <summary>
        /// Moving the pen goes through MoveTo, so a device context is created if none exists.
        /// </summary>
        internal void SetPenPosition(TPoint value)
        {
            this.MoveTo(value.X, value.Y);
        }

        /// <summary>
        /// Needs a valid handle and pen; the color is converted with ColorToRGB before SetPixel.
        /// </summary>
        internal void SetPixelColor(int X, int Y, TColor value)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid);
            Win32Native.SetPixel(this.deviceContext, X, Y, unchecked((uint)Graphics.ColorToRGB(value)));
            this.Changed();
        }

        protected internal virtual void Changed()
        {
            if (this.changedHandler != null)
                this.changedHandler(this);
        }

        protected internal virtual void Changing()
        {
            if (this.changingHandler != null)
                this.changingHandler(this);
        }

        /// <summary>
        /// Empty in this class; a canvas that gets a device context this way has to override it, or
        /// RequiredState throws.
        /// </summary>
        protected internal virtual void CreateHandle()
        {
        }

        /// <summary>
        /// NeededState holds the requested bits that are not yet in state. For example, with state
        /// = csHandleValid and a request for csHandleValid | csFontValid, only ApplyFontState runs,
        /// and state then gains csFontValid. If every requested bit is already set, the method does
        /// nothing.
        /// </summary>
        protected internal void RequiredState(TCanvasState ReqState)
        {
            TCanvasState NeededState = ((TCanvasState)(byte)(((byte)(ReqState) & ~(byte)(this.state))));
            if (((byte)(NeededState)) != 0)
            {
                // The handle comes first because the font, pen and brush steps below all select
                // into deviceContext.
                if ((NeededState & TCanvasState.csHandleValid) != 0)
                {
                    this.CreateHandle();
                    // Throws EInvalidOperation with a resource message when CreateHandle left no
                    // device context.
                    if (0 == (this.deviceContext))
                        throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Consts), string.Intern(StringDecryptor.DecryptString("줽큧흧\uDE5E\uE550\uEC5A\uF34D﨔Ĺࡃཉᘈᴚ⑃⬿㉁㤿䀻䛿丕唍尫拼樗無砦缎蘝賯鐅鬏ꈂ꤇꿽", 901564667))));
                }

                if ((NeededState & TCanvasState.csFontValid) != 0)
                    this.ApplyFontState();
                if ((NeededState & TCanvasState.csPenValid) != 0)
                    this.ApplyPenState();
                if ((NeededState & TCanvasState.csBrushValid) != 0)
                    this.ResetBackgroundMode();

                // Only the bits that were actually set up are added; existing bits are untouched.
                this.state |= NeededState;
            }
        }

        /// <summary>
        /// Calling it twice does nothing the second time: the canvas leaves Graphics.CanvasList,
        /// its handle is set to zero through SetHandle, and it is marked disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                Graphics.CanvasList.Remove(this);
                SetHandle(0);
                this.Disposed_ = true;
            }
        }

        public void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Arc(this.deviceContext, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
            this.Changed();
        }

        /// <summary>
        /// Copies Source from Bitmap to Dest and replaces pixels of Color using a mask. Nothing
        /// happens when Bitmap is null. This canvas is locked before the bitmap's canvas and they
        /// are unlocked in reverse order, with each unlock in its own finally block.
        /// </summary>
        public void BrushCopy([In] TRect Dest, TBitmap Bitmap, [In] TRect Source, TColor Color)
        {
            if (Bitmap != null)
            {
                this.Lock();
                try
                {
                    this.Changing();
                    this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
                    Bitmap.Canvas.Lock();
                    try
                    {
                        int W = Dest.Right - Dest.Left;
                        int H = Dest.Bottom - Dest.Top;
                        int SrcW = Source.Right - Source.Left;
                        int SrcH = Source.Bottom - Source.Top;
                        uint MaskHandle = 0;
                        uint mHMaskHandle = 0;
                        TBitmap Mask = null;
                        // When Color is not the bitmap's transparent color, a temporary copy is
                        // masked on Color and its own canvas supplies the mask DC. Otherwise the
                        // bitmap's existing mask is selected into a new memory DC, and MaskHandle
                        // keeps the object it replaced so the finally block can put it back.
                        if (Bitmap.get_TransparentColor() != Color)
                        {
                            Mask = new TBitmap();
                            Mask.Assign(Bitmap);
                            Mask.Mask(Color);
                            Mask.Canvas.RequiredState(TCanvasState.csHandleValid);
                            mHMaskHandle = Mask.Canvas.deviceContext;
                            MaskHandle = 0;
                        }
                        else
                        {
                            MaskHandle = Bitmap.MaskHandle;
                            mHMaskHandle = Win32Native.CreateCompatibleDC(0);
                            MaskHandle = Win32Native.SelectObject(mHMaskHandle, MaskHandle);
                        }

                        try
                        {
                            Bitmap.Canvas.RequiredState(TCanvasState.csHandleValid);
                            // With a visible brush, the bitmap is first copied with SRCCOPY
                            // (0x00CC0020). The mask is then combined using raster operation
                            // 0x00E20746, with text color 0 and background 0x00FFFFFF set only for
                            // that call and restored right after. A clear brush uses
                            // TransparentStretchBlt instead.
                            if (Brush.Style != TBrushStyle.bsClear)
                            {
                                Win32Native.StretchBlt(this.deviceContext, Dest.Left, Dest.Top, W, H, Bitmap.Canvas.deviceContext, Source.Left, Source.Top, SrcW, SrcH, 0x00CC0020);
                                uint TextTemp = Win32Native.SetTextColor(this.deviceContext, 0);
                                uint Temp = Win32Native.SetBkColor(this.deviceContext, 0x00FFFFFF);
                                Win32Native.StretchBlt(this.deviceContext, Dest.Left, Dest.Top, W, H, mHMaskHandle, Source.Left, Source.Top, SrcW, SrcH, 0x00E20746);
                                Win32Native.SetTextColor(this.deviceContext, TextTemp);
                                Win32Native.SetBkColor(this.deviceContext, Temp);
                            }
                            else
                            {
                                Graphics.TransparentStretchBlt(this.deviceContext, Dest.Left, Dest.Top, W, H, Bitmap.Canvas.deviceContext, Source.Left, Source.Top, SrcW, SrcH, mHMaskHandle, Source.Left, Source.Top);
                            }
                        }
                        finally
                        {
                            // Cleanup follows whichever mask path was taken: the temporary bitmap
                            // is freed, or the replaced object is selected back before the memory
                            // DC is deleted.
                            if (Mask != null)
                                Mask.Free();
                            else
                            {
                                if (MaskHandle != 0)
                                    Win32Native.SelectObject(mHMaskHandle, MaskHandle);
                                Win32Native.DeleteDC(mHMaskHandle);
                            }
                        }
                    }
                    finally
                    {
                        Bitmap.Canvas.Unlock();
                    }

                    this.Changed();
                }
                finally
                {
                    this.Unlock();
                }
            }

        }

        public void Chord(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Chord(this.deviceContext, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
            this.Changed();
        }

        /// <summary>
        /// Stretches Source from another canvas onto Dest, using CopyMode as the raster operation.
        /// Both canvases have their handle and brush ensured first. Widths and heights are Right
        /// minus Left and Bottom minus Top, so Dest (0,0,100,50) gives 100 by 50.
        /// </summary>
        public void CopyRect([In] TRect Dest, TCanvas Canvas, [In] TRect Source)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
            Canvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
            Win32Native.StretchBlt(this.deviceContext, Dest.Left, Dest.Top, Dest.Right - Dest.Left, Dest.Bottom - Dest.Top, Canvas.deviceContext, Source.Left, Source.Top, Source.Right - Source.Left, Source.Bottom - Source.Top, unchecked((uint)this.CopyMode));
            this.Changed();
        }

        /// <summary>
        /// Does nothing for a null or empty graphic. Only the handle is ensured here; the
        /// background and text colors are set directly from the brush and font colors. The graphic
        /// is drawn at its own size, so X = 10 with width 32 gives a rectangle from 10 to 42.
        /// </summary>
        public void Draw(int X, int Y, TGraphic Graphic)
        {
            if (Graphic != null && Graphic.Empty == false)
            {
                this.Changing();
                this.RequiredState(TCanvasState.csHandleValid);
                Win32Native.SetBkColor(this.deviceContext, unchecked((uint)Graphics.ColorToRGB(this.brushObject.Color)));
                Win32Native.SetTextColor(this.deviceContext, unchecked((uint)Graphics.ColorToRGB(this.fontObject.Color)));
                Graphic.Draw(this, Types.Rect(X, Y, X + Graphic.Width, Y + Graphic.Height));
                this.Changed();
            }

        }

        public void DrawFocusRect([In] TRect Rect)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
            Win32Native.DrawFocusRect(this.deviceContext, ref Rect);
            this.Changed();
        }

        public void Ellipse(int X1, int Y1, int X2, int Y2)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Ellipse(this.deviceContext, X1, Y1, X2, Y2);
            this.Changed();
        }

        public void Ellipse([In] TRect Rect)
        {
            this.Ellipse(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
        }

        /// <summary>
        /// Fills with the canvas brush handle passed straight to FillRect, so the brush's selection
        /// state is not what decides the fill.
        /// </summary>
        public void FillRect([In] TRect Rect)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
            Win32Native.FillRect(this.deviceContext, ref Rect, this.Brush.GetHandle());
            this.Changed();
        }

        public void FloodFill(int X, int Y, TColor Color, TFillStyle FillStyle)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
            // Color goes to ExtFloodFill without ColorToRGB, and the fill style ordinal indexes
            // FillTables.FillModeCodes.
            Win32Native.ExtFloodFill(this.deviceContext, X, Y, unchecked((uint)Color), FillTables.FillModeCodes[((byte)FillStyle)]);
            this.Changed();
        }

        public void FrameRect([In] TRect Rect)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
            Win32Native.FrameRect(this.deviceContext, ref Rect, this.Brush.GetHandle());
            this.Changed();
        }

        public bool HandleAllocated()
        {
            return this.deviceContext != 0;
        }

        public void LineTo(int X, int Y)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.LineTo(this.deviceContext, X, Y);
            this.Changed();
        }

        /// <summary>
        /// Enters the monitor on this instance; each Lock needs a matching Unlock on the same
        /// thread. The synchronized event accessors below share this monitor.
        /// </summary>
        public void Lock()
        {
            Monitor.Enter(this);
        }

        /// <summary>
        /// Moves the current position without raising OnChanging or OnChange.
        /// </summary>
        public void MoveTo(int X, int Y)
        {
            this.RequiredState(TCanvasState.csHandleValid);
            Win32Native.MoveToEx(this.deviceContext, X, Y, IntPtr.Zero);
        }

        public void Pie(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Pie(this.deviceContext, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
            this.Changed();
        }

        /// <summary>
        /// The point count is the array length, and null gives 0: for example, three points give (3
        /// - 1 + 1) = 3.
        /// </summary>
        public void Polygon([In] params TPoint[] Points)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Polygon(this.deviceContext, Points, (Points == null ? 0 : Points.Length) - 1 + 1);
            this.Changed();
        }

        public void Polyline([In] params TPoint[] Points)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Polyline(this.deviceContext, Points, (Points == null ? 0 : Points.Length) - 1 + 1);
            this.Changed();
        }

        public void PolyBezier([In] params TPoint[] Points)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            // Same count rule as Polygon, cast to uint for the API.
            Win32Native.PolyBezier(this.deviceContext, Points, unchecked((uint)((Points == null ? 0 : Points.Length) - 1 + 1)));
            this.Changed();
        }

        public void PolyBezierTo([In] params TPoint[] Points)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.PolyBezierTo(this.deviceContext, Points, unchecked((uint)((Points == null ? 0 : Points.Length) - 1 + 1)));
            this.Changed();
        }

        public void Rectangle(int X1, int Y1, int X2, int Y2)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.Rectangle(this.deviceContext, X1, Y1, X2, Y2);
            this.Changed();
        }

        public void Rectangle([In] TRect Rect)
        {
            this.Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
        }

        /// <summary>
        /// Makes the next drawing call select the font, pen and brush again, for example after
        /// other code has changed the device context directly.
        /// </summary>
        public void Refresh()
        {
            this.ResetSelectedObjects();
        }

        public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Win32Native.RoundRect(this.deviceContext, X1, Y1, X2, Y2, X3, Y3);
            this.Changed();
        }

        /// <summary>
        /// Unlike Draw, this ensures all four parts before the graphic draws into Rect; a null
        /// graphic does nothing.
        /// </summary>
        public void StretchDraw([In] TRect Rect, TGraphic Graphic)
        {
            if (Graphic != null)
            {
                this.Changing();
                this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
                Graphic.Draw(this, Rect);
                this.Changed();
            }

        }

        /// <summary>
        /// Needs the handle and font so the extent is measured with the current font; null text is
        /// measured as length 0.
        /// </summary>
        public TSize TextExtent([In] string Text)
        {
            TSize Result = default(TSize);
            TSize Size = default(TSize);
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid);
            Win32Native.GetTextExtentPoint32(this.deviceContext, Text, ((Text == null) ? 0 : Text.Length), out Size);
            Result = (Size);
            return Result;
        }

        public int TextHeight([In] string Text)
        {
            int Result = default(int);
            Result = (this.TextExtent(Text).Height);
            return Result;
        }

        /// <summary>
        /// In right-to-left orientation the start X moves right by the text width plus 1. The pen
        /// then ends at the adjusted X plus the width. For example, X = 10 and width 40 start at 51
        /// and leave the pen at 91. In left-to-right orientation the pen ends at 50.
        /// </summary>
        public void TextOut(int X, int Y, [In] string Text)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
            if (CanvasOrientation == TCanvasOrientation.coRightToLeft)
                X = X + (this.TextWidth(Text) + 1);
            // TextFlags is passed through unchanged, with no clipping rectangle and default
            // spacing.
            int Flags = this.textFlagBits;
            IntPtr one = IntPtr.Zero;
            string Text1 = Text;
            Win32Native.ExtTextOut(this.deviceContext, X, Y, Flags, one, Text1, (Text == null) ? 0 : Text.Length, null);
            int I = X;
            int W = this.TextWidth(Text);
            this.MoveTo(I + W, Y);
            this.Changed();
        }

        /// <summary>
        /// Each format ordinal from tfBottom to tfWordBreak whose bit is set in TextFormat adds its
        /// mask from FormatFlagMasks. This overload draws through the Handle property, which raises
        /// OnChanging and selects all tools; OnChange is never raised.
        /// </summary>
        public void TextRect(ref TRect Rect, ref string Text, [DefaultParameterValue(default(TTextFormat))] TTextFormat TextFormat)
        {
            int Format = 0;
            for (TTextFormats J = TTextFormats.tfBottom; J <= TTextFormats.tfWordBreak; J++)
            {
                if ((TextFormat & (TTextFormat)((uint)(1 << (byte)(J)))) != 0)
                    Format |= (int)TextFormatTables.FormatFlagMasks[((byte)J)];
            }

            // When bit 0x200 of TextFormat is set, the text goes through a StringBuilder with 4
            // spare characters. After DrawTextEx, the buffer content is copied back into Text.
            if ((int)((uint)TextFormat & 0x00000200) != 0)
            {
                StringBuilder Buf = new StringBuilder(((Text == null) ? null : Text), ((Text == null) ? 0 : Text.Length) + 4);
                uint Temp1 = this.Handle;
                StringBuilder Temp2 = Buf;
                string Temp3 = Text;
                Win32Native.DrawTextEx(Temp1, Temp2, ((Temp3 == null) ? 0 : Temp3.Length), ref Rect, unchecked((uint)Format), IntPtr.Zero);
                Text = Buf.ToString();
            }
            else
            {
                uint Temp4 = this.Handle;
                string Temp5 = Text;
                Win32Native.DrawTextEx(Temp4, Temp5, ((Temp5 == null) ? 0 : Temp5.Length), ref Rect, unchecked((uint)Format), IntPtr.Zero);
            }

        }

        /// <summary>
        /// Draws text clipped to Rect using ExtTextOut flag 4 (ETO_CLIPPED) plus TextFlags. Flag 2
        /// (ETO_OPAQUE) is added when the brush is not clear, which fills Rect with the background
        /// color. The right-to-left shift happens only when bit 128 is set.
        /// </summary>
        public void TextRect(TRect Rect, int X, int Y, [In] string Text)
        {
            this.Changing();
            this.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
            int Flags = 0 | 4 | 0 | this.textFlagBits;
            if (this.Brush.Style != TBrushStyle.bsClear)
                Flags |= 2;
            if ((this.textFlagBits & 128) != 0)
                if (CanvasOrientation == TCanvasOrientation.coRightToLeft)
                    X += this.TextWidth(Text) + 1;
            Win32Native.ExtTextOut(this.deviceContext, X, Y, Flags, ref Rect, Text, (Text == null) ? 0 : Text.Length, null);
            this.Changed();
        }

        public int TextWidth([In] string Text)
        {
            int Result = default(int);
            Result = (this.TextExtent(Text).Width);
            return Result;
        }

        /// <summary>
        /// Returns true only if the monitor was taken; in that case Unlock must be called later.
        /// </summary>
        public bool TryLock()
        {
            return Monitor.TryEnter(this);
        }

        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
        /// lock.
        /// </summary>
        public void Unlock()
        {
            Monitor.Exit(this);
        }

        [Browsable(false)]
        public TRect ClipRect
        {
            get
            {
                TRect Result = GetClipRect();
                return Result;
            }
        }

        /// <summary>
        /// Reading the handle raises OnChanging and selects all tools; setting it goes through
        /// SetHandle.
        /// </summary>
        [Browsable(false)]
        public uint Handle
        {
            [return: HDC]
            get
            {
                uint Result = AcquireHandle();
                return Result;
            }

            [param: HDC]
            set
            {
                SetHandle(value);
            }

        }

        [Browsable(false)]
        public TCanvasOrientation CanvasOrientation
        {
            get
            {
                TCanvasOrientation Result = ReadCanvasOrientation();
                return Result;
            }
        }

        /// <summary>
        /// Reads and writes go to the device context's current position, and each one ensures a
        /// handle first.
        /// </summary>
        [Browsable(false)]
        public TPoint PenPos
        {
            get
            {
                TPoint Result = GetPenPosition();
                return Result;
            }

            set
            {
                SetPenPosition(value);
            }

        }

        /// <summary>
        /// Exposed to other .NET languages as an indexer named Pixels; setting a pixel raises
        /// OnChanging and OnChange.
        /// </summary>
        [Browsable(false), System.Runtime.CompilerServices.IndexerName("Pixels")]
        public TColor this[int X, int Y]
        {
            get
            {
                TColor Result = GetPixelColor(X, Y);
                return Result;
            }

            set
            {
                SetPixelColor(X, Y, value);
            }

        }

        [Browsable(false)]
        public int TextFlags
        {
            get
            {
                int Result = textFlagBits;
                return Result;
            }

            set
            {
                textFlagBits = value;
            }

        }

        /// <summary>
        /// Synchronized instance methods lock this object, so they wait while another thread holds
        /// Lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            TNotifyEvent Result = changedHandler;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            changedHandler = Value;
        }

        /// <summary>
        /// Holds a single handler: add replaces the current one, and remove clears it only when the
        /// stored delegate is the same object that was passed.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnChange() == (object)value)
                    set_OnChange(null);
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChanging()
        {
            TNotifyEvent Result = changingHandler;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChanging(TNotifyEvent Value)
        {
            changingHandler = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnChange, applied to the handler raised before drawing.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChanging(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnChanging() == (object)value)
                    set_OnChanging(null);
            }

        }

        [Browsable(true)]
        public TBrush Brush
        {
            get
            {
                TBrush Result = brushObject;
                return Result;
            }

            set
            {
                SetBrush(value);
            }

        }

        /// <summary>
        /// The default 13369376 equals 0x00CC0020, the same code passed as the first raster
        /// operation in BrushCopy.
        /// </summary>
        [Browsable(true), DefaultValue(13369376)]
        public int CopyMode
        {
            get
            {
                int Result = copyModeValue;
                return Result;
            }

            set
            {
                copyModeValue = value;
            }

        }

        [Browsable(true)]
        public TFont Font
        {
            get
            {
                TFont Result = fontObject;
                return Result;
            }

            set
            {
                SetFont(value);
            }

        }

        [Browsable(true)]
        public TPen Pen
        {
            get
            {
                TPen Result = penObject;
                return Result;
            }

            set
            {
                SetPen(value);
            }

        }

        /// <summary>
        /// AssignTo, DefineProperties and GetOwner hand the work to TPersistentHelper; the explicit
        /// interface members forward to these virtuals so overrides are reached through the
        /// interface too.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IDesignPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            MarshalByRefObject Result = TPersistentHelper.GetOwner(this);
            return Result;
        }

        MarshalByRefObject IDesignPersistent.GetOwner()
        {
            MarshalByRefObject Result = default(MarshalByRefObject);
            Result = this.GetOwner();
            return Result;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            string Result = default(string);
            Result = (TPersistentHelper.GetNamePath(this));
            return Result;
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify Result = default(IDesignerNotify);
            Result = (TPersistentHelper.GetRootDesigner(this));
            return Result;
        }

        /// <summary>
        /// Freeing is handed to TObjectHelper with this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = default(ClassReference);
            Result = (TObjectHelper.ClassType(this));
            return Result;
        }

        /// <summary>
        /// Class-level methods take the metaclass as Self and pass it to TObjectHelper; TMethod(4)
        /// marks them as methods that act on the class rather than an instance.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TCanvas.CanvasClass Self)
        {
            string Result = default(string);
            Result = (TObjectHelper.ClassName(Self));
            return Result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(TCanvas.CanvasClass Self, [In] string Name)
        {
            bool Result = default(bool);
            Result = (TObjectHelper.ClassNameIs(Self, Name));
            return Result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TCanvas.CanvasClass Self)
        {
            ClassReference Result = default(ClassReference);
            Result = (TObjectHelper.ClassParent(Self));
            return Result;
        }

        [TMethod(4)]
        public static Type ClassInfo(TCanvas.CanvasClass Self)
        {
            Type Result = default(Type);
            Result = (TObjectHelper.ClassInfo(Self));
            return Result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(TCanvas.CanvasClass Self, ClassReference AClass)
        {
            bool Result = default(bool);
            Result = (TObjectHelper.InheritsFrom(Self, AClass));
            return Result;
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(TCanvas.CanvasClass Self, [In] string AName)
        {
            MemberInfo Result = default(MemberInfo);
            Result = (TObjectHelper.MethodAddress(Self, AName));
            return Result;
        }

        [TMethod(4)]
        public static string MethodName(TCanvas.CanvasClass Self, MemberInfo ACode)
        {
            string Result = default(string);
            Result = (TObjectHelper.MethodName(Self, ACode));
            return Result;
        }

        public object FieldAddress([In] string AName)
        {
            object Result = default(object);
            Result = (TObjectHelper.FieldAddress(this, AName));
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Set by Dispose so a second call skips cleanup.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Forces the Graphics static constructor before TCanvas is used, since Dispose and
        /// ResetSelectedObjects use Graphics' shared list and handles.
        /// </summary>
        static TCanvas()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
        }

    }

}
