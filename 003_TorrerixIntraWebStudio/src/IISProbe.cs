using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Torrerix.Base.Jobs;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Tests a publishing location: publishes the test files ($test/test.html holds the location's
	/// ID) and reads the test page back from the location's URL. A location that passes is marked
	/// as tested OK.
	/// </summary>
	public class IISProbe
	{
		private IISProbe()
		{
		}

		/// <summary>
		/// Returns true when the test page came back with the expected content. allowEdit tells
		/// the caller that the user wants to change the location after a failed test.
		/// </summary>
		public static bool PerformTest(Form parentForm, Context context, int publishingLocationID, out bool allowEdit)
		{
			allowEdit = false;

			ProjectDS.PublishingLocationRow loc = context.ProjectDS.PublishingLocation.FindByID(publishingLocationID);
			if (loc == null)
				return false;

			string error = null;
			if (PublishingProgressForm.PublishTestFiles(parentForm, context, publishingLocationID) != DialogResult.OK)
			{
				error = "The test files could not be published to this location.";
			}
			else
			{
				string rootURL = loc.IsRootURLNull() ? "" : loc.RootURL;
				if (!rootURL.EndsWith("/"))
					rootURL += "/";
				string url = rootURL + "$test/test.html";
				try
				{
					string content = ReadTestPage(url);
					if (content.Trim() != publishingLocationID.ToString())
						error = "The page read from " + url + " is not the test page that was published.\r\nPlease check the URL of the web site root.";
				}
				catch (Exception ex)
				{
					error = "The test page could not be read from " + url + ":\r\n" + ex.Message + "\r\nPlease check the URL of the web site root.";
				}
			}

			if (error != null)
			{
				allowEdit = MessageBox.Show(parentForm, error + "\r\n\r\nDo you want to edit the publishing location?", "Publishing location test",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
				return false;
			}

			// Only the tested flag changes; the rest of the row goes back as it is.
			ProjectDS ds = context.GetDataSetForUpdate();
			ds.PublishingLocation.FindByID(publishingLocationID).IsTestedOK = true;
			try
			{
				context.Commands.ExecAsyncCommand("UpdateProjectContentProperties", ds);
			}
			catch (CoreException ex)
			{
				MainFormPlus.HandleException(ex);
			}

			MessageBox.Show(parentForm, "The publishing location was tested successfully.", "Publishing location test",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		private static string ReadTestPage(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
				return File.ReadAllText(uri.LocalPath);

			using (WebClient client = new WebClient())
			{
				return client.DownloadString(uri);
			}
		}
	}
}
