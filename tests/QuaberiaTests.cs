using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using quaberia.components;
using quaberia.conversion;
using quaberia.conversion.omml;
using WinMathML;
using Xunit;

// The MathML library: the five jobs through their entry points, then the faults mended on the way.
public class QuaberiaTests
{
    const string Fraction = "<math><mfrac><mi>a</mi><mi>b</mi></mfrac></math>";
    const string Sum = "<math><munderover><mo>&sum;</mo><mrow><mi>i</mi><mo>=</mo><mn>1</mn></mrow><mi>n</mi></munderover><mi>i</mi></math>";
    const string OmmlNs = "xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
    const string OmmlFraction = "<m:oMath " + OmmlNs + "><m:f><m:num><m:r><m:t>a</m:t></m:r></m:num><m:den><m:r><m:t>b</m:t></m:r></m:den></m:f></m:oMath>";

    // The fonts configuration (quaberia/fonts) is copied next to the build output.
    static QuaberiaTests()
    {
        MathMLView.setFolderUrlForFonts(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts"));
    }

    // Pixels with ink in rows y0..y1, and the columns they take.
    static int Ink(Bitmap bmp, int y0, int y1) { int columns; return Ink(bmp, y0, y1, out columns); }

    static int Ink(Bitmap bmp, int y0, int y1, out int columns)
    {
        int n = 0;
        columns = 0;
        for (int x = 0; x < bmp.Width; x++)
        {
            int before = n;
            for (int y = y0; y < y1; y++)
                if (bmp.GetPixel(x, y).A > 128) n++;
            if (n > before) columns++;
        }
        return n;
    }

    [Fact]
    public void LatexToMathML_FractionOfRoot()
    {
        string mathml = ConvertFromLatexToMathML.convertToMathML(@"$\frac{a+b}{\sqrt{x}}$");
        Assert.Matches(@"<mfrac>\s*<mrow>\s*<mtext>a</mtext>\s*<mo>\+</mo>\s*<mtext>b</mtext>\s*</mrow>\s*<msqrt>\s*<mtext>x</mtext>\s*</msqrt>\s*</mfrac>", mathml);
    }

    [Fact]
    public void MathMLToLatex_Fraction()
    {
        Assert.Contains(@"\frac{a}{b}", ConvertFromMathMLToLatex.convertToLatex(Fraction));
    }

    // A default namespace declaration was cut as if it were a prefix, which broke the tag.
    [Fact]
    public void MathMLWithDefaultNamespace_ToLatexAndOmml()
    {
        string fraction = Fraction.Replace("<math>", "<math xmlns=\"http://www.w3.org/1998/Math/MathML\">");
        Assert.Contains(@"\frac{a}{b}", ConvertFromMathMLToLatex.convertToLatex(fraction));
        Assert.Contains("<m:f>", ConvertFromMathMLtoOMML.convertToOMML(fraction));
    }

    // Also needs the RowLineBean branch (else an empty <m:oMath>) and java.util.List views that
    // are live (a copy overflows the stack in changeNaryBeans).
    [Fact]
    public void MathMLToOmml_SumWithLimits()
    {
        string omml = ConvertFromMathMLtoOMML.convertToOMML(Sum);
        Assert.Matches(@"<m:nary>\s*<m:naryPr>\s*<m:chr m:val=""∑""/>\s*<m:limLoc m:val=""undOvr""/>", omml);
        Assert.Matches(@"<m:sup>\s*<m:r>\s*<w:rPr>.*</w:rPr>\s*<m:t>n</m:t>", omml);
        Assert.Matches(@"<m:e>\s*<m:r>\s*<w:rPr>.*</w:rPr>\s*<m:t>i</m:t>\s*</m:r>\s*</m:e>\s*</m:nary>", omml);
    }

    // removeNamespace looped for ever when no space followed the last xmlns declaration.
    [Fact]
    public void OmmlToMathML_FractionAndList()
    {
        Task<string> one = Task.Run(() => ConvertFromOMMLToMathML.createMathMLFromOmml(OmmlFraction));
        Assert.True(one.Wait(20000), "removeNamespace does not end");
        Assert.Matches(@"<mfrac>\s*<mi>a</mi>\s*<mi>b</mi>\s*</mfrac>", one.Result);
        java.util.List list = new java.util.ArrayList();
        list.add(OmmlFraction);
        list.add(OmmlFraction);
        string both = ConvertFromOMMLToMathML.createMathMLFromOmmlList(list);
        Assert.Matches(@"^<math>\s*<mrow>\s*<mfrac>(.|\n)*</mrow>\s*<mspace linebreak='newline'/>\s*<mrow>\s*<mfrac>", both);
    }

    [Fact]
    public void Bitmap_FractionHasNumeratorBarAndDenominator()
    {
        Bitmap bmp = MathMLView.generateBitmap("<math><mfrac><mi>w</mi><mi>i</mi></mfrac></math>");
        Assert.InRange(bmp.Width, 8, 60);
        Assert.InRange(bmp.Height, 20, 90);
        int third = bmp.Height / 3, wide, narrow;
        Assert.True(Ink(bmp, 0, third, out wide) > 10, "numerator");
        Assert.True(Ink(bmp, third, 2 * third) > bmp.Width / 2, "bar");
        Assert.True(Ink(bmp, 2 * third, bmp.Height, out narrow) > 5, "denominator");
        // Real glyphs: w is wider than i; the boxes drawn for missing glyphs are not.
        Assert.True(wide > 2 * narrow, wide + " " + narrow);
    }

    // A preset changes the drawing: Word's scripts are smaller than the default's.
    [Fact]
    public void Bitmap_StylePresetChangesScripts()
    {
        const string square = "<math><msup><mi>x</mi><mn>2</mn></msup></math>";
        MathMLFormula word = new MathMLFormula();
        word.setWordSettings();
        Assert.True(word.drawFormula(square).drawImage().Width < new MathMLFormula().drawFormula(square).drawImage().Width);
    }

    [Fact]
    public void View_ShowsContentsAtBitmapSize()
    {
        Bitmap expected = MathMLView.generateBitmap(Fraction);
        using (Form form = new Form())
        {
            MathMLView view = new MathMLView();
            form.Controls.Add(view);
            form.Show();
            view.Contents = Fraction;
            view.Refresh();
            Application.DoEvents();
            Assert.Equal(expected.Size, view.Size);
            form.Close();
        }
    }

    [Fact]
    public void Bitmap_RootIndexAndChosenAction()
    {
        int sqrt = MathMLView.generateBitmap("<math><msqrt><mi>x</mi></msqrt></math>").Width;
        Assert.True(MathMLView.generateBitmap("<math><mroot><mi>x</mi><mn>3</mn></mroot></math>").Width > sqrt);
        int wide = MathMLView.generateBitmap("<math><mi>wwwww</mi></math>").Width;
        Assert.Equal(wide, MathMLView.generateBitmap("<math><maction selection='2'><mi>a</mi><mi>wwwww</mi></maction></math>").Width);
    }

    // SupPanel placed the exponent on the baseline: it must be raised above the base.
    [Fact]
    public void Bitmap_SuperscriptIsRaised()
    {
        Assert.True(MathMLView.generateBitmap("<math><msup><mi>x</mi><mn>2</mn></msup></math>").Height
            > MathMLView.generateBitmap("<math><mi>x</mi><mn>2</mn></math>").Height);
    }

    // The guards in Sup/Sub/SubSupBeanManager only scanned nodes that already were scripts.
    [Theory]
    [InlineData(@"$x^{2}$", @"<msup>\s*<mtext>x</mtext>\s*<mn>2</mn>\s*</msup>")]
    [InlineData(@"$x_{i}$", @"<msub>\s*<mtext>x</mtext>\s*<mtext>i</mtext>\s*</msub>")]
    [InlineData(@"$x_{i}^{2}$", @"<msubsup>\s*<mtext>x</mtext>\s*<mtext>i</mtext>\s*<mn>2</mn>\s*</msubsup>")]
    public void LatexToMathML_Scripts(string latex, string pattern)
    {
        Assert.Matches(pattern, ConvertFromLatexToMathML.convertToMathML(latex));
    }

    // The option of \sqrt[n] was overwritten by the radicand; \textcolor read its colour from a child.
    [Theory]
    [InlineData(@"$\sqrt[3]{x}$", @"<mroot>\s*<mtext>x</mtext>\s*<mn>3</mn>\s*</mroot>")]
    [InlineData(@"$\textcolor{red}{x}$", @"<mtext mathcolor='red'>x</mtext>")]
    public void LatexToMathML_CommandArguments(string latex, string pattern)
    {
        Assert.Matches(pattern, ConvertFromLatexToMathML.convertToMathML(latex));
    }

    // \, and \! had each other's width.
    [Fact]
    public void Bitmap_ThinSpaceWidensAndNegativeSpaceNarrows()
    {
        Func<string, int> width = latex => MathMLView.generateBitmap(ConvertFromLatexToMathML.convertToMathML(latex)).Width;
        int plain = width("$ab$");
        Assert.True(width(@"$a\,b$") > plain);
        Assert.True(width(@"$a\!b$") < plain);
    }

    // No columnalign threw; rows were split by "\ " and an all-centred array had no spec.
    [Fact]
    public void MathMLToLatex_TableWithoutColumnalign()
    {
        string latex = ConvertFromMathMLToLatex.convertToLatex("<math><mtable><mtr><mtd><mi>a</mi></mtd><mtd><mi>b</mi></mtd></mtr><mtr><mtd><mi>c</mi></mtd><mtd><mi>d</mi></mtd></mtr></mtable></math>");
        Assert.Contains(@"\begin{array}{cc}a & b\\ c & d\end{array}", latex);
    }

    // The fences were written twice, and a copied child list lost a separator.
    [Theory]
    [InlineData("<mfenced><mi>x</mi><mi>y</mi><mi>z</mi><mi>w</mi></mfenced>", @"\left(x , y , z , w\right)")]
    [InlineData("<mfenced open='&lang;' close='&rang;'><mi>x</mi></mfenced>", @"\left\langle x\right\rangle")]
    public void MathMLToLatex_FencesOnce(string mfenced, string expected)
    {
        Assert.Contains(expected, ConvertFromMathMLToLatex.convertToLatex("<math>" + mfenced + "</math>"));
    }

    // Each node between \left and \right became a child of mfenced, drawn with separators.
    [Fact]
    public void LatexToMathML_FenceHoldsOneContent()
    {
        string mathml = ConvertFromLatexToMathML.convertToMathML(@"$\left( a+b \right)$");
        Assert.Matches(@"<mfenced open='\(' close='\)'>\s*<mrow>\s*<mtext>a</mtext>\s*<mo>\+</mo>\s*<mtext>b</mtext>\s*</mrow>\s*</mfenced>", mathml);
        Assert.Contains(@"\left(a + b\right)", ConvertFromMathMLToLatex.convertToLatex(mathml));
    }

    [Fact]
    public void MathMLToOmml_FencesOnce()
    {
        string omml = ConvertFromMathMLtoOMML.convertToOMML("<math><mfenced><mi>x</mi><mi>y</mi></mfenced></math>");
        Assert.Contains("<m:d>", omml);
        Assert.DoesNotContain("<m:t>(</m:t>", omml);
    }

    // A character without LaTeX code or entity name became a lone backslash.
    [Fact]
    public void MathMLToLatex_UnnamedCharacterKept()
    {
        Assert.Contains("中x", ConvertFromMathMLToLatex.convertToLatex("<math><mtext>中</mtext><mi>x</mi></math>"));
    }

    [Fact]
    public void OmmlToMathML_EntityNotEscapedTwice()
    {
        string mathml = ConvertFromOMMLToMathML.createMathMLFromOmml("<m:oMath " + OmmlNs + "><m:nary><m:naryPr><m:chr m:val=\"∑\"/></m:naryPr><m:sub><m:r><m:t>i</m:t></m:r></m:sub><m:sup><m:r><m:t>n</m:t></m:r></m:sup><m:e><m:r><m:t>i</m:t></m:r></m:e></m:nary></m:oMath>");
        Assert.Contains("<mo>&sum;</mo>", mathml);
    }

    // A prefixed attribute on an unprefixed element was cut as if it were the element's prefix.
    [Fact]
    public void MathMLToLatex_PrefixedAttributeKeepsTag()
    {
        Assert.Contains(@"\frac{a}{b}", ConvertFromMathMLToLatex.convertToLatex(Fraction.Replace("<mfrac>", "<mfrac xml:lang='en'>")));
    }

    // An mstyle's settings held for the rest of the formula instead of ending with the mstyle.
    [Fact]
    public void MathMLToLatex_MstyleEndsWithItsElement()
    {
        Assert.Contains(@"\left(a , b\right)", ConvertFromMathMLToLatex.convertToLatex("<math><mstyle separators=';'><mi>x</mi></mstyle><mfenced><mi>a</mi><mi>b</mi></mfenced></math>"));
    }

    // A second value for an attribute was stored beside the first, which stayed in force.
    [Fact]
    public void MathMLToLatex_MathcolorReplacesErrorColour()
    {
        Assert.Contains(@"\textcolor{BLUE}{x}", ConvertFromMathMLToLatex.convertToLatex("<math><merror mathcolor='blue'><mi>x</mi></merror></math>"));
    }

    // shiftX was looked up as written, but attribute names are stored lower-cased.
    [Fact]
    public void Bitmap_ShiftXMovesContent()
    {
        Assert.True(MathMLView.generateBitmap("<math><mi shiftX='20px'>x</mi></math>").Width > MathMLView.generateBitmap("<math><mi>x</mi></math>").Width);
    }

    // A nested mstyle copied the outer scope without voffset and the enclose values.
    [Fact]
    public void Bitmap_NestedMstyleKeepsOuterSettings()
    {
        Func<string, Bitmap> nested = outer => MathMLView.generateBitmap("<math><mstyle " + outer + "><mstyle><mpadded><menclose notation='box'><mi>x</mi></menclose></mpadded></mstyle></mstyle></math>");
        Func<string, Bitmap> single = outer => MathMLView.generateBitmap("<math><mstyle " + outer + "><mpadded><menclose notation='box'><mi>x</mi></menclose></mpadded></mstyle></math>");
        Assert.Equal(single("enclosethickness='6px'").Size, nested("enclosethickness='6px'").Size);
        Bitmap raised = nested("voffset='15px'");
        Assert.Equal(Ink(single("voffset='15px'"), 0, raised.Height), Ink(raised, 0, raised.Height));
    }

    // A mathematical letter written as itself was drawn as nothing, unlike its character reference.
    [Fact]
    public void Bitmap_MathLetterBeyondFFFF()
    {
        Assert.Equal(MathMLView.generateBitmap("<math><mi>&#x1D400;</mi></math>").Size, MathMLView.generateBitmap("<math><mi>\U0001D400</mi></math>").Size);
        Assert.Contains("\U0001F600", ConvertFromMathMLToLatex.convertToLatex("<math><mtext>\U0001F600</mtext></math>"));
    }

    // The subscript's braces were judged from the base bean, which an empty base has no children list for.
    [Fact]
    public void LatexToLatex_EmptyBaseSubscript()
    {
        string mathml = ConvertFromLatexToMathML.convertToMathML(@"${}_{ab}X$");
        Assert.Contains(@"{}_{ab}X", ConvertFromMathMLToLatex.convertToLatex(mathml));
    }

    // A backslash at the end of plain text was read past the end of the string.
    [Fact]
    public void MathMLToLatex_TextEndingInBackslash()
    {
        Assert.Contains(@"a\\", ConvertFromMathMLToLatex.convertToLatex(@"<math><mtext>a\</mtext></math>"));
    }

    // The post-script pairs of mmultiscripts were not written to OMML, and the pairs before
    // mprescripts were taken as the pre-scripts.
    [Fact]
    public void MathMLToOmml_MultiscriptsKeepPostScripts()
    {
        const string multiscripts = "<math><mmultiscripts><mi>X</mi><mi>a</mi><mi>b</mi><mprescripts/><mi>c</mi><mi>d</mi></mmultiscripts></math>";
        Assert.Contains(@"\prescript{d}{c}{X}^b_a", ConvertFromMathMLToLatex.convertToLatex(multiscripts).Replace(" ", ""));
        string omml = ConvertFromMathMLtoOMML.convertToOMML(multiscripts);
        foreach (string t in new[] { "a", "b", "c", "d" })
            Assert.Contains("<m:t>" + t + "</m:t>", omml);
        Assert.Matches(@"<msubsup>\s*<mmultiscripts>", ConvertFromOMMLToMathML.createMathMLFromOmml(omml.Replace("<m:oMath>", "<m:oMath " + OmmlNs + ">")));
    }

    // Optional property elements (mcJc, barPr, naryPr) left out threw; an mroot base of several parts was not
    // grouped, and a degree of several runs kept only its first.
    [Theory]
    [InlineData("<m:m><m:mPr><m:mcs><m:mc><m:mcPr><m:count m:val=\"2\"/></m:mcPr></m:mc></m:mcs></m:mPr><m:mr><m:e><m:r><m:t>a</m:t></m:r></m:e><m:e><m:r><m:t>b</m:t></m:r></m:e></m:mr></m:m>", @"<mtable>\s*<mtr>\s*<mtd>\s*<mi>a</mi>\s*</mtd>\s*<mtd>\s*<mi>b</mi>")]
    [InlineData("<m:bar><m:e><m:r><m:t>x</m:t></m:r></m:e></m:bar>", @"<mover>\s*<mi>x</mi>\s*<mo accent='true'>&macr;</mo>\s*</mover>")]
    [InlineData("<m:nary><m:sub><m:r><m:t>0</m:t></m:r></m:sub><m:sup><m:r><m:t>1</m:t></m:r></m:sup><m:e><m:r><m:t>x</m:t></m:r></m:e></m:nary>", @"<mo>&int;</mo>")]
    [InlineData("<m:rad><m:deg><m:r><m:t>3</m:t></m:r></m:deg><m:e><m:r><m:t>x</m:t></m:r><m:r><m:t>y</m:t></m:r></m:e></m:rad>", @"<mroot>\s*<mrow>\s*<mi>x</mi>\s*<mi>y</mi>\s*</mrow>\s*<mn>3</mn>\s*</mroot>")]
    [InlineData("<m:rad><m:deg><m:r><m:t>n</m:t></m:r><m:r><m:t>+</m:t></m:r><m:r><m:t>1</m:t></m:r></m:deg><m:e><m:r><m:t>x</m:t></m:r></m:e></m:rad>", @"<mroot>\s*<mi>x</mi>\s*<mrow>\s*<mi>n</mi>\s*<m.>\+</m.>\s*<mn>1</mn>\s*</mrow>\s*</mroot>")]
    public void OmmlToMathML_OptionalPartsAndGrouping(string body, string pattern)
    {
        Assert.Matches(pattern, ConvertFromOMMLToMathML.createMathMLFromOmml("<m:oMath " + OmmlNs + ">" + body + "</m:oMath>"));
    }

    // Braces and \underline were read back under other names than they are written with, and a root
    // degree of several parts (in an m:e, or as runs) was cut to its first run on the way back from OMML.
    [Theory]
    [InlineData(@"$\overbrace{a+b}$", false, @"\overbrace{a + b}")]
    [InlineData(@"$\underbrace{a+b}$", false, @"\underbrace{a + b}")]
    [InlineData(@"$\underline{z}$", false, @"\underline{z}")]
    [InlineData(@"$\sqrt[n+1]{x}$", true, @"\sqrt[n+1]{x}")]
    public void LatexRoundTrip_BracesUnderlineAndRootDegree(string latex, bool viaOmml, string expected)
    {
        string mathml = ConvertFromLatexToMathML.convertToMathML(latex);
        if (viaOmml)
            mathml = ConvertFromOMMLToMathML.createMathMLFromOmml(ConvertFromMathMLtoOMML.convertToOMML(mathml).Replace("<m:oMath>", "<m:oMath " + OmmlNs + ">"));
        Assert.Contains(expected, ConvertFromMathMLToLatex.convertToLatex(mathml));
    }

    // A function name that filled a whole text piece kept its backslash, drawn as an operator.
    [Fact]
    public void LatexToMathML_FunctionBetweenComments()
    {
        string mathml = ConvertFromLatexToMathML.convertToMathML("$x%a\n\\sin%b\ny$");
        Assert.Matches(@"<mtext mathvariant='normal'>sin</mtext>", mathml);
        Assert.DoesNotContain(@"<mo>\</mo>", mathml);
    }

    // Rows of a bitmap's top fifth: the first column with ink.
    static int FirstInkInTop(Bitmap bmp)
    {
        for (int x = 0; x < bmp.Width; x++)
            for (int y = 0; y < bmp.Height / 5; y++)
                if (bmp.GetPixel(x, y).A > 128) return x;
        return -1;
    }

    // MultiPanel put the scripts after mprescripts right of the base and those before it left.
    [Fact]
    public void Bitmap_PrescriptsLeftOfBase()
    {
        Bitmap pre = MathMLView.generateBitmap("<math><mmultiscripts><mi>X</mi><mprescripts/><mi>c</mi><mi>d</mi></mmultiscripts></math>");
        Bitmap post = MathMLView.generateBitmap("<math><mmultiscripts><mi>X</mi><mi>c</mi><mi>d</mi></mmultiscripts></math>");
        Assert.True(FirstInkInTop(pre) < FirstInkInTop(post), FirstInkInTop(pre) + " " + FirstInkInTop(post));
    }

    // Line breaking at maxwidth: children moved to the next line stayed on the first line too,
    // and a text that could not be cut lost its text when the rest of its token moved on.
    [Fact]
    public void Bitmap_LineBreakKeepsEachPartOnce()
    {
        int longLine = MathMLView.generateBitmap("<math><mtext>aa bbbbbbbbbbbbbbbbbbbbbbbb</mtext></math>").Width;
        Assert.Equal(longLine, MathMLView.generateBitmap("<math maxwidth='4em'><mtext>aa bbbbbbbbbbbbbbbbbbbbbbbb</mtext><mi>x</mi><mtext>cc dd ee ff gg</mtext></math>").Width);
        int columns;
        Bitmap token = MathMLView.generateBitmap("<math maxwidth='4em'><mtext>aa bbbbbbbbbbbbbbbbbbbb<malignmark/>zz</mtext></math>");
        Ink(token, 0, token.Height, out columns);
        Assert.True(columns > token.Width / 2, columns + " of " + token.Width);
    }

    // A column span was counted again on each layout pass, and in rtl it was sized from the
    // mirrored column (out of range for a span in the first column) and drawn past the table.
    [Fact]
    public void Bitmap_TableColumnSpan()
    {
        const string rows = "<mtr><mtd columnspan='2'><mi>wwwwww</mi></mtd><mtd><mi>c</mi></mtd></mtr><mtr><mtd><mi>a</mi></mtd><mtd><mi>b</mi></mtd><mtd><mi>c</mi></mtd></mtr>";
        Assert.Equal(MathMLView.generateBitmap("<math><mtable>" + rows + "</mtable></math>").Width,
            MathMLView.generateBitmap("<math dir='rtl'><mtable>" + rows + "</mtable></math>").Width);
        const string cells = "<mtr><mtd><mi>aaaa</mi></mtd><mtd><mi>bbbb</mi></mtd></mtr>";
        Assert.Equal(MathMLView.generateBitmap("<math><mtable><mtr><mtd columnspan='2'><mo>=</mo></mtd></mtr>" + cells + "</mtable></math>").Width,
            MathMLView.generateBitmap("<math><mtable><mtr><mtd columnspan='2'><mo>&#x2192;</mo></mtd></mtr>" + cells + "</mtable></math>").Width);
    }

    // A character left bare before the rest of its entity name was rebuilt into the name but drawn
    // as that text; an absolute scriptlevel left the contents at their old size.
    [Fact]
    public void Bitmap_RebuiltEntityAndAbsoluteScriptlevel()
    {
        Assert.Equal(MathMLView.generateBitmap("<math><mo>&#x2225;</mo></math>").Size, MathMLView.generateBitmap("<math><mo>&#xB6;llel;</mo></math>").Size);
        Assert.Equal(MathMLView.generateBitmap("<math><mstyle scriptlevel='+1'><mi>yyyy</mi></mstyle></math>").Size,
            MathMLView.generateBitmap("<math><mstyle scriptlevel='1'><mi>yyyy</mi></mstyle></math>").Size);
    }

    // A line with indentalign id was moved back to the left edge instead of under its target.
    [Fact]
    public void Bitmap_AnchoredLineUnderItsTarget()
    {
        Bitmap bmp = MathMLView.generateBitmap("<math><mi>aaaaaaaa</mi><mo id='t'>=</mo><mi>b</mi><mo linebreak='newline' indentalign='id' indenttarget='t'>=</mo><mi>c</mi></math>");
        Bitmap bottomLeft = bmp.Clone(new Rectangle(0, bmp.Height * 2 / 3, bmp.Width / 2, bmp.Height / 3), bmp.PixelFormat);
        Assert.Equal(0, Ink(bottomLeft, 0, bottomLeft.Height));
    }

    // \documentclass without options took the brace as its option and left the rest as text, and
    // equation numbers went on from the document converted before.
    [Fact]
    public void LatexToMathML_DocumentClassAndEquationNumbers()
    {
        Assert.DoesNotContain("rticle", ConvertFromLatexToMathML.convertToMathML(@"\documentclass{article}$x$"));
        ConvertFromLatexToMathML.convertToMathML(@"\begin{equation}a\end{equation}");
        Assert.Matches(@"<mn>1</mn>", ConvertFromLatexToMathML.convertToMathML(@"\begin{equation}a\end{equation}"));
    }
}
