/*
 * Publishes over FTP with FtpWebRequest. Each MakeDir or Put builds an ftp URI from the host,
 * port, escaped credentials, root folder and target path, with no proxy and the configured passive
 * mode. BeginDeploy and EndDeploy do nothing, and no connection state is kept between calls.
 */
using System;
using System.IO;
using System.Net;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.Backend {
	public class DeployFTP : DeployBase {
		public string _host;
		public int _port;
		public string _username;
		public string _password;
		public bool _passive;
		public string _rootFolder;
		
		public DeployFTP(string ADescription, bool ADefault, string AHost, int APort, string AUsername, 
		                 string APassword, bool APassive, string ARootFolder) : base() {
			this._host = AHost;
			this._port = APort;
			// Credentials are stored already escaped for the URI user-info part.
			this._username = Utils.EscapeForUri(AUsername);
			this._password = Utils.EscapeForUri(APassword);
			this._passive = APassive;
			// Backslashes become slashes. Target paths are then concatenated directly, so "/www"
			// plus "/a.html" gives "/www/a.html".
			this._rootFolder = ARootFolder.Replace(Path.DirectorySeparatorChar, '/');
			this._description = ADescription;
			this._default = ADefault;
		}
		
		public override void BeginDeploy() {
		}
		
		public override void MakeDir(string ADirectory) {
			UriBuilder ub = new UriBuilder();
			
			ub.Scheme = "ftp";
			ub.UserName = _username;
			ub.Password = _password;
			ub.Port = _port;
			// All trailing slashes are removed and one is added, so "/img//" under "/www" becomes
			// "/www/img/".
			ub.Path = this._rootFolder + ADirectory.TrimEnd('/') + "/";
			ub.Host = _host;
			
			string dir = ub.Uri.ToString();
			
			FtpWebResponse resp = null;
			try {
				FtpWebRequest wreq = (FtpWebRequest)WebRequest.Create(dir);
				wreq.Method = WebRequestMethods.Ftp.MakeDirectory;
				wreq.UsePassive = this._passive;
				wreq.Proxy = null;
				resp = (FtpWebResponse)wreq.GetResponse();
			} catch {
			} finally {
				if (resp != null) resp.Close();
			}
		}

		
		public override void Put(string ATargetLocation, Stream AContent) {
			UriBuilder ub = new UriBuilder();
			
			ub.Scheme = "ftp";
			ub.UserName = _username;
			ub.Password = _password;
			ub.Port = _port;
			ub.Path = this._rootFolder + ATargetLocation;
			ub.Host = _host;
			
			string url = ub.Uri.ToString();
			
			Stream reqStream = null;
			FtpWebResponse res = null;
			try {
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(url);
				req.Method = WebRequestMethods.Ftp.UploadFile;
				req.UsePassive = this._passive;
				req.Proxy = null;
				
				reqStream = req.GetRequestStream();
				// The stream is rewound so the whole content is sent, which requires a seekable
				// stream.
				AContent.Position = 0;
				
				byte[] buffer = new byte[1024];
				int i = 0;
				
				while(true) {
					i = AContent.Read(buffer, 0, buffer.Length);
					if (i == 0) break;
					reqStream.Write(buffer, 0, i);
				}
				
				// The upload must be closed before GetResponse so the server finishes receiving
				// the file.
				reqStream.Close();
				
				res = (FtpWebResponse)req.GetResponse();
				
			} catch(Exception E) {
				// The error is rethrown with only the message kept, prefixed; the original
				// exception type is lost.
				throw new Exception("FTP Error: " + E.Message);
			} finally {
				if (res != null) res.Close();
				if (reqStream != null) reqStream.Close();
			}
		}
		
		public override void EndDeploy() {
		}
	}
}
