/*
 * Keeps the product license state in static fields and exposes it through properties that throw
 * until Initialise has run. Initialise picks the license file location from the configuration and
 * resets the defaults. With no file it applies evaluation limits; otherwise it runs Verify, an RSA
 * XML-signature check against a public key embedded as a resource, and then Load, which reads the
 * edition, limits and upgrade date. It then decides whether the copy has expired and marks the
 * edition Invalid when it does not fit stand-alone or server mode. SetLicense rewrites or deletes
 * the file, calls DeInitialise and then Initialise to reload, and returns a fresh
 * RegistrationInfo.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Diagnostics;
using System.Security.Cryptography.Xml;


namespace Torrerix.IntraWeb.Studio.Backend
{
	public class LicenseManager
	{
        /// <summary>
        /// Configuration from the most recent Initialise call. SetLicense reuses it when reloading,
        /// and several members read its StandAlone flag. It is null before the first Initialise.
        /// </summary>
        private static Configuration confguration;

        /// <summary>
        /// Set at the start of the first load, before the file is read, so a load that fails still
        /// counts as initialized and the properties return defaults. Only DeInitialise clears it.
        /// </summary>
        private static bool FIsInitialized = false;

        /// <summary>
        /// Full path of License.xml, chosen in Initialise: the data directory in stand-alone mode,
        /// otherwise the Bin folder under the application base directory.
        /// </summary>
        private static string FLicenseFile; 
        private static string FCompany;
        private static string FSerialNo;

        private static bool FRequiresLogo;
        private static string FLicenseMessage = "";
        private static string FVersion;
        private static string FEmail;
        private static LicenseEditions FEdition;
        private static string FName;
        /// <summary>
        /// For all four limits, -1 means unlimited, both in SetEdition and in StrToInt's handling
        /// of "unlimited".
        /// </summary>
        private static int FMaxWebsiteCount;
        private static int FMaxDocCount;
        private static int FMaxLanguageCount;
        private static int FMaxUserCount;
        private static bool FHasSpellChecker;
        /// <summary>
        /// Reset to false in Initialise. Only a fully successful Load sets it to true.
        /// </summary>
        private static bool FRegistered;
        /// <summary>
        /// Upgrade date from the license. It is DateTime.MinValue when the upgrades element is
        /// empty, and left unchanged when the element is missing.
        /// </summary>
        private static DateTime FExpires;


        /// <summary>
        /// No initialization check here, so it returns null before the first Initialise.
        /// </summary>
        public static Configuration Configuration
        {
            get 
            {
                return confguration;
            }
        }

        /// <summary>
        /// Appends the exception to error.log, either next to the binaries or in their Bin
        /// subfolder, depending on StandAlone. Every failure is swallowed, including a null
        /// configuration before Initialise, so logging never throws into the caller.
        /// </summary>
        private static void LogException(Exception E)
        {
            try
            {
                StreamWriter Out;
                // if not stand alone try to look for error.log in the bin directory
                if (confguration.StandAlone)
                {
                    Out = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "error.log", true);
                }
                else
                {
                    Out = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "Bin\\error.log", true);
                }

                try
                {
                    Out.WriteLine(E.ToString() + ":" + E.Message);
                    Out.WriteLine(E.StackTrace);
                    Out.WriteLine("------------------");
                    Out.Flush();
                }
                finally
                {
                    Out.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the current registered company name
        /// </summary>
        public static string Company
        {
            get
            {
                CheckInitialized();
                return FCompany;
            }
        }

        /// <summary>
        /// Returns the current registered serial number
        /// </summary>
        public static string SerialNo
        {
            get
            {
                CheckInitialized();
                return FSerialNo;
            }
        }

        /// <summary>
        /// Gets the current used license edition
        /// </summary>
        public static LicenseEditions Edition
        {
            get
            {
                CheckInitialized();
                return FEdition;
            }
        }

        /// <summary>
        /// Returns the maximum allowed websites that can be created
        /// </summary>
        public static int MaxWebsiteCount
        {
            get
            {
                CheckInitialized();
                return FMaxWebsiteCount;
            }
        }

        /// <summary>
        /// Returns the maximum allowed documents for a website
        /// </summary>
        public static int MaxDocCount
        {
            get
            {
                CheckInitialized();
                return FMaxDocCount;
            }
        }

        /// <summary>
        /// Returns the maximum allowed languages per website
        /// </summary>
        public static int MaxLanguageCount
        {
            get
            {
                CheckInitialized();
                return FMaxLanguageCount;
            }
        }


        /// <summary>
        /// Returns true if the current license requires the logo to be displayed
        /// </summary>
        public static bool RequiresLogo
        {
            get
            {
                CheckInitialized();
                return FRequiresLogo;
            }
        }


        /// <summary>
        /// Gets a string with the role of the license, no role usually means
        /// that the license is not valid
        /// </summary>
        public static string LicenseMessage
        {
            get
            {
                CheckInitialized();
                return FLicenseMessage;
            }
        }


        /// <summary>
        /// Returns a registration information packet suitable to send to
        /// the IntraWeb Studio .Net client
        /// </summary>
        public static RegistrationInfo RegistrationInfo
        {
            get
            {
                CheckInitialized();

                // A new packet is built on every read, so callers get a snapshot rather than a
                // live view.
                RegistrationInfo R = new RegistrationInfo();
                R.Edition = FEdition.ToString();
                R.MaxDocCount = FMaxDocCount;
                R.MaxLanguageCount = FMaxLanguageCount;
                R.MaxUserCount = FMaxUserCount;
                R.MaxWebsiteCount = FMaxWebsiteCount;
                R.Name_Company = FCompany;
                R.Name_Developer = FName;
                R.SerialNo = FSerialNo;
                R.Email_Developer = FEmail;

                // A registered copy reports its upgrade date, with DaysUntilExpired -1 meaning no
                // countdown. An evaluation copy reports the remaining days and a zero-tick
                // UpgradesUntil.
                if (FRegistered)
                {
                    R.UpgradesUntil = FExpires;                    
                    R.DaysUntilExpired = -1;
                }
                else
                {
                    R.DaysUntilExpired = GetDaysUntilExpired();
                    R.UpgradesUntil = new DateTime(0);
                }

                R.LicenseMessage = FLicenseMessage;

                // In server mode, advertises the client executable in the Client folder that has
                // the highest build number as an available upgrade.
                if (!confguration.StandAlone)
                {
                    // locate the bin directory and try to see if there are any upgrades there
                    string s = AppDomain.CurrentDomain.BaseDirectory;
                    if (!s.EndsWith("\\"))
                        s = s + "\\";

                    if (Directory.Exists(s + "Client"))
                    {
                        string FN = "";
                        string v = "";

                        // Keeps the file with the highest FileBuildPart. For builds 120, 135 and
                        // 130, v goes "120" then "135", and 130 is skipped. On a tie the first
                        // file found wins.
                        foreach (string x in Directory.GetFiles(s + "Client", "*.exe"))
                        {
                            FileVersionInfo V = FileVersionInfo.GetVersionInfo(x);
                            
                            if (v != "")
                                if (V.FileBuildPart <= int.Parse(v))
                                    continue;

                            // Relative URL with a forward slash, built from the file name only.
                            FN = "Client/" + Path.GetFileName(x);
                            v = V.FileBuildPart.ToString();
                        }

                        if (v != "")
                        {
                            R.UpgradeBuild = v;
                            R.UpgradeUrl = FN;

                            // look for ForceUpgrade setting
                            string V = System.Configuration.ConfigurationSettings.AppSettings["ForceUpgrade"];
                            if (V == null) V = "false";
                            V = V.Trim().ToLower();

                            R.RequiredUpgrade = V == "true";
                        }
                    }
                }

                return R;
            }
        }


        /// <summary>
        /// Verifys the license integrity and consistency
        /// </summary>
        /// <returns></returns>
        private static bool Verify()
        {
            // Every failure path, including a missing resource, an unreadable file or a malformed
            // signature, is logged and returns false, so Initialise then skips Load and the
            // edition stays Invalid.
            try
            {
                Stream s = null;
                string key = string.Empty;

                try
                {
                    // The public key XML comes from a manifest resource of the calling assembly.
                    s = Assembly.GetCallingAssembly().GetManifestResourceStream("Torrerix.IntraWeb.Studio.Backend.PubKey.xml");

                    StreamReader sr = new StreamReader(s);
                    key = sr.ReadToEnd();
                    sr.Close();

                }
                catch (Exception e)
                {
                    LogException(e);
                    return false;
                }

                CspParameters cspParams = new CspParameters();
                // Keeps the RSA key container in the machine store rather than in a user profile,
                // so the check does not depend on a loaded user profile.
                cspParams.Flags = CspProviderFlags.UseMachineKeyStore;

                RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cspParams);
                rsaKey.FromXmlString(key);

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities
                // referenced by the license file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(FLicenseFile);

                SignedXml signedXml = new SignedXml(xmlDoc);

                XmlNode nodeList;
                try
                {
                    XmlNodeList signatures = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                    // Exactly one XML-DSig Signature element is accepted. Zero or several reject
                    // the file.
                    if (signatures.Count != 1)
                        return false;

                    nodeList = signatures[0];

                    if (nodeList == null)
                        return false;

                    signedXml.LoadXml((XmlElement)nodeList);

                    // the signature must cover the whole license document
                    if (signedXml.SignedInfo.References.Count != 1)
                        return false;

                    Reference reference = signedXml.SignedInfo.References[0] as Reference;
                    // An empty URI refers to the whole containing document. Requiring it means a
                    // signature over only a fragment cannot validate while other license elements
                    // are altered.
                    if (reference == null || reference.Uri != "")
                        return false;
                }
                catch (Exception e)
                {
                    LogException(e);
                    return false;
                }
                
                // The signature is checked only against the embedded key, never against a key
                // carried inside the file.
                if (signedXml.CheckSignature(rsaKey))
                    return true;
                else 
                    return false;
            }
            catch (Exception E)
            {
                LogException(E);
                return false;
            }
        }



        /// <summary>
        /// Converts a license limit to a number, "unlimited" gives -1
        /// </summary>
        /// <param name="ANumber"></param>
        private static int StrToInt(string ANumber)
        {
            // Comparison ignores case. Any other text that is not an integer throws a
            // FormatException, which Load's catch turns into an Invalid edition.
            if (ANumber.ToLower() == "unlimited") return -1;

            return int.Parse(ANumber);
        }


        
        /// <summary>
        /// Verify if the license ids valid for this version. The rule here is
        /// that the license is valid if is generated on a same version or if
        /// the upgrades date is still valid.
        /// </summary>
        /// <param name="ALicenseVersion"></param>
        /// <returns></returns>
        private static bool IsLicenseForThisVersion(string ALicenseVersion)
        {
            // Compares a dotted license version with the executing assembly's version. With one,
            // two or three parts, it is true when the license is the same or newer at that
            // precision. For example, "3.2" against assembly 3.1.x is true, and "3.0" is false.
            // Four or more parts return false, and non-numeric parts throw.
            string[] LV = ALicenseVersion.Split(".".ToCharArray());

            if (LV.Length == 1)
            {
                int lMajor = int.Parse(LV[0]);
                int vMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;

                if (lMajor >= vMajor) return true;
            }
            else 
            if (LV.Length == 2)
            {
                int lMajor = int.Parse(LV[0]);
                int vMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;

                int lMinor = int.Parse(LV[1]);
                int vMinor = Assembly.GetExecutingAssembly().GetName().Version.Minor;

                if (lMajor > vMajor)
                    return true;
                else
                    if (lMajor == vMajor && lMinor >= vMinor)
                    return true;
            }
            else if (LV.Length == 3)
            {
                int lMajor = int.Parse(LV[0]);
                int vMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;

                int lMinor = int.Parse(LV[1]);
                int vMinor = Assembly.GetExecutingAssembly().GetName().Version.Minor;

                int lBuild = int.Parse(LV[2]);
                int vBuild = Assembly.GetExecutingAssembly().GetName().Version.Build;

                // && binds tighter than ||, so the last condition is one grouped clause. For
                // example, "3.1.5" against build 3.1.7 is false.
                if (lMajor > vMajor || (lMajor == vMajor && lMinor > vMinor) ||
                    lMajor == vMajor && lMinor == vMinor && lBuild >= vBuild)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Set the flags depending on the license edition defined
        /// </summary>
        /// <param name="AEdition"></param>
        private static void SetEdition(LicenseEditions AEdition)
        {
            // Only Desktop and Team change the flags: Desktop allows a single user, Team allows
            // unlimited users. Invalid leaves the previous values in place.
            switch (AEdition)
            {
                case LicenseEditions.Desktop: // Personal, Professional, Desktop
                    FRequiresLogo = false;
                    FMaxWebsiteCount = -1;
                    FMaxDocCount = -1;
                    FMaxLanguageCount = -1;
                    FMaxUserCount = 1;
                    FHasSpellChecker = true;
                    break;

                case LicenseEditions.Team: // Enterprise, Business, Team
                    FRequiresLogo = false;
                    FMaxWebsiteCount = -1;
                    FMaxDocCount = -1;
                    FMaxLanguageCount = -1;
                    FMaxUserCount = -1;
                    FHasSpellChecker = true;
                    break;
            }
        }

        /// <summary>
        /// Loads a license from file, marks the edition invalid in event of error
        /// </summary>
        private static void Load()
        {
            // Called only after Verify succeeds. Any exception marks the edition Invalid and
            // leaves FRegistered false.
            XmlDocument X = new XmlDocument();
            X.XmlResolver = null;

            try
            {
                X.Load(FLicenseFile);

                // only the signed content holds license data, leave out the signature element
                XmlNodeList S = X.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                // GetElementsByTagName returns a live list. Walking it backwards keeps the
                // remaining indexes valid while nodes are removed.
                for (int i = S.Count - 1; i >= 0; i--)
                {
                    XmlNode sig = S[i];
                    if (sig.ParentNode != null)
                        sig.ParentNode.RemoveChild(sig);
                }

                // get company name
                XmlNodeList L = X.GetElementsByTagName("company");
                // For each field, the first element with that tag anywhere in the document wins. A
                // missing tag keeps the default set by Initialise.
                if (L.Count > 0)
                {
                    FCompany = L.Item(0).InnerText;
                }

                // name
                L = X.GetElementsByTagName("name");
                if (L.Count > 0)
                {
                    FName = L.Item(0).InnerText;
                }

                // email
                L = X.GetElementsByTagName("email");
                if (L.Count > 0)
                {
                    FEmail = L.Item(0).InnerText;
                }

                // get serial number
                L = X.GetElementsByTagName("serialno");
                if (L.Count > 0)
                {
                    FSerialNo = L.Item(0).InnerText;
                }

                // get license version
                L = X.GetElementsByTagName("version");
                if (L.Count > 0)
                {
                    FVersion = L.Item(0).InnerText;
                }

                L = X.GetElementsByTagName("edition");
                if (L.Count > 0)
                {
                    string EST = L.Item(0).InnerText;

                    // Exact, case-sensitive matches. Three names map to Desktop and three to Team,
                    // and anything else returns early as Invalid, before FRegistered is set.
                    if (EST == "Studio.Personal" ||
                        EST == "Studio.Desktop" ||
                        EST == "Studio.Professional")
                    {
                        FEdition = LicenseEditions.Desktop;
                    }

                    else if (EST == "Studio.Enterprise" ||
                        EST == "Studio.Business" ||
                        EST == "Studio.Team")
                    {
                        FEdition = LicenseEditions.Team;
                    }
                    else
                    {
                        FEdition = LicenseEditions.Invalid;
                        return;
                    }
                }
                else
                {
                    FEdition = LicenseEditions.Invalid;
                    return;
                }

                L = X.GetElementsByTagName("upgrades");
                if (L.Count > 0)
                {
                    // The text must be exactly yyyyMMdd, or ParseExact throws and the catch marks
                    // the license Invalid.
                    if (L.Item(0).InnerText != "")
                    {
                        FExpires = DateTime.ParseExact(L.Item(0).InnerText, "yyyyMMdd", null);
                        // The assembly build number is read as a day count from the fixed start
                        // date. With build 400, any upgrades date earlier than 400 days after that
                        // start marks the license Invalid.
                        DateTime d = new DateTime(2000, 1, 1).AddDays(Assembly.GetExecutingAssembly().GetName().Version.Build);
                        if (FExpires.Date < d.Date)
                        {
                            FEdition = LicenseEditions.Invalid;
                            return;
                        }
                    }
                    else
                    {
                        FExpires = DateTime.MinValue;
                    }
                }
                
                // Edition defaults are applied first so that the per-file limits read below
                // override them.
                SetEdition(FEdition);

                // read maxwebsites
                L = X.GetElementsByTagName("websites");
                if (L.Count > 0)
                {
                    FMaxWebsiteCount = StrToInt(L.Item(0).InnerText);
                }

                // read maxdocs
                L = X.GetElementsByTagName("documents");
                if (L.Count > 0)
                {
                    FMaxDocCount = StrToInt(L.Item(0).InnerText);
                }

                // read maxlangs
                L = X.GetElementsByTagName("languages");
                if (L.Count > 0)
                {
                    FMaxLanguageCount = StrToInt(L.Item(0).InnerText);
                }

                // read maxusers
                L = X.GetElementsByTagName("users");
                if (L.Count > 0)
                {
                    FMaxUserCount = StrToInt(L.Item(0).InnerText);
                }


                // Reached only when every step above succeeded.
                FRegistered = true;
            }
            catch (Exception E)
            {
                LogException(E);
                FEdition = LicenseEditions.Invalid;
            }
        }

        /// <summary>
        /// Replace the current license with a new one
        /// </summary>
        /// <param name="ALicense"></param>
        public static RegistrationInfo SetLicense(string ALicense)
        {
            // Null or empty deletes the file, so the reload falls back to evaluation mode.
            // Otherwise the text overwrites the file. File errors are not caught here.
            if ((ALicense == "") || (ALicense == null))
            {
                if (File.Exists(FLicenseFile))
                    File.Delete(FLicenseFile);
            }
            else
            {
                StreamWriter F = new StreamWriter(FLicenseFile, false);
                F.Write(ALicense);
                F.Flush();
                F.Close();
            }

            // Initialise loads only while the flag is clear, so clearing it first forces a real
            // reload with the stored configuration.
            DeInitialise();
            Initialise(confguration);
            return RegistrationInfo;
        }

        public static string GetLicense()
        {
            return "";
        }

        public static bool IsRegistered()
        {
            // No initialization check here. It stays false until a Load completes.
            return FRegistered;
        }

        /// <summary>
        /// Works from the dates returned by BackEnd.GetDate. The result is the number of days left
        /// in a 30-day window from d, or from r when r is earlier than d. It returns 0 once the
        /// window from d has passed, or when the second call succeeds and either r plus one month
        /// lies before today or s lies after today.
        /// </summary>
        private static int GetDaysUntilExpired()
        {
            DateTime d;
            BackEnd.GetDate(out d);

            DateTime r, s;
            // For example, if d was 10 days ago and the second call yields nothing, the result is
            // 20. If d was 31 days ago, the result is 0.
            if (d.Date.AddDays(30) < DateTime.Now.Date)
                return 0;

            if (BackEnd.GetDate(out r, out s))
            {
                if (r.Date.AddMonths(1) < DateTime.Now.Date)
                    return 0;

                if (s.Date > DateTime.Now.Date)
                    return 0;

                if (d.Date > r.Date)
                {                
                    return r.Date.AddDays(30).Subtract(DateTime.Now.Date).Days;
                }
            }

            return d.Date.AddDays(30).Subtract(DateTime.Now.Date).Days;  
        }

        public static bool IsExpired()
        {
            // A registered license never expires here. An evaluation copy expires once the
            // remaining days reach 0 or below.
            if (IsRegistered())
                return false;

            return GetDaysUntilExpired() <= 0;
        }
        
        private static void CheckInitialized()
        {
            // Every public property except Configuration depends on this check.
            if (!FIsInitialized)
                throw new Exception("illegal license manager state");
        }

        public static void Initialise(Configuration config)
        {
            // Stored on every call, even when the license is already loaded, so a repeated call
            // changes the mode used by later checks without reloading.
            confguration = config;
            try
            {                
                // make sure that we only load the license once
                if (!FIsInitialized)
                {
                    FIsInitialized = true;

                    if (confguration.StandAlone)
                        FLicenseFile = Path.Combine(config.DataDir, "License.xml");
                    else
                        FLicenseFile = AppDomain.CurrentDomain.BaseDirectory + "Bin\\License.xml";


                    // initialize default settings
                    FEdition = LicenseEditions.Invalid;
                    FCompany = "";
                    // Evaluation defaults: edition Invalid, unlimited counts, serial "evaluation".
                    FSerialNo = "evaluation";
                    FRequiresLogo = false;
                    FMaxWebsiteCount = -1;
                    FMaxDocCount = -1;
                    FMaxLanguageCount = -1;
                    FMaxUserCount = -1;
                    FLicenseMessage = "";
                    FRegistered = false;

                    // check if there is a licence file available
                    if (!File.Exists(FLicenseFile))
                    {
                        // Without a file, the evaluation edition matching the mode is used, with
                        // FRegistered false, so the expiry countdown applies.
                        if (!confguration.StandAlone)
                            FEdition = LicenseEditions.Team;
                        else
                            FEdition = LicenseEditions.Desktop;

                        // evaluation
                        SetEdition(FEdition);
                    }
                    else
                    {
                        // Load runs only on a verified file. A failed verification leaves the
                        // edition Invalid with the defaults above.
                        if (Verify())
                            Load();
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }

            // check if the license is expired
            if (IsExpired())
            {
                // An expired copy returns here, skipping the edition-to-mode check below.
                FLicenseMessage = "Your copy has expired, you'll need to buy a licence in order to continue to use this product.";
                return;
            }


            // The edition must match the mode: Desktop for stand-alone, Team for server. For
            // example, a Team license in stand-alone mode becomes Invalid.
            if (confguration.StandAlone)
            {
                if (FEdition != LicenseEditions.Desktop)
                {
                    FEdition = LicenseEditions.Invalid;
                }
            }
            else
            if (FEdition != LicenseEditions.Team)
            {
                FEdition = LicenseEditions.Invalid;
            }



            // check license edition flag
            switch (FEdition)
            {

                // Only Invalid sets a message here. A valid edition keeps the message it already
                // had.
                case LicenseEditions.Invalid:
                    FLicenseMessage = "Your license is not valid for this version.";
                    break;
            }
        }

        public static void DeInitialise()
        {
            // Only the flag is cleared. The fields keep their values, but the guarded properties
            // throw until the next Initialise reloads them.
            FIsInitialized = false;
        }
    }
}
