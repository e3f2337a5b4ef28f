/*
 * Writes timestamped console lines, colored by a leading marker: yellow for 警告, red for 错误, green
 * for 注意, and gray otherwise.
 */
using System;

namespace CatchTools
{
    static class Shell
    {
        public static void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(format, args));
        }

        public static void WriteLine(string output)
        {
            // The color stays set after writing, so later plain Console output inherits it.
            Console.ForegroundColor = GetConsoleColor(output);
            Console.WriteLine("[{0}]{1}", DateTimeOffset.Now, output);
        }

        static ConsoleColor GetConsoleColor(string output)
        {
            if (output.StartsWith("警告")) return ConsoleColor.Yellow;
            if (output.StartsWith("错误")) return ConsoleColor.Red;
            if (output.StartsWith("注意")) return ConsoleColor.Green;
            return ConsoleColor.Gray;
        }
    }
}
