/*
 * Holds the backend's stand-alone flag and data directory, and raises the begin and end
 * database-update events with a null sender, doing nothing when no handler is attached.
 */
using System;

using Torrerix.IntraWeb.Studio.Backend.DataAccess;

namespace Torrerix.IntraWeb.Studio.Backend
{
	public class Configuration
	{
		public bool StandAlone;
		public string DataDir;

		public event EventHandler OnBeginUpdatingDB;
		public event EventHandler OnEndUpdatingDB;

		internal void DoBeginUpdatingDB()
		{
			if (OnBeginUpdatingDB != null)
			{
				OnBeginUpdatingDB(null, EventArgs.Empty);
			}
		}

		internal void DoEndUpdatingDB()
		{
			if (OnEndUpdatingDB != null)
			{
				OnEndUpdatingDB(null, EventArgs.Empty);
			}
		}
	}
}
