using System.IO;
using System.Text;

namespace CatchTools
{
    /// <summary>
    /// Plain UTF-8 text files.
    /// </summary>
    public static class TxtHelper
    {
        /// <summary>
        /// Replaces the file's content with text. The folder is created when missing.
        /// </summary>
        public static void Write(string path, string text)
        {
            // Split on both separators: the callers build paths with "\\".
            int end = path.LastIndexOfAny(new[] { '\\', '/' });
            if (end > 0)
            {
                Directory.CreateDirectory(path.Substring(0, end));
            }
            File.WriteAllText(path, text, Encoding.UTF8);
        }

        public static string ReadAllText(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
