/*
 * Publishes into a local directory by joining FLocation and the target path as plain strings.
 * BeginDeploy creates the root directory and ignores failures. MakeDir turns slashes into
 * backslashes before creating the directory. Put reads the whole stream into memory and overwrites
 * any existing file.
 */
using System;
using System.IO;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.Backend {
	public class DeployLocal : DeployBase {
		public string FLocation;
		
		public DeployLocal(string ADescription, bool ADefault, string ALocation) : base() {
			this.FLocation = ALocation;
			this._description = ADescription;
			this._default = ADefault;
		}
		
		public override void BeginDeploy() {
			try {
				Directory.CreateDirectory(FLocation.Replace("/", "\\"));
			} catch {}
		}
		
		public override void MakeDir(string ADirectory) {
			Directory.CreateDirectory((FLocation + ADirectory).Replace("/", "\\"));
		}
		
		public override void Put(string ATargetLocation, Stream AContent) {
			AContent.Position = 0;
			
			// Unlike MakeDir, Put does not convert slashes in this path.
			FileStream fs = new FileStream(FLocation + ATargetLocation, FileMode.Create);
			
			byte[] buff = new byte[AContent.Length];
			int i = 0;
			int len = buff.Length;
			
			// The loop keeps reading until Length bytes have been read, since a single Read may
			// return fewer.
			while (len > 0) {
				int j = AContent.Read(buff, i, len);
				len -= j;
				i += j;
			}
			
			fs.Write(buff, 0, buff.Length);
			fs.Close();
		}
		
		public override void EndDeploy() {
		}
	}
}
