// Stand-in for the Delphi for .NET VCL Classes unit: TWriter, the filer that writes values in the binary
// form 001's own TReader reads (value tag from TValueType, then the little-endian value). Written from
// 001's calls (WriteValue, WriteInteger, WriteStr, WriteListEnd, Write(buffer, count), Flush, WriteData,
// WriteDescendent, ...) and mirrors TReader's Read* methods.
using System;
using System.ComponentModel;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TWriter : TFiler
    {
        public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize)
        {
        }

        public void Free()
        {
            FlushBuffer();
        }

        public override void FlushBuffer()
        {
            if (BufferLength > 0)
                Source.Write(Buffer, 0, BufferLength);
            BufferLength = 0;
        }

        public void Flush()
        {
            FlushBuffer();
        }

        public void Write(byte[] Buf, int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                if (BufferLength >= Buffer.Length)
                    FlushBuffer();
                if (Buffer.Length == 0)
                {
                    Source.Write(Buf, i, Count - i);
                    return;
                }
                Buffer[BufferLength++] = Buf[i];
            }
        }

        public void Write(int Value, int Count)
        {
            Write(BitConverter.GetBytes(Value), Count);
        }

        public void WriteValue(TValueType Value)
        {
            Write(new byte[] { (byte)Value }, 1);
        }

        public void WriteInteger(int Value)
        {
            if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue)
            {
                WriteValue(TValueType.vaInt8);
                Write(new byte[] { (byte)(sbyte)Value }, 1);
            }
            else if (Value >= short.MinValue && Value <= short.MaxValue)
            {
                WriteValue(TValueType.vaInt16);
                Write(BitConverter.GetBytes((short)Value), 2);
            }
            else
            {
                WriteValue(TValueType.vaInt32);
                Write(BitConverter.GetBytes(Value), 4);
            }
        }

        public void WriteInt64(long Value)
        {
            if (Value >= int.MinValue && Value <= int.MaxValue)
                WriteInteger((int)Value);
            else
            {
                WriteValue(TValueType.vaInt64);
                Write(BitConverter.GetBytes(Value), 8);
            }
        }

        public void WriteBoolean(bool Value)
        {
            WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse);
        }

        public void WriteSingle(float Value)
        {
            WriteValue(TValueType.vaSingle);
            Write(BitConverter.GetBytes(Value), 4);
        }

        public void WriteDouble(double Value)
        {
            WriteValue(TValueType.vaDouble);
            Write(BitConverter.GetBytes(Value), 8);
        }

        // Read back by TReader.ReadFloat through its ReadDouble branch.
        public void WriteFloat(double Value)
        {
            WriteDouble(Value);
        }

        public void WriteCurrency(Currency Value)
        {
            WriteValue(TValueType.vaCurrency);
            Write(BitConverter.GetBytes(Value.ToOACurrency()), 8);
        }

        public void WriteDate(TDateTime Value)
        {
            WriteValue(TValueType.vaDate);
            Write(BitConverter.GetBytes(Value.ToOADate()), 8);
        }

        public void WriteStr(string Value)
        {
            byte[] lBytes = Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(Value ?? "");
            int lLength = Math.Min(lBytes.Length, 255);
            Write(new byte[] { (byte)lLength }, 1);
            Write(lBytes, lLength);
        }

        public void WriteString(string Value)
        {
            Value = Value ?? "";
            bool lAnsi = true;
            foreach (char c in Value)
                if (c > '\u00FF') { lAnsi = false; break; }
            if (!lAnsi)
            {
                byte[] lUtf8 = Encoding.UTF8.GetBytes(Value);
                WriteValue(TValueType.vaUTF8String);
                Write(lUtf8.Length, 4);
                Write(lUtf8, lUtf8.Length);
                return;
            }
            byte[] lBytes = Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(Value);
            if (lBytes.Length <= 255)
            {
                WriteValue(TValueType.vaString);
                Write(new byte[] { (byte)lBytes.Length }, 1);
            }
            else
            {
                WriteValue(TValueType.vaLString);
                Write(lBytes.Length, 4);
            }
            Write(lBytes, lBytes.Length);
        }

        public void WriteIdent(string Ident)
        {
            WriteValue(TValueType.vaIdent);
            WriteStr(Ident);
        }

        public void WriteListBegin()
        {
            WriteValue(TValueType.vaList);
        }

        public void WriteListEnd()
        {
            WriteValue(TValueType.vaNull);
        }

        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (HasData && WriteData != null)
            {
                WriteStr(Name);
                WriteData(this);
            }
        }

        public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
        {
            if (HasData && WriteData != null)
            {
                WriteStr(Name);
                TMemoryStream lData = new TMemoryStream();
                WriteData(lData);
                WriteValue(TValueType.vaBinary);
                int lSize = (int)lData.Seek(0, (TSeekOrigin)2);
                Write(lSize, 4);
                Write(lData.Memory, lSize);
            }
        }

        // A component: class name, name, its (empty) property list and its (empty) child list.
        public void WriteData(Component Instance)
        {
            WriteStr(Instance.GetType().Name);
            WriteStr(Instance.Site != null ? Instance.Site.Name : "");
            WriteListEnd();
            WriteListEnd();
        }

        public void WriteDescendent(Component Root, Component AAncestor)
        {
            RootComponent = Root;
            AncestorObject = AAncestor;
            Write(809914452, 4);
            WriteData(Root);
            FlushBuffer();
        }
    }
}
