// Stand-in for the QWhale syntax scheme lexer (QWhale.Syntax.Lexer): loads the XML scheme file it is given
// and keeps it; the stand-in editor does no colouring with it.
using System.IO;
using System.Xml;

namespace QWhale.Syntax
{
    public class Lexer
    {
        public XmlDocument Scheme { get; private set; }
        public string FileName { get; private set; }

        public void LoadScheme(string fileName)
        {
            // Callers build the path with '\\' as on Windows; read it with this platform's separator.
            if (Path.DirectorySeparatorChar != '\\') fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            Scheme = doc;
            FileName = fileName;
        }
    }
}
