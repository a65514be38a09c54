/*
 * Wraps a System.Drawing.Graphics as a VCL-style canvas and publishes the device context of that
 * Graphics as the canvas Handle. After each assignment to Graphics, Handle holds a context taken
 * from the new object, or zero when null is assigned, and any context from the previous object has
 * been released. Dispose releases the context and frees the Graphics before the base canvas
 * cleanup. The nested metaclass lets the class system create instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.NETBaseControlUnit")]
    public class ControlCanvas : Elrevia.Vcl.TCanvas {
        internal System.Drawing.Graphics canvasGraphics;
        internal NETBaseControl canvasControl;

        internal void SetControl([In] NETBaseControl control) {
            this.canvasControl = control;
        }

        /// <summary>
        /// Releases the context of the Graphics currently held before the field is overwritten,
        /// because the release must go to the same object that gave out the handle. Passing null
        /// leaves Handle at zero.
        /// </summary>
        internal void SetGraphics([In] System.Drawing.Graphics graphics) {
            if (graphics == null) {
                if (this.canvasGraphics != null) {
                    this.canvasGraphics.ReleaseHdc(new IntPtr((long)this.Handle));
                }
                this.Handle = 0u;
            }
            else {
                if (this.canvasGraphics != null) {
                    this.canvasGraphics.ReleaseHdc(new IntPtr((long)this.Handle));
                }
                this.Handle = (uint)graphics.GetHdc().ToInt32();
            }
            this.canvasGraphics = graphics;
        }

        public ControlCanvas() : base() {
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls do nothing. The context is released before the
        /// Graphics is freed.
        /// </summary>
        public override void Dispose() {
            if (!this.Disposed_) {
                if (this.canvasGraphics != null) {
                    this.canvasGraphics.ReleaseHdc(new IntPtr((long)this.Handle));
                    // FreeAndNil takes an object by reference, so a local copy is passed in and
                    // the nil result is written back to clear the field.
                    object graphics = this.canvasGraphics;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref graphics);
                    this.canvasGraphics = graphics as System.Drawing.Graphics;
                }
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        [Browsable(false)]
        public System.Drawing.Graphics Graphics {
            get {
                System.Drawing.Graphics c = this.canvasGraphics;
                return c;
            }
            [param: In]
            set {
                this.SetGraphics(value);
            }
        }

        [Browsable(false)]
        public NETBaseControl Control {
            get {
                NETBaseControl c = this.canvasControl;
                return c;
            }
            [param: In]
            set {
                this.SetControl(value);
            }
        }

        /// <summary>
        /// Runs the static initialization of NETBaseControlUnit before this class is first used.
        /// </summary>
        static ControlCanvas() {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETBaseControlUnit).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ControlCanvasClass : Elrevia.Vcl.TCanvas.CanvasClass {
            public static ControlCanvasClass cur;
            public ControlCanvasClass() {
                FInstanceTypeHandle = typeof(ControlCanvas).TypeHandle;
                FClassParent = Elrevia.Vcl.TCanvas.CanvasClass.Metaclass;
            }
            static ControlCanvasClass() {
                cur = new ControlCanvasClass();
                RuntimeHelpers.RunClassConstructor(typeof(ControlCanvas).TypeHandle);
            }
            public override object CreateInstance() {
                return new Torrerix.Intraweb.ControlCanvas();
            }
        }
    }
}
