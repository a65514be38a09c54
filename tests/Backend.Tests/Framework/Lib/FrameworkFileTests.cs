using System.Runtime.Serialization;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's file references, the controls that show a file and the stand-alone server's start URL.
    /// </summary>
    public class FrameworkFileTests
    {
        /// <summary>A server controller serving files from a URL, bound to an address on a port.
        /// A real one can't be made here (making it numbers the process through a hidden digit
        /// string), so its fields are set on a bare one, which is the application's controller
        /// until the test ends.</summary>
        class ControllerProbe : ServerControllerBase
        {
            public static void Register(string AFilesURL, string ABoundIP, int APort)
            {
                ControllerProbe LController = (ControllerProbe)FormatterServices.GetUninitializedObject(typeof(ControllerProbe));
                LController.FFilesURL = AFilesURL;
                LController.FBoundIP = ABoundIP;
                LController.FPort = APort;
                LController.FStartCmd = "";
                Global.GServerController = LController;
            }
        }

        /// <summary>A file in a subfolder is linked with forward slashes, whatever separators its
        /// name came with.</summary>
        [Fact]
        public void FileReference_LocationLinksASubfolderWithSlashes()
        {
            FileReference LReference = new FileReference("docs\\clip.mpg", "");

            Assert.Equal("/files/docs/clip.mpg", LReference.Location("/files/"));
        }

        /// <summary>An MPEG control serving from a files URL that begins with a slash points at its
        /// file through the parent folder, as the other media controls do.</summary>
        [Fact]
        public void MPEG_DataPointsAtTheFileFromTheParentFolder()
        {
            ControllerProbe.Register("/files/", "", 80);
            try
            {
                MPEG LControl = new MPEG();
                LControl.MPEGFile.Filename = "clip.mpg";

                Assert.Equal("../files/clip.mpg", LControl.Data);
            }
            finally
            {
                Global.GServerController = null;
            }
        }

        /// <summary>A server bound to an address opens the browser at that address.</summary>
        [Fact]
        public void StandAloneServer_StartURLUsesTheBoundAddressAsHost()
        {
            ControllerProbe.Register("/files/", "127.0.0.1", 80);
            try
            {
                Assert.Equal("http://127.0.0.1/", new StandAloneServer().StartURL(false, false, ""));
            }
            finally
            {
                Global.GServerController = null;
            }
        }

        /// <summary>A sized image whose file reference changes at run time, while it holds no
        /// picture yet, keeps its size.</summary>
        [Fact]
        public void ImageFile_FileChangeWithoutAPictureKeepsTheSize()
        {
            ImageFile LImage = new ImageFile();
            LImage.Width = 120;

            LImage.FileSource.Filename = "logo.png";

            Assert.Equal(120, LImage.Width);
        }
    }
}
