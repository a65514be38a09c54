/*
 * Specialises the deploy run for ASP.NET targets. Before content is written, DeployTheEngine puts
 * up a web.config built from a template, plus the login page, global.asax and any runtime files
 * found beside the program. SetFilesToAlwaysDeploy flags the project's own root web.config and
 * login documents so the scope filters include them. When the project has private folders, both
 * web.configs are rewritten to use forms authentication, the runtime membership and role
 * providers, and per-folder role rules. Multi-language HTML documents also get a redirecting page
 * at their default URL.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Xml.XPath;
using Torrerix.IntraWeb.Studio.DB.Logic;
using System.Text;

namespace Torrerix.IntraWeb.Studio.Backend
{
    /// <summary>
    /// This class is responsible for deploying the files that are online or have been changed
    /// </summary>
    public class DeployEngineASPX : DeployEngine
    {
        /// <summary>
        /// The deploy's extension is used for generated pages and falls back to ".aspx" when it is
        /// null or empty.
        /// </summary>
        public DeployEngineASPX(BackEnd backend, int projectID, int deployID, Renderer deployContext)
            : base(backend, projectID, deployID, deployContext)
        {
            _deployContext.Extension = _deployInfo.Extension;
            if ((_deployContext.Extension == null) || (_deployContext.Extension == String.Empty))
            {
                _deployContext.Extension = ".aspx";
            }
        }

        /// <summary>
        /// A document named web.config in any letter case that sits in the root folder is rewritten
        /// as XML before upload; CurrentFolder is empty only while DeployFolder handles the root.
        /// Every other document is uploaded unchanged.
        /// </summary>
        protected override void DeployOtherDoc(DocInfo docInfo, DeployBase deployLocation, string path)
        {
            byte[] fileContent = _deployContext.GetFileContentForPublishing(docInfo.DefaultDocItemID, docInfo.ProjectID, _deployContext.Project.DefaultLanguage);
            string documentPath = path + docInfo.Name;

            // Adjust the web.config of the root folder
            if (_deployContext.DeployStatus.CurrentFolder == string.Empty && docInfo.Name.ToLower() == "web.config")
            {
                // Prepare xml content
                XmlDocument doc = new XmlDocument();
                doc.Load(new MemoryStream(fileContent));

                AdjustWebConfigXMLDocument(doc);

                MemoryStream forkedConfigFileMemStream = new MemoryStream();
                doc.Save(forkedConfigFileMemStream);
                deployLocation.Put(documentPath, forkedConfigFileMemStream);
            }
            else
            {
                deployLocation.Put(documentPath, new MemoryStream(fileContent, true));
            }
        }

        /// <summary>
        /// Changes nothing unless _projectDS holds at least one private folder. It then requires
        /// /configuration/system.web: the first authentication, membership and roleManager elements
        /// there are replaced with fixed ones, and location elements are appended under
        /// /configuration.
        /// </summary>
        private void AdjustWebConfigXMLDocument(XmlDocument doc)
        {
            XPathNavigator navigator = doc.CreateNavigator();

            DataRow[] dataRows = _projectDS.Folder.Select("IsPrivateFolder = true");
            if (dataRows.Length > 0)
            {
                XPathNavigator node;
                // Remove forms authentication from web.config and add one defining the login page and cookie name
                XPathNavigator systemWebNode = navigator.SelectSingleNode("/configuration[1]/system.web[1]");
                node = systemWebNode.SelectSingleNode("authentication[1]");
                if (node != null) node.DeleteSelf();
                // The cookie name carries the project's short name, so ShortName "intra" gives
                // ".ASPXAUTH_intra" and projects with different short names use different cookies.
                string newAuth = "<authentication mode=\"Forms\"><forms loginUrl=\"login.aspx\" name=\".ASPXAUTH_" + _projectInfo.ShortName + "\"/></authentication>";
                systemWebNode.AppendChild(newAuth);

                // Remove membership provider from web.config and add one 
                node = systemWebNode.SelectSingleNode("membership[1]");
                if (node != null) node.DeleteSelf();
                string newMembership = "<membership defaultProvider=\"IWSMembershipProvider\"><providers><add name=\"IWSMembershipProvider\" type=\"Torrerix.IntraWeb.Studio.Runtime.PrivateFolders.IWSMembershipProvider\"/></providers></membership>";
                systemWebNode.AppendChild(newMembership);

                // Remove roleManager role provider from web.config and add one defining user roles 
                node = systemWebNode.SelectSingleNode("roleManager[1]");
                if (node != null) node.DeleteSelf();
                string newRolemanager = "<roleManager defaultProvider=\"IWSRoleProvider\" enabled=\"true\" cacheRolesInCookie=\"false\"><providers><add name=\"IWSRoleProvider\" type=\"Torrerix.IntraWeb.Studio.Runtime.PrivateFolders.IWSRoleProvider\"/></providers></roleManager>";
                systemWebNode.AppendChild(newRolemanager);

                // Disallow access to the users.xml file that could be sent for PUT
				XPathNavigator configurationNode = navigator.SelectSingleNode("/configuration[1]");
                string newPath = "<location path=\"users.xml\"><system.web><authorization><deny users=\"*\"/></authorization></system.web></location>";
                configurationNode.AppendChild(newPath);

                // Each private folder gets a rule that allows its roles and denies everyone else.
                // LocalURL "hr/" with roles Staff and Admin yields path "hr" and roles
                // "Staff,Admin"; both values are XML-escaped because they go into attribute text.
                foreach (DataRow dataRow in dataRows)
                {
                    ProjectDS.FolderRow folderRow = (ProjectDS.FolderRow)dataRow;
                    DataRow[] roleRelationRows = folderRow.GetChildRows("Folder_FolderHasRole");
                    StringBuilder roleNames = new StringBuilder();
                    foreach (DataRow roleRelationRow in roleRelationRows)
                    {
                        ProjectDS.FolderHasRoleRow folderHasRoleRow = (ProjectDS.FolderHasRoleRow)roleRelationRow;
                        if (roleNames.Length != 0)
                        {
                            roleNames.Append(",");
                        }
                        roleNames.Append(folderHasRoleRow.RoleRow.Name);
                    }
                    
                    string path = folderRow.LocalURL.TrimEnd('/');
                    string newConfigString = "<location path=\"" + System.Security.SecurityElement.Escape(path) + "\"><system.web><authorization><allow roles=\"" + System.Security.SecurityElement.Escape(roleNames.ToString()) + "\"/><deny users=\"*\"/></authorization></system.web></location>";
                    configurationNode.AppendChild(newConfigString);
                }
            }
        }

        /// <summary>
        /// Applies the same rewrite as for the project document, but reads the template from disk;
        /// the caller owns the returned stream.
        /// </summary>
        private Stream AdjustWebConfig(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);

            AdjustWebConfigXMLDocument(doc);

            MemoryStream forkedConfigFileMemStream = new MemoryStream();
            doc.Save(forkedConfigFileMemStream);

            return forkedConfigFileMemStream;
        }

        /// <summary>
        /// Engine files come from the program's directory. Unless the back end is StandAlone they
        /// are taken from its bin subfolder, so "C:\app\" becomes "C:\app\bin\", while a path
        /// already ending in "\bin\" is kept.
        /// </summary>
        public override void DeployTheEngine()
        {
            string executablePath = AppDomain.CurrentDomain.BaseDirectory;
            if (!executablePath.EndsWith("\\")) executablePath += "\\";
            if (!_backEnd._configuration.StandAlone && !executablePath.ToLower().EndsWith("\\bin\\"))
                executablePath += "bin\\";

            _deployLocation.MakeDir("bin");
            Stream forkedConfigFileMemStream = AdjustWebConfig(executablePath + "web_config_aspx");
            _deployLocation.Put("web.config", forkedConfigFileMemStream);

            // Put the corresponding engine data files
            _deployLocation.Put(executablePath + "login_aspx", "login.aspx");
            // Put with two strings takes the local source path first and the target name second,
            // the reverse of the stream form above. Unlike the files passed to PutIfPresent,
            // login_aspx and global_asax are copied without an existence check.
            _deployLocation.Put(executablePath + "global_asax", "global.asax");
            PutIfPresent(executablePath + "Torrerix.Intraweb.Studio.Runtime.dll", "bin\\Torrerix.Intraweb.Studio.Runtime.dll");
            PutIfPresent(executablePath + "Torrerix.Intraweb.Studio.Core.dll", "bin\\Torrerix.Intraweb.Studio.Core.dll");
            PutIfPresent(executablePath + "locales.txt", "bin\\locales.txt");
            PutIfPresent(executablePath + "GeoIP.dat", "bin\\GeoIP.dat");
        }

        // The runtime assemblies and data files are not shipped with this build (see README); an
        // engine file that is not beside the program is left out of the site.
        private void PutIfPresent(string sourcePath, string targetPath)
        {
            if (File.Exists(sourcePath))
                _deployLocation.Put(sourcePath, targetPath);
        }

        /// <summary>
        /// Case-insensitive matching lets 'WEB.CONFIG' match any casing. The root is the first
        /// folder with no parent, and a tree without one makes the [0] index throw. Setting
        /// ShouldBeDeployed lets these documents pass the OnlyModified and AllDocuments filters and
        /// count in ProgressMax.
        /// </summary>
        protected override void SetFilesToAlwaysDeploy()
        {
            _projectTree.CaseSensitive = false;

            // Application files web.config, login.aspx
            ProjectTreeDS.FolderRow rootFolder = (ProjectTreeDS.FolderRow)(_projectTree.Folder.Select("ParentFolderID is null")[0]);
            DataRow[] dRows = _projectTree.Document.Select("(Name='WEB.CONFIG' OR Name='login' OR Name='login.aspx') AND FolderID = " + rootFolder.FolderID);
            foreach (DataRow dRow in dRows)
            {
                ProjectTreeDS.DocumentRow doc = (ProjectTreeDS.DocumentRow)dRow;
                doc.ShouldBeDeployed = true;
            }

            base.SetFilesToAlwaysDeploy();
        }

        /// <summary>
        /// Runs from DeployHTMLDoc while DeployDocument has CurrentDoc set. It writes a page at the
        /// document's language-less URL that sends visitors on to the lower-cased ISO code of the
        /// document's default language.
        /// </summary>
        protected override void PublishLanguageRedirectingPage()
        {
            string defDocURL = _deployContext.GetDocumentURL(_deployContext.CurrentDoc.ID, "");
            LanguageInfo defaultLanguage = _backEnd.GetLanguage(_deployContext.CurrentDoc.DefaultLanguage);

            // Publish the redirecting page
            string redirectPageContent = GenerateRedirectPage(defaultLanguage.ISOCode.ToLower());

            // Now path is included in the documentPath
            _deployLocation.Put(defDocURL, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(redirectPageContent)));
        }

        // This method will generate a clean redirect page that is very good for robots!
        private string GenerateRedirectPage(string defaultLanguageISO)
        {
            // The ISO code is spliced into a C# string literal inside the page, whose OnLoad hands
            // the page and that code to LanguageRedirector.Redirect.
            string cPageContent =
                @"<%@ Page Language=""C#"" %>
<script runat=""server"">
    protected override void OnLoad(EventArgs e) {
    base.OnLoad(e);
        Torrerix.IntraWeb.Studio.Runtime.LanguageRedirector.Redirect(this, """ + defaultLanguageISO + @""");
    }
</script>";

            return cPageContent;
        }
    }
}
