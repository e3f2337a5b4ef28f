using Xunit;

public class SmokeTests
{
    [Fact]
    public void Fraction_MathMLToLatex()
    {
        string latex = quaberia.conversion.ConvertFromMathMLToLatex.convertToLatex("<math><mfrac><mi>a</mi><mi>b</mi></mfrac></math>");
        Assert.Contains(@"\frac{a}{b}", latex);
    }
}
