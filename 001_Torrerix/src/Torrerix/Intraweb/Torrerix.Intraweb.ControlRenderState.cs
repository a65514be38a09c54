/*
 * Internal mutable struct grouping a container context, the control and component interfaces, the
 * GWML flag, a WAP post tag, a page context, a header-written flag and a stream.
 */
using Elrevia.Vcl;
using System.Drawing.Imaging;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct ControlRenderState
	{
		public ContainerContext AContainerContext;

		public IIWBaseWAPControl LControl;

		public IIWBaseWAPComponent LComponent;

		public bool GWML;

		public WAPTag LPostTag;

		public PageContextWAP LContext;

		public bool LHeaderHasBeenWritten;

		public RenderStream AStream;
	}
}
