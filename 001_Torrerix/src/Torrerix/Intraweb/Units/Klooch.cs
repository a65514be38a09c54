/*
 * Holds a process-wide License that the static constructor creates and Finalization frees, plus
 * helpers that read local registry and settings data. GetDelphiID builds a settings-file path from
 * the Desktop shell-folder entry and checks a serial number and key read from that file against
 * fixed length and segment rules. It returns a hex MD5 digest, or throws when nothing qualifies.
 * GetElreviaIDEType maps the edition recorded under HKEY_LOCAL_MACHINE to an enum value, and
 * ComputeCrc32 hashes bytes and compares the result with a fixed constant.
 */
namespace Torrerix.Intraweb.Units {
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Torrerix.Intraweb;
	using Torrerix.Intraweb.DB;
	public sealed class Klooch {
		public static License GLicense;
		
		internal static bool licenseChecked;
		
		internal static string delphiIdCache;
		
		public static string GetDelphiID() {
			string result = default(string), mD5Input = default(string), IDEKey = default(string);
			Elrevia.Vcl.TRegistry delphiReg = new Elrevia.Vcl.TRegistry();
			try {
				delphiReg.RootKey = 0x80000001/*Elrevia.Vcl.TRegistry.HKEY_CURRENT_USER*/;
				// Passing false means a missing key is not created; in that case IDEKey keeps its
				// initial value and the path below is built from that.
				if(delphiReg.OpenKey(@"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", (bool)(false))) {
					IDEKey = delphiReg.ReadString("Desktop");
					Elrevia.Delphi.Units.System.eaw(ref IDEKey, Elrevia.Delphi.Units.System.Pos("Desktop", IDEKey), 9);
					delphiReg.CloseKey();
				}
				// Adding the trailing delimiter first keeps exactly one separator between the
				// folder and the file name, whether or not the folder already ends with one.
				IDEKey = SWSystem.IncludeTrailingPathDelim(IDEKey) + ".elrevia\\registry.dat";
			} finally { delphiReg.Free(); }
			if(Elrevia.Vcl.Units.SysUtils.FileExists(IDEKey)) {
				Elrevia.Vcl.TIniFile delphiIni = new Elrevia.Vcl.TIniFile(IDEKey);
				try {
					string SerialNumber = delphiIni.ReadString("Elrevia Developer Studio", "SerialNumber", "");
					string key = delphiIni.ReadString("Elrevia Developer Studio", "AuthorizationKey", "");
					// All six tests must hold: the serial must be exactly 23 characters and the
					// key exactly 7, and four pieces taken by eat from the key and the serial must
					// match fixed strings. If any test fails, result stays at its default, and the
					// check below then throws.
					if((((SerialNumber == null) ? 0 : SerialNumber.Length) == 23)
						&& (((key == null) ? 0 : key.Length) == 7)
						&& Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(key, 4, 1), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 234301667))) == 0
						&& Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(SerialNumber, 5, 1), "2407") == 0
						&& Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(SerialNumber, 12, 1), "1234") == 0
						&& Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(SerialNumber, 19, 1), "123") == 0) {
						result = SerialNumber + key;
						TInHashMessageDigest5 mD5 = new TInHashMessageDigest5();
						try {
							result = TInHash128.AsHex(Elrevia.Delphi.Units.System.dyy(mD5) as TInHashMessageDigest5.ags, mD5.HashValue(mD5Input));
						} finally { mD5.Free(); }
					}
				} finally { delphiIni.Free(); }
			}
			if(Elrevia.Delphi.Units.System.eah(result, "") == 0) {
				// A missing file and a failed field test both end here, so callers get either an
				// ID or an exception.
				throw new System.Exception("No valid IntraWeb license detected.");
			}
			return result;
		}
		
		/// <summary>
		/// Starts at itUnknown, and each later match overwrites an earlier one. The three checks
		/// inside the package block run only when historyide90.bpl is listed, while the
		/// Professional and Personal checks run in every case; WideCompareText ignores case.
		/// </summary>
		public static TElreviaIDEType GetElreviaIDEType() {
			TElreviaIDEType result = TElreviaIDEType.itUnknown;
			Elrevia.Vcl.TRegistry aReg = new Elrevia.Vcl.TRegistry();
			try {
				string Edition = "";
				aReg.RootKey = 0x80000002/*Elrevia.Vcl.TRegistry.HKEY_LOCAL_MACHINE*/;
				aReg.OpenKeyReadOnly(@"SOFTWARE\Elrevia\BDS\3.0");
				try {
					Edition = aReg.ReadString("Edition");
				} finally { aReg.CloseKey(); }
				aReg.OpenKeyReadOnly(@"SOFTWARE\Elrevia\BDS\3.0\Known IDE Packages");
				try {
					if(aReg.ValueExists(@"$(BDS)\Bin\historyide90.bpl")) {
						if(Elrevia.Vcl.Units.SysUtils.WideCompareText(Edition, "Architect") == 0) {
							result = TElreviaIDEType.itDelphi9Architect;
						}
						if(Elrevia.Vcl.Units.SysUtils.WideCompareText(Edition, "Architect Trial") == 0) {
							result = TElreviaIDEType.itDelphi9ArchitectTrial;
						}
						if(Elrevia.Vcl.Units.SysUtils.WideCompareText(Edition, @"$(BDS)\Bin\izModeler90.bpl") == 0) {
							result = TElreviaIDEType.itDelphi9Enterprise;
						}
					}
				} finally { aReg.CloseKey(); }
				if(Elrevia.Vcl.Units.SysUtils.WideCompareText(Edition, "Professional") == 0) {
					result = TElreviaIDEType.itDelphi9Professional;
				}
				if(Elrevia.Vcl.Units.SysUtils.WideCompareText(Edition, "Personal") == 0) {
					result = TElreviaIDEType.itDelphi9Personal;
				}
			} finally { aReg.Free(); }
			return result;
		}
		
		/// <summary>
		/// Folds each byte into a 32-bit value: shift left four bits, add the byte, and when the
		/// top nibble is set, XOR that nibble (moved down 24 bits) back into the value, then clear
		/// it. For bytes 0x41 and 0x42, x becomes 0x41, then 0x410 + 0x42 = 0x452. The result is
		/// true only when the final value equals the constant, so null or empty input, which leaves
		/// x at 0, gives false.
		/// </summary>
		internal static bool ComputeCrc32([In] params byte[] toHash) {
			uint x = (uint)(0);
			int length = (toHash == null) ? 0 : toHash.Length;
			for(int i = 0; i <= length - 1; i++) {
				x = checked((x << 4) + toHash[i]);
				uint g = x & 0xF0000000;
				if(g != 0x00000000) {
					x = x ^ (g >> 24);
				}
				x = x & ~g;
			}
			return x == 0x00E78B8A;
		}
		
		public static void Finalization() {
			try {
				// The field is copied to a local for FreeAndNil, and the resulting null is written
				// back, so GLicense is null after finalization.
				object tmp1 = Klooch.GLicense;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tmp1);
				Klooch.GLicense = tmp1 as License;
			} finally {}
		}
		
		/// <summary>
		/// Creating GLicense here means that the first use of any Klooch member finds a live
		/// License, which stays until Finalization runs.
		/// </summary>
		static Klooch() { InitializeLicense(); }
		
		public static void InitializeLicense() {
			Klooch.GLicense = new License();
		}
	}
}
