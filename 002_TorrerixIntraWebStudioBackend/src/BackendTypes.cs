using System;
using System.Collections.Specialized;

namespace Torrerix.IntraWeb.Studio.Backend
{
	/*
	 * Intentions:
	 * 
	 * I) Communication assambles:
	 *  - Between "Backend" (i.e. IWStudioEntryPoint) and "ProjectRepository from FC"
	 *  - Between each "RequestProcessor" and it's ProjectRepository
	 *  
	 * II) This would avoid use of XML files on frontend side...
	 */

	/// <summary>
	/// Each document in each project has a DocInfo object (most documents only have one).
	/// DocInfo is used to publish relevant data to the rest of the world (i.e
	/// Frontend communication)
	/// </summary>
	[Serializable]
	public class DocInfo
	{
		/// <summary>
		/// ID of this DocInfo (primary key). 
		/// The ID choosen is synchronized with it's matching
		/// DocumentObject's ID.
		/// </summary>
		public int ID;

		/// <summary>
		/// The name of the Document, is the same that appears in rootbar / file tree...
		/// </summary>
		public String Name;

		/// <summary>
		/// The ID of the DocFolder wich contains this DocInfo
		/// </summary>
		public int ParentFolderID;

		public DocumentType DocumentType;

		public int DefaultDocItemID;

		/// <summary>
		/// A document always has a ShortDescription, which go into the HTML
		/// DESCRIPTION meta-tag
		/// </summary>
		public String ShortDescription;

		/// <summary>
		/// Many document formats (Template and Default) allows the creation of a 
		/// linktype byt using the "HIDDEN = NO/YES" setting. 
		/// This setting is editabla in the Web page's "EDIT" pane.
		/// </summary>
		public bool IsHidden;

		public int Template;

		/// <summary>
		/// Bound to parent (denormalize DB a little bit)
		/// </summary>
		public int ProjectID;

		public int Index;

		public bool ShouldBeDeployed;

		public bool IncludeInRSSFeed;

		public String UniqueRef;

		public int CSS;

		public int DefaultLanguage;

		/// <summary>
		/// Copies every field into a new DocInfo, and a null argument returns null instead of
		/// throwing. A field added to DocInfo must also be copied here, or copies will silently get
		/// its default value.
		/// </summary>
		public static DocInfo GetDocInfo(DocInfo ADocInfo)
		{
			if (ADocInfo == null)
				//i.e. pass on null referencing....
				return null;

			DocInfo res = new DocInfo();
			res.ID = ADocInfo.ID;
			res.Name = ADocInfo.Name;
			res.ParentFolderID = ADocInfo.ParentFolderID;
			res.DocumentType = ADocInfo.DocumentType;
			res.DefaultDocItemID = ADocInfo.DefaultDocItemID;
			res.ShortDescription = ADocInfo.ShortDescription;
			res.IsHidden = ADocInfo.IsHidden;
			res.Template = ADocInfo.Template;
			res.ProjectID = ADocInfo.ProjectID;
			res.Index = ADocInfo.Index;
			res.ShouldBeDeployed = ADocInfo.ShouldBeDeployed;
			res.IncludeInRSSFeed = ADocInfo.IncludeInRSSFeed;
			res.UniqueRef = ADocInfo.UniqueRef;
			res.CSS = ADocInfo.CSS;
			res.DefaultLanguage = ADocInfo.DefaultLanguage;

			return res;
		}
	}


	/// <summary>
	/// Each DocInfo has a corresponding list of DocItemInfos. Each DocItemInfo is
	/// a "instanceof" DocumentObject (only for HTML documents, but...)
	/// </summary>
	[Serializable]
	public class DocItemInfo
	{
		public int ID;
		public int Doc_ID;
		public String Title;
		public int Size;
		public DateTime Modified;
		public DateTime Created;
		public int Language;
		public bool InSync;
		public String LockedBy;
		public String ShortDescription;
	}

