using System;
using System.Drawing.Imaging;
using System.IO;
using quaberia.conversion;
using quaberia.conversion.omml;
using WinMathML;

// LaTeX in; its MathML, the LaTeX and OMML made back from that MathML, and the formula as a PNG out.
// Usage: FormulaDemo.exe "<latex>" <out.png>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: FormulaDemo.exe \"<latex>\" <out.png>");
            return 2;
        }
        // The converter reads formulas between math delimiters; a bare one is taken as display math.
        string latex = args[0].Contains("$") || args[0].StartsWith("\\[") ? args[0] : "\\[" + args[0] + "\\]";
        string mathml = ConvertFromLatexToMathML.convertToMathML(latex);
        Console.WriteLine("MathML:\n" + mathml);
        Console.WriteLine("LaTeX:\n" + ConvertFromMathMLToLatex.convertToLatex(mathml) + "\n");
        Console.WriteLine("OMML:\n" + ConvertFromMathMLtoOMML.convertToOMML(mathml));
        MathMLView.setFolderUrlForFonts(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts"));
        MathMLView.generateBitmap(mathml).Save(args[1], ImageFormat.Png);
        Console.WriteLine("PNG: " + args[1]);
        return 0;
    }
}
