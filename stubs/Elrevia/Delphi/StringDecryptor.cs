// Stand-in for Elrevia.Delphi.StringDecryptor, the maker's hidden-string reader.
// No decoder is written: DecryptString returns the text it is given.
namespace Elrevia.Delphi
{
    public static class StringDecryptor
    {
        public static string DecryptString(string text, int key)
        {
            return text;
        }
    }
}
