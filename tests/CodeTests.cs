/*
 * Checks MeanRenko's activation-code rules from both sides: each of 5000 codes from its generator
 * must pass IsActivationCodeValid, and a known 20-character code must pass while empty, resized or
 * altered copies of it fail.
 */
using NinjaTrader.NinjaScript.BarsTypes;
using Xunit;

public class CodeTests
{
    [Fact]
    public void EveryGeneratedCodeIsValid()
    {
        for (int i = 0; i < 5000; i++)
        {
            string code = MeanRenko.GenerateValidActivationCode();
            Assert.True(MeanRenko.IsActivationCodeValid(code), code);
        }
    }

    /// <summary>
    /// Each rejected row alters the accepted first row just enough to break the rule named beside
    /// it.
    /// </summary>
    [Theory]
    [InlineData("KN0LSH8EO3O1329ZCG9D", true)]
    [InlineData("", false)]
    [InlineData("KN0LSH8EO1329ZCG9D", false)]      // 18 long
    [InlineData("KN0LSH8EO3O1329ZCG9XD", false)]   // 21 long
    [InlineData("AN0LSH8EO3O1329ZCG9D", false)]    // first not J, K, L
    [InlineData("KN0LSH8EO3O1329ZCG9A", false)]    // last not S, D, F
    [InlineData("KN0XSH8EO3O1329ZCG9D", false)]    // no L
    [InlineData("KN0LSH8EO3O13X9ZCG9D", false)]    // no 2
    [InlineData("KNSLXH8EO3O1329ZCG9D", false)]    // NSL
    [InlineData("KN0LSH832EOO19ZCG9XD", false)]    // 832
    public void ActivationCodeRules(string code, bool valid)
    {
        Assert.Equal(valid, MeanRenko.IsActivationCodeValid(code));
    }
}
