using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	public partial class TFileStream
	{
		/// <summary>
		/// The metaclass of TFileStream under the name the derived stream classes give it.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class hj : TFileStreamClass
		{
			public static TFileStreamClass cqx { get { return TFileStreamClass.Instance; } }
		}
	}
}
