/*
 * Groups a time, size, attributes, name, excluded attributes, a find handle and raw find data into
 * one value type. Its static constructor runs SysUtils's static constructor before the struct is
 * first used.
 */
namespace Elrevia.Vcl
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TSearchRec
	{
		public int Time;
		public int Size;
		public int Attr;
		public string Name;
		public int ExcludeAttr;
		public int FindHandle;
		public _WIN32_FIND_DATA FindData;

		static TSearchRec()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
		}
	}
}
