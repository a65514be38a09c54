/*
 * Defines an abstract byte stream whose descendants supply only SetSize, Read, Write and Seek, and
 * builds everything else on those four. Position and size queries go through Seek. Typed reads and
 * writes pack integers least-significant byte first. The checked ReadBuffer and WriteBuffer
 * variants throw when a different number of bytes moves than was asked, and copying between
 * streams is done in chunks. Components are streamed either bare or wrapped in a resource header.
 * The Count overloads transfer at most the natural width of the type and step past any surplus
 * with SkipForward instead of reading or writing it, while implicit conversions bridge to
 * System.IO.Stream through wrapper classes.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Abstract stream base. A descendant's Seek must return the resulting absolute position,
	/// because Position, Size and SkipForward take their answers from that return value and keep no
	/// state of their own.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public abstract class TStream
	{
		/// <summary>
		/// Called by the Size setter; the descendant decides how growing or shrinking is carried
		/// out.
		/// </summary>
		protected internal abstract void SetSize(long NewSize);

		/// <summary>
		/// The descendant fills Buffer from Offset with up to Count bytes and returns how many it
		/// actually read. The typed Read overloads pass this count on, and the ReadBuffer checks
		/// compare against it.
		/// </summary>
		public abstract int Read(ref byte[] Buffer, int Offset, int Count);

		/// <summary>
		/// Returns the number of bytes written from Buffer starting at Offset. WriteBuffer compares
		/// this with the requested count to decide whether to throw EWriteError.
		/// </summary>
		public abstract int Write([System.Runtime.InteropServices.InAttribute()] byte[] Buffer, int Offset, int Count);

		/// <summary>
		/// Must return the new position measured from the start of the stream. A seek of 0 from
		/// soCurrent is used throughout as a position query that does not move the stream.
		/// </summary>
		public abstract long Seek([System.Runtime.InteropServices.InAttribute()] long Offset, TSeekOrigin Origin);

		/// <summary>
		/// Asks Seek to move zero bytes from the current place, which leaves the stream where it is
		/// and returns the current absolute position.
		/// </summary>
		internal long GetPosition()
		{
			long Result;
			Result = this.Seek(0L, TSeekOrigin.soCurrent);
			return Result;
		}

		/// <summary>
		/// Seeks from the beginning, so Value is an absolute offset; the returned position is
		/// discarded.
		/// </summary>
		internal void SetPosition([System.Runtime.InteropServices.InAttribute()] long Value)
		{
			this.Seek(Value, TSeekOrigin.soBeginning);
		}

		/// <summary>
		/// Finds the size by seeking to the end and taking the returned position, then seeks back
		/// to the saved position. The restore step is what keeps a Size query from moving the
		/// stream.
		/// </summary>
		internal long GetSize()
		{
			long Result;
			long Pos;
			Pos = this.Seek(0L, TSeekOrigin.soCurrent);
			Result = this.Seek(0L, TSeekOrigin.soEnd);
			this.Seek(Pos, TSeekOrigin.soBeginning);
			return Result;
		}

		/// <summary>
		/// Moves forward by Offset bytes without transferring data and returns how far the position
		/// actually changed: the new position from Seek minus the old one, both narrowed to int.
		/// Example: at position 10, SkipForward(6) returns 16 - 10 = 6 when Seek lands at 16. The
		/// typed Count overloads add this to their byte count, so a full skip makes the total equal
		/// Count.
		/// </summary>
		internal int SkipForward(int Offset)
		{
			int Result;
			int Pos;
			Pos = (int)(this.Position);
			Result = (int)((long)(this.Seek(Offset, TSeekOrigin.soCurrent)) - Pos);
			return Result;
		}

		/// <summary>
		/// Reads into Buffer from its start; the typed overloads below route through this with a
		/// scratch array sized to the value.
		/// </summary>
		public int Read(ref byte[] Buffer, int Count)
		{
			int Result;
			Result = this.Read(ref Buffer, 0, Count);
			return Result;
		}

		/// <summary>
		/// A one-element scratch array is needed because the abstract Read works on arrays. If
		/// nothing is read, Buffer becomes 0 because the fresh array is zero-filled.
		/// </summary>
		public int Read(ref byte Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			Result = this.Read(ref Buf, 1);
			Buffer = Buf[0];
			return Result;
		}

		/// <summary>
		/// Reads the first byte of a Count-byte field and skips the rest, so a byte stored in a
		/// wider slot is read without losing the stream's alignment. Count 0 reads nothing, leaves
		/// Buffer unchanged and returns 0. Example: Count 4 reads one byte, skips 3, and returns 1
		/// + 3 = 4 when both steps succeed.
		/// </summary>
		public int Read(ref byte Buffer, int Count)
		{
			int Result = default(int);

			byte[] Buf = new byte[1];

			if (Count == 0)
			{
				Result = 0;
			}
			else
			{
				Result = this.Read(ref Buf, 1);
				if (Count > 1)
				{
					Result += this.SkipForward((int)(Count - 1));
				}
				Buffer = Buf[0];
			}

			return Result;
		}

		/// <summary>
		/// Any nonzero byte becomes true; only 0 becomes false.
		/// </summary>
		public int Read(ref bool Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			Result = this.Read(ref Buf, 1);
			Buffer = Buf[0] != 0;
			return Result;
		}

		/// <summary>
		/// Same shape as the Count form for byte. One byte decides the value, the remaining Count -
		/// 1 bytes are skipped, and Count 0 leaves Buffer untouched.
		/// </summary>
		public int Read(ref bool Buffer, int Count)
		{
			int Result = default(int);

			byte[] Buf = new byte[1];


			if (Count == 0)
				Result = 0;
			else
			{
				Result = this.Read(ref Buf, 1);
				if (Count > 1)
				{
					Result += this.SkipForward((int)(Count - 1));
				}
				Buffer = Buf[0] != 0;
			}

			return Result;
		}

		/// <summary>
		/// Assembles a UTF-16 code unit from two bytes, low byte first. Example: bytes 0x41, 0x00
		/// give 0x0041.
		/// </summary>
		public int Read(ref char Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;
			Result = this.Read(ref Buf, 2);
			b0 = Buf[0]; b1 = Buf[1];
			Buffer = (char)(b0 | (b1 << 8));
			return Result;
		}

		/// <summary>
		/// Reads min(Count, 2) bytes and skips any surplus. With Count 1 only the low byte is
		/// filled, because Buf[1] is zeroed before the read.
		/// </summary>
		public int Read(ref char Buffer, int Count)
		{
			int Result = 0;
			int BytesToCover = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;

			Result = 0;

			// A field wider than a char keeps only its first two bytes; BytesToCover records how
			// many bytes to step over afterwards.
			if (Count > 2)
			{
				BytesToCover = Count - 2;
				Count = 2;
			}

			// The body runs at most once because of the break, so the loop acts as a guard. When
			// Count is 0 it does nothing, leaving Buffer unchanged and the result 0.
			while (Count != 0)
			{
				Buf[1] = 0;
				// Result is assigned here, not added to; the skip below is then added, so Count 6
				// gives 2 + 4 = 6 when everything succeeds.
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				Buffer = (char) (b0 | (b1 << 8));
				if (BytesToCover != 0)
					Result += this.SkipForward(BytesToCover);
				break;
			}

			return Result;
		}

		/// <summary>
		/// An AnsiChar is read as one raw byte.
		/// </summary>
		public int Read(ref Elrevia.Delphi.AnsiChar Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			Result = this.Read(ref Buf, 1);
			Buffer = (Elrevia.Delphi.AnsiChar)Buf[0];
			return Result;
		}

		/// <summary>
		/// Count form for AnsiChar: one byte is read and Count - 1 bytes are skipped. Count 0
		/// leaves Buffer unchanged.
		/// </summary>
		public int Read(ref Elrevia.Delphi.AnsiChar Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[1];

			if (Count != 0)
			{
				Result = this.Read(ref Buf, 1);
				if (Count > 1)
					Result += this.SkipForward((int)(Count - 1));
				Buffer = (Elrevia.Delphi.AnsiChar)Buf[0];
			}
			else
				Result = 0;

			return Result;
		}

		/// <summary>
		/// The byte's bit pattern is reinterpreted, so 0xFF reads as -1.
		/// </summary>
		public int Read(ref sbyte Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			Result = this.Read(ref Buf, 1);
			Buffer = (sbyte)(Buf[0]);
			return Result;
		}

		/// <summary>
		/// Count form for sbyte, using the same one-byte read and skip.
		/// </summary>
		public int Read(ref sbyte Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[1];

			if (Count != 0)
			{
				Result = this.Read(ref Buf, 1);
				if (Count > 1)
					Result += this.SkipForward((int)(Count - 1));
				Buffer = (sbyte)(Buf[0]);
			}
			else
				Result = 0;

			return Result;
		}

		/// <summary>
		/// Little-endian 16-bit read. The cast to short reinterprets bit 15 as the sign, so bytes
		/// 0xFE, 0xFF give -2.
		/// </summary>
		public int Read(ref short Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;
			Result = this.Read(ref Buf, 2);
			b0 = Buf[0]; b1 = Buf[1];
			Buffer = (short) (b0 | (b1 << 8));
			return Result;
		}

		/// <summary>
		/// Count form for short: at most two bytes are read and the rest are skipped. With Count 1
		/// the high byte stays 0, so a single 0xFF byte gives 255, not -1.
		/// </summary>
		public int Read(ref short Buffer, int Count)
		{
			int Result = 0;
			int BytesToCover = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;

			Result = 0;

			if (Count > 2)
			{
				BytesToCover = Count - 2;
				Count = 2;
			}

			while (Count != 0)
			{
				Buf[1] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				Buffer = (short)(b0 | (b1 << 8));
				if (BytesToCover != 0)
					Result += this.SkipForward(BytesToCover);
				break;
			}

			return Result;
		}

		/// <summary>
		/// Unsigned 16-bit read, low byte first; bytes 0x34, 0x12 give 0x1234.
		/// </summary>
		public int Read(ref ushort Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;
			Result = this.Read(ref Buf, 2);
			b0 = Buf[0]; b1 = Buf[1];
			Buffer = (ushort)(b0 | (b1 << 8));
			return Result;
		}

		/// <summary>
		/// Count form for ushort: reads min(Count, 2) bytes into a buffer whose high byte is
		/// cleared, then skips any bytes past the second.
		/// </summary>
		public int Read(ref ushort Buffer, int Count)
		{
			int Result = 0;
			int BytesToCover = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;

			Result = 0;

			if (Count > 2)
			{
				BytesToCover = Count - 2;
				Count = 2;
			}

			while (Count != 0)
			{
				Buf[1] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				Buffer = (ushort)(b0 | (b1 << 8));
				if (BytesToCover != 0)
					Result += this.SkipForward(BytesToCover);
				break;
			}

			return Result;
		}

		/// <summary>
		/// Little-endian 32-bit read, assembled in two steps. Shifting byte 3 left by 24 in int
		/// arithmetic puts its top bit into the sign bit. Example: bytes 78 56 34 12 give
		/// 0x12345678.
		/// </summary>
		public int Read(ref int Buffer)
		{
			int Result = 0;
			int ToInt;
			byte[] Buf = new byte[4];
			byte b0, b1;
			Result = this.Read(ref Buf, 4);
			b0 = Buf[0]; b1 = Buf[1];
			ToInt = (int)(b0 | (b1 << 8) | (Buf[2] << 16));
			Buffer = (int)(ToInt | (Buf[3] << 24));
			return Result;
		}

		/// <summary>
		/// Count form for int: reads up to four bytes and skips the excess.
		/// </summary>
		public int Read(ref int Buffer, int Count)
		{
			int Result = 0;
			int ToCover;
			byte[] Buf = new byte[4];
			byte b0, b1;

			ToCover = 0;
			if (Count > 4)
			{
				ToCover = Count - 4;
				Count = 4;
			}
			while (Count != 0)
			{
				// Bytes 1 to 3 are cleared before the read so that positions beyond Count stay
				// zero and a short field is zero-extended. Example: Count 2 with bytes 0xFF, 0x7F
				// gives 0x7FFF.
				Buf[1] = 0;
				Buf[2] = 0;
				Buf[3] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				int ToInt = (int)(b0 | (b1 << 8) | (Buf[2] << 16));
				Buffer = (int)((int)(ToInt) | (Buf[3] << 24));
				if (ToCover != 0)
				{
					Result += this.SkipForward(ToCover);
				}
				break;
			}

			return Result;
		}

		/// <summary>
		/// Unsigned 32-bit read. Byte 3 is widened to uint before shifting, so its top bit does not
		/// pass through int sign arithmetic.
		/// </summary>
		public int Read(ref uint Buffer)
		{
			int Result = 0;
			uint ToInt;
			byte[] Buf = new byte[4];
			byte b0, b1;
			Result = this.Read(ref Buf, 4);
			b0 = Buf[0]; b1 = Buf[1];
			ToInt = (uint)(b0 | (b1 << 8) | (Buf[2] << 16));
			Buffer = (uint)(ToInt | ((uint)(Buf[3]) << 24));
			return Result;
		}

		/// <summary>
		/// Count form for uint: up to four bytes are read with the upper ones pre-cleared, and the
		/// surplus is skipped.
		/// </summary>
		public int Read(ref uint Buffer, int Count)
		{
			int Result = 0;
			int ToCover;
			uint ToInt;
			byte[] Buf = new byte[4];
			byte b0, b1;

			ToCover = 0;
			if (Count > 4)
			{
				ToCover = Count - 4;
				Count = 4;
			}
			while (Count != 0)
			{
				Buf[1] = 0;
				Buf[2] = 0;
				Buf[3] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				ToInt = (uint)(b0 | (b1 << 8) | (Buf[2] << 16));
				Buffer = (uint)(ToInt | ((uint)(Buf[3]) << 24));
				if (ToCover != 0)
				{
					Result += this.SkipForward(ToCover);
				}
				break;
			}

			return Result;
		}

		/// <summary>
		/// Little-endian 64-bit read. Bytes 3 onward are cast to long before shifting for two
		/// reasons. An int shift of 32 or more uses only the low five bits of the shift count, and
		/// byte 3 shifted by 24 as an int could turn negative and sign-extend when widened.
		/// </summary>
		public int Read(ref long Buffer)
		{
			int Result = 0;
			long ToInt;
			byte[] Buf = new byte[8];
			byte b0, b1;
			Result = this.Read(ref Buf, 8);
			b0 = Buf[0]; b1 = Buf[1];
			ToInt = (long)((long)(b0 | (b1 << 8)) | (Buf[2] << 16));
			b0 = Buf[3]; b1 = Buf[4];
			ToInt = (long)(ToInt | ((long)(b0) << 24) | ((long)(b1) << 32) | ((long)(Buf[5]) << 40));
			Buffer = (long)(ToInt | ((long)(Buf[6]) << 48) | ((long)(Buf[7]) << 56));
			return Result;
		}

		/// <summary>
		/// Count form for long: reads min(Count, 8) bytes into a buffer whose bytes 1 to 7 are
		/// cleared, and skips anything past eight bytes. Example: a 4-byte field 01 00 00 00 gives
		/// 1.
		/// </summary>
		public int Read(ref long Buffer, int Count)
		{
			int Result = 0;
			int ToCover;
			long ToInt;
			byte[] Buf = new byte[8];
			byte b0, b1;

			ToCover = 0;
			if (Count > 8)
			{
				ToCover = Count - 8;
				Count = 8;
			}
			while (Count != 0)
			{
				Buf[1] = 0;
				Buf[2] = 0;
				Buf[3] = 0;
				Buf[4] = 0;
				Buf[5] = 0;
				Buf[6] = 0;
				Buf[7] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				ToInt = (long)((long)(b0 | (b1 << 8)) | (Buf[2] << 16));
				b0 = Buf[3]; b1 = Buf[4];
				ToInt = (long)(ToInt | ((long)(b0) << 24) | ((long)(b1) << 32) | ((long)(Buf[5]) << 40));
				Buffer = (long)(ToInt | ((long)(Buf[6]) << 48) | ((long)(Buf[7]) << 56));
				if (ToCover != 0)
				{
					Result += this.SkipForward(ToCover);
				}
				break;
			}

			return Result;
		}

		/// <summary>
		/// Unsigned 64-bit little-endian read; every byte from index 2 on is widened to ulong
		/// before shifting.
		/// </summary>
		public int Read(ref ulong Buffer)
		{
			int Result = 0;
			ulong ToInt;
			byte[] Buf = new byte[8];
			byte b0, b1;
			Result = this.Read(ref Buf, 8);
			b0 = Buf[0]; b1 = Buf[1];
			ToInt = (ulong)((ulong)(b0 | (b1 << 8)) | ((ulong)(Buf[2]) << 16));
			b0 = Buf[3]; b1 = Buf[4];
			ToInt = (ulong)(ToInt | ((ulong)(b0) << 24) | ((ulong)(b1) << 32) | ((ulong)(Buf[5]) << 40));
			Buffer = (ulong)(ToInt | ((ulong)(Buf[6]) << 48) | ((ulong)(Buf[7]) << 56));
			return Result;
		}

		/// <summary>
		/// Count form for ulong, following the same clamp, read and skip pattern as the long
		/// version.
		/// </summary>
		public int Read(ref ulong Buffer, int Count)
		{
			int Result = 0;
			int ToCover;
			ulong ToInt;
			byte[] Buf = new byte[8];
			byte b0, b1;

			ToCover = 0;
			if (Count > 8)
			{
				ToCover = Count - 8;
				Count = 8;
			}
			while (Count != 0)
			{
				Buf[1] = 0;
				Buf[2] = 0;
				Buf[3] = 0;
				Buf[4] = 0;
				Buf[5] = 0;
				Buf[6] = 0;
				Buf[7] = 0;
				Result = this.Read(ref Buf, Count);
				b0 = Buf[0]; b1 = Buf[1];
				ToInt = (ulong)((ulong)(b0 | (b1 << 8)) | ((ulong)(Buf[2]) << 16));
				b0 = Buf[3]; b1 = Buf[4];
				ToInt = (ulong)(ToInt | ((ulong)(b0) << 24) | ((ulong)(b1) << 32) | ((ulong)(Buf[5]) << 40));
				Buffer = (ulong)(ToInt | ((ulong)(Buf[6]) << 48) | ((ulong)(Buf[7]) << 56));
				if (ToCover != 0)
				{
					Result += this.SkipForward(ToCover);
				}
				break;
			}

			return Result;
		}

		/// <summary>
		/// Uses BitConverter, which follows the machine's byte order, rather than the explicit
		/// low-byte-first packing of the integer reads.
		/// </summary>
		public int Read(ref float Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[4];
			Result = this.Read(ref Buf, 4);
			Buffer = System.BitConverter.ToSingle(Buf, 0);
			return Result;
		}

		/// <summary>
		/// Only an exact 4-byte field is decoded. Any other Count sets Buffer to 0.0, skips Count
		/// bytes and returns the skip distance. So Count 0 returns 0 with Buffer zeroed, unlike the
		/// integer overloads, which leave Buffer unchanged.
		/// </summary>
		public int Read(ref float Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[4];

			if (Count == 4)
			{
				Result = this.Read(ref Buf, 4);
				Buffer = System.BitConverter.ToSingle(Buf, 0);
			}
			else
			{
				Buffer = (float)(0.0f);
				Result = this.SkipForward(Count);
			}

			return Result;
		}

		public int Read(ref double Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[8];
			Result = this.Read(ref Buf, 8);
			Buffer = System.BitConverter.ToDouble(Buf, 0);
			return Result;
		}

		/// <summary>
		/// Only Count 8 decodes a value; any other width zeroes Buffer and skips Count bytes.
		/// </summary>
		public int Read(ref double Buffer, int Count)
		{
			int Result = 0;
			if (Count == 8)
			{
				byte[] Buf = new byte[8];
				Result = this.Read(ref Buf, 8);
				Buffer = System.BitConverter.ToDouble(Buf, 0);
			}
			else
			{
				Buffer = (double)(0.0d);
				Result = this.SkipForward(Count);
			}

			return Result;
		}

		/// <summary>
		/// Reads a 10-byte extended-precision field and converts it to double through
		/// ExtendedAsBytesToDouble. It returns the byte count, which ReadExtendedBuffer expects to
		/// be 10.
		/// </summary>
		public int ReadExtended([Elrevia.Delphi.Extended] ref double Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[10];
			Result = this.Read(ref Buf, 10);
			Buffer = Elrevia.Delphi.Units.System.ExtendedAsBytesToDouble(Buf);
			return Result;
		}

		/// <summary>
		/// Count selects the layout: 8 reads a plain double and 10 reads the extended form. Any
		/// other width yields 0.0 and skips Count bytes.
		/// </summary>
		public int ReadExtendedCount([Elrevia.Delphi.Extended] ref double Buffer, int Count)
		{
			int Result = 0;
			if (Count == 8)
				Result = this.Read(ref Buffer);
			else if (Count == 10)
			{
				byte[] Buf = new byte[10];
				Result = this.Read(ref Buf, 10);
				Buffer = Elrevia.Delphi.Units.System.ExtendedAsBytesToDouble(Buf);
			}
			else
			{
				Buffer = (double)(0.0d);
				Result = this.SkipForward(Count);
			}
			return Result;
		}

		/// <summary>
		/// Writes Count bytes from the start of Buffer; the typed Write overloads hand their
		/// scratch arrays to this.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] byte[] Buffer, int Count)
		{
			int Result;
			Result = this.Write(Buffer, 0, Count);
			return Result;
		}

		/// <summary>
		/// Wraps the byte in a one-element array; the return value is what WriteBuffer(byte)
		/// compares with 1.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] byte Buffer)
		{
			int Result;
			byte[] Buf = new byte[1];
			Buf[0] = Buffer;
			Result = this.Write(Buf, 1);
			return Result;
		}

		/// <summary>
		/// Writes the byte into the first position of a Count-byte field and moves past the rest
		/// with SkipForward, so those bytes are not written by this call. Example: Count 3 writes
		/// one byte and skips 2, returning 3 when both steps succeed. Count 0 returns whatever
		/// Write reports for zero bytes.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] byte Buffer, int Count)
		{
			int Result = default(int);
			byte[] Buf = new byte[1];
			int NumCopied = 0;
			NumCopied = Count;
			if (NumCopied > 1)
				NumCopied = 1;
			Buf[0] = Buffer;
			Result = this.Write(Buf, NumCopied);
			if (NumCopied < Count)
				Result += this.SkipForward((int)(Count - NumCopied));

			return Result;
		}

		/// <summary>
		/// true is stored as byte 1 and false as byte 0.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] bool Buffer)
		{
			int Result;
			byte[] Buf = new byte[1];
			Buf[0] = (byte)(Buffer ? 1 : 0);
			Result = this.Write(Buf, 1);
			return Result;
		}

		/// <summary>
		/// Count form for bool: at most one byte is written and the surplus is skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] bool Buffer, int Count)
		{
			int Result = default(int);
			byte[] Buf = new byte[1];
			int NumCopied = 0;
			NumCopied = Count;
			if (NumCopied > 1)
				NumCopied = 1;
			Buf[0] = (byte)(Buffer ? 1 : 0);
			Result = this.Write(Buf, NumCopied);
			if (NumCopied < Count)
				Result += this.SkipForward((int)(Count - NumCopied));

			return Result;
		}

		/// <summary>
		/// Stores the code unit low byte first, matching Read(ref char); 'A' becomes 0x41, 0x00.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] char Buffer)
		{
			int Result;
			byte[] Buf = new byte[2];
			byte b0, b1;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Result = this.Write(Buf, 2);
			return Result;
		}

		/// <summary>
		/// Writes min(Count, 2) bytes, so Count 1 stores only the low byte. When Count exceeds 2,
		/// the extra Count - 2 bytes are skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] char Buffer, int Count)
		{
			int Result = default(int);
			byte[] Buf = new byte[2];
			int NumCopied = 0;
			byte b0, b1;

			NumCopied = Count;
			if (NumCopied > 2)
				NumCopied = 2;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Result = this.Write(Buf, NumCopied);
			if (NumCopied < Count)
				Result += this.SkipForward((int)(Count - NumCopied));
			return Result;
		}

		/// <summary>
		/// Stores the AnsiChar as its single byte value.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.AnsiChar Buffer)
		{
			int Result;
			byte[] Buf = new byte[1];
			Buf[0] = (byte)(Buffer);
			Result = this.Write(Buf, 1);
			return Result;
		}

		/// <summary>
		/// Count form for AnsiChar: one byte is written and the surplus is skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.AnsiChar Buffer, int Count)
		{
			int Result = default(int);
			byte[] Buf = new byte[1];
			int NumCopied = 0;
			NumCopied = Count;
			if (NumCopied > 1)
				NumCopied = 1;
			Buf[0] = (byte)(Buffer);
			Result = this.Write(Buf, NumCopied);
			if (NumCopied < Count)
				Result += this.SkipForward((int)(Count - NumCopied));
			return Result;
		}

		/// <summary>
		/// The cast keeps the two's-complement bit pattern, so -1 is written as 0xFF.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] sbyte Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			Buf[0] = (byte)Buffer;
			Result = this.Write(Buf, 1);
			return Result;
		}

		/// <summary>
		/// Count form for sbyte, following the one-byte clamp and skip pattern.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()]sbyte Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[1];
			int NumToCopy = 0;
			NumToCopy = Count;
			if (NumToCopy > 1)
				NumToCopy = 1;
			Buf[0] = (byte)Buffer;
			Result = this.Write(Buf, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));
			return Result;
		}

		/// <summary>
		/// Low byte first. The cast after the shift keeps bits 8 to 15, so -2 is written as 0xFE,
		/// 0xFF.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] short Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)(Buffer >> 8);
			Buf[1] = b1;
			Result = this.Write(Buf, 2);
			return Result;
		}

		/// <summary>
		/// Writes min(Count, 2) bytes of the little-endian form and skips the rest; Count 1 writes
		/// only the low byte.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] short Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			int NumToCopy = 0;
			byte b0, b1;

			NumToCopy = Count;
			if (NumToCopy > 2)
				NumToCopy = 2;

			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)(Buffer >> 8);
			Buf[1] = b1;
			Result = this.Write(Buf, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward(Count - NumToCopy);

			return Result;
		}

		/// <summary>
		/// Unsigned form of the 16-bit write, low byte first.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] ushort Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			byte b0, b1;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Result = this.Write(Buf, 2);
			return Result;
		}

		/// <summary>
		/// Count form for ushort, using the same clamp and skip.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] ushort Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[2];
			int NumToCopy = 0;
			byte b0, b1;

			NumToCopy = Count;
			if (NumToCopy > 2)
				NumToCopy = 2;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Result = this.Write(Buf, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));
			return Result;
		}

		/// <summary>
		/// Writes four bytes, least significant first; each cast to byte keeps the low eight bits
		/// of the shifted value. Example: 0x12345678 becomes 78 56 34 12.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] int Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[4];
			byte b0, b1;

			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)(Buffer >> 8);
			Buf[1] = b1;
			Buf[2] = (byte)((Buffer) >> 16);
			Buf[3] = (byte)((Buffer) >> 24);
			Result = this.Write(Buf, 4);
			return Result;
		}

		/// <summary>
		/// Clamps to four bytes, so Count 2 writes only the low half of the value; any bytes past
		/// the fourth are skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] int Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[4];
			int NumToCopy = 0;
			byte b0, b1;

			NumToCopy = Count;
			if (NumToCopy > 4)
				NumToCopy = 4;

			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)(Buffer >> 8);
			Buf[1] = b1;
			Buf[2] = (byte)((Buffer) >> 16);
			Buf[3] = (byte)((Buffer) >> 24);
			Result = this.Write(Buf, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));
			return Result;
		}

		/// <summary>
		/// Unsigned 32-bit write, in the same byte order as the int form.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] uint Buffer)
		{
			int Result = 0;
			byte[] Buf = new byte[4];
			byte b0, b1;

			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Buf[2] = (byte)((Buffer) >> 16);
			Buf[3] = (byte)(((Buffer) >> 24) & 255);
			Result = this.Write(Buf, 4);
			return Result;
		}

		/// <summary>
		/// Count form for uint: up to four bytes, low-order first, with the surplus skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] uint Buffer, int Count)
		{
			int Result = 0;
			byte[] Buf = new byte[4];
			int NumToCopy = 0;
			byte b0, b1;

			NumToCopy = Count;
			if (NumToCopy > 4)
				NumToCopy = 4;
			b0 = (byte)(Buffer & 255);
			Buf[0] = b0;
			b1 = (byte)((Buffer >> 8) & 255);
			Buf[1] = b1;
			Buf[2] = (byte)((Buffer) >> 16);
			Buf[3] = (byte)(((Buffer) >> 24) & 255);
			Result = this.Write(Buf, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));
			return Result;
		}

		/// <summary>
		/// Writes the eight bytes produced by BitConverter.GetBytes. These are in the machine's
		/// byte order rather than the explicit packing used for values of 32 bits and smaller.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] long Buffer)
		{
			int Result;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), 8);
			return Result;
		}

		/// <summary>
		/// Writes the first min(Count, 8) bytes of the GetBytes array and skips the remainder.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] long Buffer, int Count)
		{
			int Result = 0;
			int NumToCopy = 0;
			NumToCopy = Count;
			if (NumToCopy > 8)
				NumToCopy = 8;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward(Count - NumToCopy);

			return Result;
		}

		/// <summary>
		/// Eight bytes from BitConverter.GetBytes, in machine byte order.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] ulong Buffer)
		{
			int Result;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), 8);
			return Result;
		}

		/// <summary>
		/// Count form for ulong, with the eight-byte clamp.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] ulong Buffer, int Count)
		{
			int Result = 0;
			int NumToCopy = 0;

			NumToCopy = Count;
			if (NumToCopy > 8)
				NumToCopy = 8;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));

			return Result;
		}

		/// <summary>
		/// Four bytes from BitConverter.GetBytes for the single-precision value.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] float Buffer)
		{
			int Result;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), 4);
			return Result;
		}

		/// <summary>
		/// Clamps to four bytes and calls the three-argument Write directly with offset 0; any
		/// surplus Count is skipped.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] float Buffer, int Count)
		{
			int Result;
			int NumToCopy;

			NumToCopy = Count;
			if (NumToCopy > 4)
				NumToCopy = 4;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), 0, NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));

			return Result;
		}

		/// <summary>
		/// The double's eight bytes from BitConverter.GetBytes.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] double Buffer)
		{
			int Result;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), 8);
			return Result;
		}

		/// <summary>
		/// Count form for double: the first min(Count, 8) bytes are written and the rest skipped.
		/// Unlike Read(ref double, Count), a width other than 8 still writes a partial value.
		/// </summary>
		public int Write([System.Runtime.InteropServices.InAttribute()] double Buffer, int Count)
		{
			int Result = 0;
			int NumToCopy = 0;

			NumToCopy = Count;
			if (NumToCopy > 8)
				NumToCopy = 8;
			Result = this.Write(System.BitConverter.GetBytes(Buffer), NumToCopy);
			if (NumToCopy < Count)
				Result += this.SkipForward((int)(Count - NumToCopy));

			return Result;
		}

		/// <summary>
		/// Converts the double to the 10-byte extended layout with DoubleToExtendedAsBytes and
		/// writes all ten bytes.
		/// </summary>
		public int WriteExtended([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.Extended] double Buffer)
		{
			int Result;
			Result = this.Write(Elrevia.Delphi.Units.System.DoubleToExtendedAsBytes(Buffer), 10);
			return Result;
		}

		/// <summary>
		/// Count 8 writes a plain double and Count 10 the extended layout. Any other width writes
		/// nothing and only skips Count bytes, mirroring ReadExtendedCount.
		/// </summary>
		public int WriteExtendedCount([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.Extended] double Buffer, int Count)
		{
			int Result;
			if (Count == 8)
				Result = this.Write(System.BitConverter.GetBytes(Buffer), 8);
			else if (Count == 10)
				Result = this.Write(Elrevia.Delphi.Units.System.DoubleToExtendedAsBytes(Buffer), 10);
			else
				Result = this.SkipForward((int)(Count));
			return Result;
		}

		/// <summary>
		/// Throws EReadError when Read reports a count other than Count; Count 0 skips both the
		/// read and the check.
		/// </summary>
		public void ReadBuffer(byte[] Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Expects exactly one byte; any other count throws EReadError.
		/// </summary>
		public void ReadBuffer(ref byte Buffer)
		{
			if (this.Read(ref Buffer) != 1)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// For the Count forms the reported count includes bytes passed by SkipForward. A field is
		/// therefore accepted when the bytes read plus the bytes skipped equal Count.
		/// </summary>
		public void ReadBuffer(ref byte Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref bool Buffer)
		{
			if (this.Read(ref Buffer) != 1)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Same Count check as the other forms; Readed holds the combined read and skip count.
		/// </summary>
		public void ReadBuffer(ref bool Buffer, int Count)
		{
			if (Count != 0)
			{
				int Readed;
				Readed = this.Read(ref Buffer, Count);
				if (Readed != Count)
					throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
			}
		}

		/// <summary>
		/// A char needs two bytes, so any other count from Read throws.
		/// </summary>
		public void ReadBuffer(ref char Buffer)
		{
			if (this.Read(ref Buffer) != 2)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Count 0 does nothing; otherwise the read and skipped bytes must total Count.
		/// </summary>
		public void ReadBuffer(ref char Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref Elrevia.Delphi.AnsiChar Buffer)
		{
			if (this.Read(ref Buffer) != 1)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref Elrevia.Delphi.AnsiChar Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref sbyte Buffer)
		{
			if (this.Read(ref Buffer) != 1)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref sbyte Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Two bytes are expected for a short.
		/// </summary>
		public void ReadBuffer(ref short Buffer)
		{
			if (this.Read(ref Buffer) != 2)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref short Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref ushort Buffer)
		{
			if (this.Read(ref Buffer) != 2)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref ushort Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Four bytes are expected for an int; the check relies on Read(ref int) returning the raw
		/// byte count.
		/// </summary>
		public void ReadBuffer(ref int Buffer)
		{
			if (this.Read(ref Buffer) != 4)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref int Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref uint Buffer)
		{
			if (this.Read(ref Buffer) != 4)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref uint Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Eight bytes are expected for a long.
		/// </summary>
		public void ReadBuffer(ref long Buffer)
		{
			if (this.Read(ref Buffer) != 8)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref long Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref ulong Buffer)
		{
			if (this.Read(ref Buffer) != 8)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref ulong Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Four bytes are expected for a float.
		/// </summary>
		public void ReadBuffer(ref float Buffer)
		{
			if (this.Read(ref Buffer) != 4)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Read(ref float, Count) skips any width other than 4. This check therefore accepts any
		/// Count the stream can move past, with Buffer left at 0.0.
		/// </summary>
		public void ReadBuffer(ref float Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref double Buffer)
		{
			if (this.Read(ref Buffer) != 8)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		public void ReadBuffer(ref double Buffer, int Count)
		{
			if (Count != 0) if (this.Read(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// The extended field is 10 bytes, so ReadExtended must report 10.
		/// </summary>
		public void ReadExtendedBuffer([Elrevia.Delphi.Extended] ref double Buffer)
		{
			if (this.ReadExtended(ref Buffer) != 10)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Count 0 does nothing. Otherwise ReadExtendedCount must account for all Count bytes,
		/// including any that were only skipped.
		/// </summary>
		public void ReadExtendedBufferCount([Elrevia.Delphi.Extended] ref double Buffer, int Count)
		{
			if (Count != 0) if (this.ReadExtendedCount(ref Buffer, Count) != Count)
				throw new EReadError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SReadError));
		}

		/// <summary>
		/// Throws EWriteError when Write reports a different number of bytes than Count; Count 0
		/// does nothing.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] byte[] Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] byte Buffer)
		{
			if (this.Write(Buffer) != 1)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// The Count forms count skipped bytes too, so a field passes when the bytes written plus
		/// the bytes skipped total Count.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] byte Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] bool Buffer)
		{
			if (this.Write(Buffer) != 1)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] bool Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Two bytes are expected for a char.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] char Buffer)
		{
			if (this.Write(Buffer) != 2)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// c2 is the combined written and skipped count, compared against Count.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] char Buffer, int Count)
		{
			if (Count != 0)
			{
				int c2 = this.Write(Buffer, Count);
				if (c2 != Count)
					throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
			}
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.AnsiChar Buffer)
		{
			if (this.Write(Buffer) != 1)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.AnsiChar Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] sbyte Buffer)
		{
			if (this.Write(Buffer) != 1)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] sbyte Buffer, int Count)
		{
			if (Count != 0)
			{
				if (this.Write(Buffer, Count) != Count)
					throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
			}
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] short Buffer)
		{
			if (this.Write(Buffer) != 2)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] short Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] ushort Buffer)
		{
			if (this.Write(Buffer) != 2)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] ushort Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Goes through the Count overload with 4, which writes the same four bytes as the
		/// single-argument form.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] int Buffer)
		{
			if (this.Write(Buffer, 4) != 4)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] int Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] uint Buffer)
		{
			if (this.Write(Buffer) != 4)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] uint Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Eight bytes are expected for a long.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] long Buffer)
		{
			if (this.Write(Buffer) != 8)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] long Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] ulong Buffer)
		{
			if (this.Write(Buffer) != 8)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] ulong Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Four bytes are expected for a float.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] float Buffer)
		{
			if (this.Write(Buffer) != 4)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] float Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Count form for double; a Count other than 8 still writes a partial value before the
		/// check.
		/// </summary>
		public void WriteBuffer([System.Runtime.InteropServices.InAttribute()] double Buffer, int Count)
		{
			if (Count != 0) if (this.Write(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Expects the full 10-byte extended layout to be written.
		/// </summary>
		public void WriteExtendedBuffer([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.Extended] double Buffer)
		{
			if (this.WriteExtended(Buffer) != 10)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// With a Count other than 8 or 10 nothing is written, yet the call passes if SkipForward
		/// moves Count bytes.
		/// </summary>
		public void WriteExtendedBufferCount([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.Extended] double Buffer, int Count)
		{
			if (Count != 0) if (this.WriteExtendedCount(Buffer, Count) != Count)
				throw new EWriteError(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SWriteError));
		}

		/// <summary>
		/// Copies Count bytes from Source's current position into this stream in chunks and returns
		/// the number requested. Count 0 means all of Source: its position is reset to 0 and Count
		/// becomes its Size. Example: Count 100000 uses a 61440-byte buffer and copies 61440 bytes,
		/// then 38560.
		/// </summary>
		public long CopyFrom(TStream Source, long Count)
		{
			long Result = default(long);
			int BufSize;
			int N;
			byte[] Buffer;

			if (Count == 0)
			{
				Source.Position = 0;
				Count = Source.Size;
			}
			Result = Count;

			// The chunk buffer never exceeds 61440 bytes. An empty Source with Count 0 gives
			// BufSize 0, an empty array and no passes through the loop.
			BufSize = (int)(Count > 61440 ? 61440 : Count);
			if (BufSize <= 0)
				Buffer = new byte[0];
			else
				Buffer = new byte[BufSize];

			while (Count != 0)
			{
				if (Count > BufSize)
					N = BufSize;
				else
					N = (int)(Count);
				// ReadBuffer and WriteBuffer throw on a short transfer, so a source that ends
				// early stops the loop with an exception rather than a partial copy count.
				Source.ReadBuffer(Buffer, N);
				this.WriteBuffer(Buffer, N);
				Count -= N;
			}

			// The result is the requested count, not a tally of chunks, and it is only reached
			// when every chunk transferred fully.
			return Result;
		}

		/// <summary>
		/// A TCLRStreamWrapper is unwrapped to its Handle instead of gaining another wrapper layer.
		/// Any other TStream is wrapped in a new TStreamToCLRStream.
		/// </summary>
		public static implicit operator System.IO.Stream([System.Runtime.InteropServices.InAttribute()] TStream Value)
		{
			System.IO.Stream Result;
			if (Value is TCLRStreamWrapper)
				Result = ((TCLRStreamWrapper)Value).Handle;
			else
				Result = new TStreamToCLRStream(Value);
			return Result;
		}

		/// <summary>
		/// Every conversion from System.IO.Stream creates a new TCLRStreamWrapper, even when the
		/// same stream is converted twice.
		/// </summary>
		public static implicit operator TStream([System.Runtime.InteropServices.InAttribute()] System.IO.Stream Value)
		{
			TStream Result;
			Result = new TCLRStreamWrapper(Value);
			return Result;
		}

		/// <summary>
		/// Builds a TReader over this stream with a 4096 argument and reads the root component into
		/// Instance. The reader is freed in finally, so it is released even when reading throws.
		/// </summary>
		public System.ComponentModel.Component ReadComponent(System.ComponentModel.Component Instance)
		{
			System.ComponentModel.Component Result = default(System.ComponentModel.Component);
			TReader Reader = new TReader(this, 4096);
			try
			{
				Result = Reader.ReadRootComponent(Instance);
			}
			finally
			{
				Reader.Free();
			}
			return Result;
		}

		/// <summary>
		/// Consumes the resource header first, leaving the position just after it, and then reads
		/// the component from there.
		/// </summary>
		public System.ComponentModel.Component ReadComponentRes(System.ComponentModel.Component Instance)
		{
			System.ComponentModel.Component Result = default(System.ComponentModel.Component);
			this.ReadResHeader();
			Result = this.ReadComponent(Instance);
			return Result;
		}

		/// <summary>
		/// Same as WriteDescendent with a null Ancestor; no resource header is written.
		/// </summary>
		public void WriteComponent(System.ComponentModel.Component Instance)
		{
			this.WriteDescendent(Instance, null);
		}

		/// <summary>
		/// Resource-wrapped form of WriteComponent, with a null ancestor.
		/// </summary>
		public void WriteComponentRes([System.Runtime.InteropServices.InAttribute()] string ResName, System.ComponentModel.Component Instance)
		{
			this.WriteDescendentRes(ResName, Instance, null);
		}

		/// <summary>
		/// Virtual, so descendants can override how components are written. The TWriter is freed in
		/// finally even if writing throws.
		/// </summary>
		public virtual void WriteDescendent(System.ComponentModel.Component Instance, System.ComponentModel.Component Ancestor)
		{
			TWriter Writer = new TWriter(this, 4096);
			try
			{
				Writer.WriteDescendent(Instance, Ancestor);
			}
			finally
			{
				Writer.Free();
			}
		}

		/// <summary>
		/// The order matters. The header writes a 4-byte size placeholder and records the position
		/// after it, then the component is written. Finally FixupResourceHeader patches the
		/// placeholder with the number of bytes written in between.
		/// </summary>
		public void WriteDescendentRes([System.Runtime.InteropServices.InAttribute()] string ResName, System.ComponentModel.Component Instance, System.ComponentModel.Component Ancestor)
		{
			int FixupInfo;
			this.WriteResourceHeader(ResName, out FixupInfo);
			this.WriteDescendent(Instance, Ancestor);
			this.FixupResourceHeader(FixupInfo);
		}

		public void WriteResourceHeader([System.Runtime.InteropServices.InAttribute()] string ResName, [System.Runtime.InteropServices.OutAttribute()] out int FixupInfo)
		{
			int L, I, J;
			byte[] Header = new byte[80];
			Header[0] = 255;
			Header[1] = 10;
			Header[2] = 0;
			Elrevia.Delphi.AnsiString S;
			S.Data = Elrevia.Delphi.Units.System.ebi(Elrevia.Vcl.Units.SysUtils.UpperCase(ResName, TLocaleOptions.loInvariantLocale));
			// A null byte array counts as an empty name, giving a 10-byte header.
			if (S.Data != null)
				L = S.Data.Length;
			else
				L = 0;
			if (L > 63)
				I = 63;
			else
				I = L;
			// The name occupies indexes 3 to 2 + I; the 80-byte array fits the longest case of 63
			// + 10 = 73 bytes.
			for (int a = 1; a <= I; a++)
				Header[2 + a] = S.Data[a - 1];
			J = 3 + I;
			Header[J + 0] = 0;
			Header[J + 1] = 48;
			Header[J + 2] = 16;
			Header[J + 3] = 0;
			Header[J + 4] = 0;
			Header[J + 5] = 0;
			Header[J + 6] = 0;
			// J now equals the header length, I + 10.
			J = (J + 7);
			WriteBuffer(Header, J);
			// The position after the header marks where the body starts, 4 bytes past the start of
			// the size placeholder.
			FixupInfo = (int)(Position);
		}

		/// <summary>
		/// Computes the body size as the distance from FixupInfo to the current position. It then
		/// seeks 4 bytes before FixupInfo, overwrites the placeholder with that size as four
		/// little-endian bytes, and seeks to FixupInfo + ResSize, the end of the body, so writing
		/// can continue. Example: FixupInfo 15 and Position 215 give ResSize 200, written at offset
		/// 11, with the stream left at 215.
		/// </summary>
		public void FixupResourceHeader(int FixupInfo)
		{
			int ResSize = (int)(Position - FixupInfo);
			this.Seek((long)(FixupInfo - 4), TSeekOrigin.soBeginning);
			WriteBuffer(ResSize, 4);
			this.Seek((long)(FixupInfo + ResSize), TSeekOrigin.soBeginning);
		}

		/// <summary>
		/// Reads up to 79 bytes into a zeroed 80-byte array and checks the 255, 10, 0 marker. It
		/// then measures the name up to its 0 terminator and seeks back so the position lands just
		/// after the header, which is J + 10 bytes long. Example: name FORM1 gives J 5, and after
		/// reading 79 bytes the seek moves by 15 - 79 = -64. A missing marker throws EInvalidImage.
		/// </summary>
		public void ReadResHeader()
		{
			int I, J, Count;
			byte[] Header = new byte[80];
			for (I = 0; I < 80; I++)
				Header[I] = 0;
			// Only 79 bytes are requested, so index 79 stays 0. The terminator scan below
			// therefore always stops inside the array, even when the stream is shorter than the
			// header.
			Count = Read(ref Header, 79);
			if (Header[0] == 255 && Header[1] == 10 && Header[2] == 0)
			{
				J = 0;
				while (Header[3 + J] != 0)
					J++;
				// The seek is relative to wherever the read stopped, so the correction works
				// whether Read returned all 79 bytes or fewer.
				this.Seek((long)(J + 10 - Count), TSeekOrigin.soCurrent);
			}
			else
				throw new EInvalidImage(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.RTLConsts), RTLConsts.SInvalidImage));
		}

		/// <summary>
		/// Hidden from designers; both reading and writing go through Seek.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public long Position
		{
			get
			{
				long Result = default(long);
				Result = this.GetPosition();
				return Result;
			}
			[param: System.Runtime.InteropServices.In()]
			set
			{
				this.SetPosition(value);
			}
		}

		/// <summary>
		/// Getting the size costs three Seek calls through GetSize; setting it goes to the
		/// descendant's SetSize.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public long Size
		{
			get
			{
				long Result = default(long);
				Result = this.GetSize();
				return Result;
			}
			set
			{
				this.SetSize(value);
			}
		}

		/// <summary>
		/// This and the object-model members below forward to TObjectHelper, passing either this
		/// instance or the metaclass.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level methods take the metaclass as Self in place of an instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TStreamMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TStreamMetaclass Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TStreamMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TStreamMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TStreamMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TStreamMetaclass Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TStreamMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the static constructor of Elrevia.Vcl.Units.Classes to run before TStream is
		/// first used, so that type's static setup is complete by the time any stream exists.
		/// </summary>
		static TStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		public TStream() : base()
		{
		}

		/// <summary>
		/// Meta class for TStream
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TStreamMetaclass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Creates the shared Instance, then makes sure TStream's own static constructor has
			/// run, and through it that of Classes.
			/// </summary>
			static TStreamMetaclass()
			{
				Instance = new TStream.TStreamMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStream).TypeHandle);
			}

			public static TStreamMetaclass Instance;
			public TStreamMetaclass()
			{
				this.FInstanceTypeHandle = typeof(TStream).TypeHandle;
			}
			public virtual object CreateInstance()
			{
				object Result;
				Result = System.Activator.CreateInstance(typeof(TStream));
				return Result;
			}
		}
	}
}
