/*
 * Rectangle and point helpers that pass their arguments to methods of TRect, TPoint and
 * TSmallPoint and return the result unchanged, plus three-way comparison constants and a shared
 * all-zero rectangle. Nearly every method is a single forwarding call, so whether edges count as
 * inside, or what makes a rectangle empty, is settled by those types and not here. The static
 * constructor sets EmptyRect, forces the class constructor of Elrevia.Delphi.Units.System to run,
 * then calls EnsureInitialized.
 */
namespace Elrevia.Vcl.Units
{
	public sealed class Types
	{
		/// <summary>
		/// The three comparison results are -1, 0 and 1, but EqualsValue is a byte while the other
		/// two are sbyte, so combining them in one expression promotes to int.
		/// </summary>
		public const sbyte LessThanValue = (sbyte)-1;
		
		
		public const byte EqualsValue = (byte)0;
		
		
		public const sbyte GreaterThanValue = (sbyte)1;
		
		/// <summary>
		/// Holds a rectangle with all four edges zero once the static constructor has run; the
		/// field is writable, so an assignment anywhere changes it for every later reader.
		/// </summary>
		public static TRect EmptyRect;
		
		static Types()
		{
			TRect rect = new TRect();
			rect.Left = 0;
			rect.Right = 0;
			rect.Top = 0;
			rect.Bottom = 0;
			EmptyRect = rect;
			// Makes the static constructor of Elrevia.Delphi.Units.System run now if it has not
			// already; the runtime runs a class constructor at most once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			EnsureInitialized();
		}
		
		public static bool EqualRect([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
		{
			bool result;
			
			result = R1.Equals(R2);
			return result;
		}
		
		/// <summary>
		/// Edges come in the order left, top, right, bottom; Bounds takes a width and height
		/// instead.
		/// </summary>
		public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom)
		{
			TRect result;
			
			result = TRect.Create(ALeft, ATop, ARight, ABottom);
			return result;
		}
		
		public static TRect Rect([System.Runtime.InteropServices.In] TPoint ATopLeft, [System.Runtime.InteropServices.In] TPoint ABottomRight)
		{
			TRect result;
			
			result = TRect.Create(ATopLeft, ABottomRight);
			return result;
		}
		
		public static bool PtInRect([System.Runtime.InteropServices.In] TRect ARect, [System.Runtime.InteropServices.In] TPoint P)
		{
			bool result;
			
			result = ARect.Contains(P);
			return result;
		}
		
		public static bool PtInRect([System.Runtime.InteropServices.In] TRect ARect, int ALeft, int ATop)
		{
			bool result;
			
			result = ARect.Contains(ALeft, ATop);
			return result;
		}
		
		/// <summary>
		/// Calls R1.Contains(R2), so the enclosing rectangle is the first argument.
		/// </summary>
		public static bool RectInRect([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
		{
			bool result;
			
			result = R1.Contains(R2);
			return result;
		}
		
		/// <summary>
		/// ARect gets whatever GetIntersect writes, and the returned flag is GetIntersect's own
		/// result.
		/// </summary>
		public static bool IntersectRect(out TRect ARect, [System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
		{
			bool result;
			
			result = R1.GetIntersect(R2, out ARect);
			return result;
		}
		
		public static bool UnionRect(out TRect ARect, [System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
		{
			bool result;
			
			result = R1.GetUnion(R2, out ARect);
			return result;
		}
		
		public static bool IsRectEmpty([System.Runtime.InteropServices.In] TRect ARect)
		{
			bool result;
			
			result = ARect.IsEmpty();
			return result;
		}
		
		/// <summary>
		/// Replaces the caller's rectangle with the one GetOffset returns and always returns true,
		/// so the result carries no failure signal.
		/// </summary>
		public static bool OffsetRect(ref TRect ARect, int DX, int DY)
		{
			bool result;
			ARect = ARect.GetOffset(DX, DY);
			result = true;
			return result;
		}
		
		public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			TRect result;
			
			result = TRect.Bounds(ALeft, ATop, AWidth, AHeight);
			return result;
		}
		
		public static TPoint CenterPoint([System.Runtime.InteropServices.In] TRect ARect)
		{
			TPoint result;
			
			result = ARect.GetCenterPoint();
			return result;
		}
		
		public static TPoint Point(int AX, int AY)
		{
			TPoint result;
			
			result = TPoint.Create(AX, AY);
			return result;
		}
		
		public static TSmallPoint SmallPoint(short AX, short AY)
		{
			TSmallPoint result;
			
			result = TSmallPoint.Create(AX, AY);
			return result;
		}
		
		/// <summary>
		/// Takes one uint instead of two shorts; how that value becomes X and Y is decided by
		/// TSmallPoint.Create(uint).
		/// </summary>
		public static TSmallPoint SmallPoint(uint XY)
		{
			TSmallPoint result;
			
			result = TSmallPoint.Create(XY);
			return result;
		}
		
		public static bool PointsEqual([System.Runtime.InteropServices.In] TPoint P1, [System.Runtime.InteropServices.In] TPoint P2)
		{
			bool result;
			
			result = P1.Equals(P2);
			return result;
		}
		
		public static bool PointsEqual([System.Runtime.InteropServices.In] TSmallPoint P1, [System.Runtime.InteropServices.In] TSmallPoint P2)
		{
			bool result;
			
			result = P1.Equals(P2);
			return result;
		}
		
		public static bool InvalidPoint(int X, int Y)
		{
			bool result;
			
			result = TPoint.Create(X, Y).IsInvalid();
			return result;
		}
		
		public static bool InvalidPoint([System.Runtime.InteropServices.In] TPoint At)
		{
			bool result;
			
			result = At.IsInvalid();
			return result;
		}
		
		public static bool InvalidPoint([System.Runtime.InteropServices.In] TSmallPoint At)
		{
			bool result;
			
			result = At.IsInvalid();
			return result;
		}
		
		/// <summary>
		/// Has an empty body; calling it from other code only makes sure the static constructor
		/// above has run.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
	}
}