	[Serializable]
	public class LanguageInfo
	{
		public int ID;

		public String EnglishName;

		/// <summary>
		/// This is assumed to be in UTF8 encoding
		/// </summary>
		public String NationalName;

		public String ISOCode;
	}

	[Serializable]
	public class DeployInfo
	{
		public int ID;

		public string Name;
		public int ProjectID;
		public bool Default;
		public string StartUrl;
		public string Extension;
	}

	[Serializable]
	public class DeployLocalInfo : DeployInfo
	{
		public string Location;
	}

	[Serializable]
	public class DeployFTPInfo : DeployInfo
	{
		public string Host;
		public int Port;
		public string Username;
		public string Password;
		public string RemoteRoot;
		public bool Passive;
	}

	[Serializable]
	public class DeveloperInfo
	{
		public int ID;
		public String Username;
		public String Password;
		public String Name;
		public String Email;
		public String Description;
		public int[] UserOfProjects;
		public bool IsRepositoryAdmin;
		public int[] ManagerOfProjects;
        public bool CannotChangePassword;
	}
	
    [Serializable]
    public class UserInfo
    {
      public int ID;
      public String Username;
      public bool IsRepositoryAdmin;
      public bool CannotChangePassword;
      public String Email;
      public String FullName;
    }

	[Serializable]
	public class RegistrationInfo
	{
		public String Name_Company;
		public String Name_Developer;
		public String Edition;
		public int MaxWebsiteCount;
		public int MaxDocCount;
		public int MaxLanguageCount;
		public int MaxUserCount;
		public int DaysUntilExpired;
		public String LicenseMessage;
		public DateTime UpgradesUntil;
		public String SerialNo;
		public String Email_Developer;
		public String UpgradeBuild;
		public String UpgradeUrl;
		public bool RequiredUpgrade;
	}

	/// <summary>
	/// Contains information relevant for publications
	/// </summary>
	[Serializable]
	public class PublishingStatus
	{
		public String CurrentFolder;
		public String CurrentFile;
		public int Progress;
		public int ProgressMax;
		public bool Cancel;
		public String[] Errors;
		public String[] DeployedFiles;
		public DeployStages CurrentStage;
		public DeployResult Result;
	}

	/// <summary>
	/// This class is local on publishing side
	/// </summary>
	public class InternalDeployStatus
	{
		public PublishingStatus DeployStatus;
		public System.Collections.ArrayList DeployedFiles;
		public System.Collections.ArrayList DeployedErrors;
	}

	[Serializable]
	public class AsyncActionStatus
	{
		public int Status;
		public int Project;
	}

	[Serializable]
	public class TestDeployStatus
	{
		public bool Cancel;
		public String Error;
		public TestDeployStages CurrentStage;
		public DeployResult Result;

		/// <summary>
		/// This is the TestDeploamentID
		/// </summary>
		public int ID
		{
			get
			{
				// The ID is the object's hash code, not a stored key. It belongs to this instance
				// only, so a serialized copy of the status need not report the same ID.
				return GetHashCode();
			}
		}

		/// <summary>
		/// Initialized per instance, so Listing is never null on a new status.
		/// </summary>
		public StringCollection Listing = new StringCollection();
	}

	public class IWSBackEndException : Exception
	{
		/// <summary>
		/// Wraps the type name and message in "|IWS|" markers so the client can split the text and
		/// rebuild the matching exception class. For example, NotAllowedException("x") gives
		/// "|IWS|NotAllowedException|IWS|x|IWS|". A message containing "|IWS|" would produce extra
		/// fields.
		/// </summary>
		public IWSBackEndException(String AType, String AMessage)
			: base("|IWS|" + AType + "|IWS|" + AMessage + "|IWS|")
		{
		}

