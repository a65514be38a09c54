/*
 * Converts between strings and single-byte arrays and keeps reference counts for temporary files
 * in a shared string list. InitializeFileParser registers a content parser and creates that list.
 * The increment and release helpers track each file name and delete the file on disk at its final
 * release, and Finalization frees the list.
 */
namespace Torrerix.Intraweb.Units {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    
    
    public sealed class NETFileParser {
        
        public static TStringList GTempFileCounters;
        
        /// <summary>
        /// Each char is cast to its low byte, so U+00E9 becomes 0xE9 while U+0100 becomes 0x00; a
        /// null string gives an empty array.
        /// </summary>
        public static byte[] EncodeASCII8(string AString) {
            int length = ((AString != null) ? AString.Length : 0);
            byte[] result = new byte[length];
            for (int index = 0; (index < length); index++) {
                result[index] = ((byte)(AString[index]));
            }
            return result;
        }
        
        public static string DecodeASCII8(byte[] ABytes) {
            int length = ((ABytes == null) ? 0 : ABytes.Length);
            // A string of spaces of the right length is built first, then each position is
            // overwritten with the char whose code equals that byte; a null array gives an empty
            // string.
            string result = string.Empty.PadRight(length);
            for (int index = 0; (index < length); index++) {
                Elrevia.Delphi.Units.System.SetStringChar(ref result, index, ((char)(ABytes[index])));
            }
            return result;
        }
        
        internal static void IncrementTempFileCounter(string fileName) {
            int index = NETFileParser.GTempFileCounters.IndexOf(fileName);
            if ((index < 0)) {
                NETFileParser.GTempFileCounters.AddObject(fileName, ((object)(0)));
            }
            else {
                int count = ((int)(NETFileParser.GTempFileCounters.get_Objects(index)));
                NETFileParser.GTempFileCounters.set_Objects(index, ((object)(checked((count + 1)))));
            }
        }
        
        internal static void ReleaseTempFile(string fileName) {
            int index = NETFileParser.GTempFileCounters.IndexOf(fileName);
            if ((index < 0)) {
                throw new Exception("Fatal error! TempFile {0} cannot be found in the files count list.");
            }
            int count = checked((((int)(NETFileParser.GTempFileCounters.get_Objects(index))) - 1));
            // The stored value counts holders beyond the first. A file registered once holds 0 and
            // is deleted on its first release. A file incremented again holds 1, drops to 0 on the
            // first release and is deleted on the second.
            if ((count == -1)) {
                SysUtils.DeleteFile(fileName);
            }
            else {
                NETFileParser.GTempFileCounters.set_Objects(index, ((object)(count)));
            }
        }
        
        public static void Finalization() {
            try {
                object c = NETFileParser.GTempFileCounters;
                SysUtils.FreeAndNil(ref c);
                NETFileParser.GTempFileCounters = c as TStringList;
            }
            finally {
            }
        }
        
        public static void InitializeFileParser() {
            HTTPApp.RegisterContentParser(Torrerix.Intraweb.FileParser.FileParserFactory.Instance78);
            // The increment and release helpers dereference this list, so this method must run
            // before they are used.
            NETFileParser.GTempFileCounters = new TStringList();
        }
    }
}
