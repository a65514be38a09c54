/*
 * Abstract publishing target. Subclasses supply BeginDeploy, MakeDir, stream-based Put and
 * EndDeploy. The file-path overload of Put opens the source read-only, still allowing other
 * writers, and always closes it. Progress is reported through OnWorkBegin with a maximum, OnWork
 * with a value and OnWorkEnd. The protected raisers skip events that have no subscribers.
 */
using System.IO;

namespace Torrerix.IntraWeb.Studio.Backend {
	public abstract class DeployBase {
		public int _pk;
		public string _description;
		public bool _default;
		
		public string StartURL;
		
		public object Tag;
		
		public abstract void BeginDeploy();
		
		public abstract void MakeDir(string ADirectory);
		
		public abstract void Put(string ATargetLocation, Stream AContent);
		
		/// <summary>
		/// The stream is closed in the finally block even when the subclass's Put throws.
		/// </summary>
		public void Put(string ASourceLocation, string ATargetLocation) {
			Stream stream = new FileStream(ASourceLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try {
				Put(ATargetLocation, stream);
			} finally {
				stream.Close();
			}
		}
		
		public abstract void EndDeploy();
		
		public string Description() {
			return _description;
		}
		
		public void SetDescription(string ADescription) {
			_description = ADescription;
		}
		
		public bool IsDefault() {
			return _default;
		}
		public delegate void OnWorkHandler(int AValue);
		
		public event OnWorkHandler OnWork;
		public delegate void OnWorkBeginHandler(int AMax);
		
		public event OnWorkBeginHandler OnWorkBegin;
		public delegate void OnWorkEndHandler();
		
		public event OnWorkEndHandler OnWorkEnd;
		
		protected void DoWork(int AValue) {
			if (OnWork != null) {
				OnWork(AValue);
			}
		}
		
		protected void DoWorkBegin(int AMax) {
			if (OnWorkBegin != null) {
				OnWorkBegin(AMax);
			}
		}
		
		protected void DoWorkEnd() {
			if (OnWorkEnd != null) {
				OnWorkEnd();
			}
		}
	}
}