		/// <summary>
		/// The stack trace is appended after the marked text. Before the exception is thrown,
		/// StackTrace is null and the concatenation adds nothing, so the result is just the marked
		/// text.
		/// </summary>
		public override string Message
		{
			get
			{
				//this sucks, but works good (the above allows us to get back the right 
				//exception class at client side...(a fairly cheap remote type system)
				return base.Message + base.StackTrace;
			}
		}
	}

	/// <summary>
	/// Each subclass passes its own class name as the type string. New subclasses must do the same
	/// so the client can map the text back to the right class.
	/// </summary>
	public class InvalidNameException : IWSBackEndException
	{
		public InvalidNameException(String AMessage)
			: base("InvalidNameException", AMessage)
		{
		}
	}

	public class NotAllowedException : IWSBackEndException
	{
		public NotAllowedException(String AMessage)
			: base("NotAllowedException", AMessage)
		{
		}
	}

	public class NotLoggedInException : IWSBackEndException
	{
		public NotLoggedInException(String AMessage)
			: base("NotLoggedInException", AMessage)
		{
		}
	}

	public class DBConnectionException : IWSBackEndException
	{
		public DBConnectionException(String AMessage)
			: base("DBConnectionException", AMessage)
		{
		}
	}

	public class LicenseException : IWSBackEndException
	{
		public LicenseException(String AMessage)
			: base("LicenseException", AMessage)
		{
		}
	}

	public class FatalLicenseException : IWSBackEndException
	{
		public FatalLicenseException(String AMessage)
			: base("FatalLicenseException", AMessage)
		{
		}
	}

	public class ActionNotPossibleOnLockedFileException : IWSBackEndException
	{
		public ActionNotPossibleOnLockedFileException(String AMessage)
			: base("ActionNotPossibleOnLockedFileException", AMessage)
		{
		}
	}

	public class ActionNotPossibleOnReferencedDocException : IWSBackEndException
	{
		public ActionNotPossibleOnReferencedDocException(String AMessage)
			: base("ActionNotPossibleOnReferencedDocException", AMessage)
		{
		}
	}

	public class ActionRequiresLockException : IWSBackEndException
	{
		public ActionRequiresLockException(String AMessage)
			: base("ActionRequiresLockException", AMessage)
		{
		}
	}

	public class InvalidNewPasswordException : IWSBackEndException
	{
		public InvalidNewPasswordException(String AMessage)
			: base("InvalidNewPasswordException", AMessage)
		{
		}
	}

	public class IWSLogoNotFoundException : IWSBackEndException
	{
		public IWSLogoNotFoundException(String AMessage)
			: base("IWSLogoNotFoundException", AMessage)
		{
		}
	}

	public class ObjectAlreadyExistsException : IWSBackEndException
	{
		public ObjectAlreadyExistsException(String AMessage)
				: base("ObjectAlreadyExistsException", AMessage)
		{
		}
	}

	public class InvalidItemException : IWSBackEndException
	{
		public InvalidItemException(String AMessage)
			: base("InvalidItemException", AMessage)
		{
		}
	}

	public class IllegalParamsException : IWSBackEndException
	{
		public IllegalParamsException(String AMessage)
			: base("IllegalParamsException", AMessage)
		{
		}
	}

	public class NeedUpgradeException : IWSBackEndException
	{
		public NeedUpgradeException(String AMessage)
			: base("NeedUpgradeException", AMessage)
		{
		}
	}

	public class NoDefaultDeployException : IWSBackEndException
	{
		public NoDefaultDeployException(String AMessage)
			: base("NoDefaultDeployException", AMessage)
		{
		}
	}

  [Serializable]
  public class ProjectInfo
  {
    public int ID;
    public String ShortName;
    public String Name;
    public String Description;
    public int RootFolderID;
    public int DefaultLanguage;
    public bool IsMultiLanguage;
    public int CurrentSkin;
    public int SkinsFolder;
    public int Quota;
    public int Size;
    public String DefaultDocumentName;
  }
}
