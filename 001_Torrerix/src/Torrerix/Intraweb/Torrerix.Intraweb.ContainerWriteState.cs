/*
 * Internal mutable struct bundling a container context, a header-written flag and a render stream.
 */
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct ContainerWriteState
	{
		public ContainerContext AContainerContext;

		public bool LHeaderHasBeenWritten;

		public RenderStream AStream;
	}
}
