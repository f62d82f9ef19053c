/*
 * Drives MeanRenko through the host's calls on an instrument with a tick size of 0.25. It first
 * checks the values the bars type sets up for the host and the chart, then feeds prices and
 * compares every built bar's open, high, low, close and volume. Host.Licensed marks the licence as
 * already checked and valid, so prices are fed without the licence check running. In every row the
 * expected open is the mean of the previous bar's open and close: 99.625 in the two-session case
 * is (100 + 99.25) / 2, and 101.0625 in the gap row is (100.625 + 101.5) / 2.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.BarsTypes;
using Xunit;

public class BarsTests
{
    static readonly DateTime Day1 = new DateTime(2026, 12, 10, 9, 30, 0);

    [Fact]
    public void SetUpAsTheHostShowsIt()
    {
        MeanRenko renko = new MeanRenko();
        renko.SetState(State.SetDefaults);
        Assert.Equal("MeanRenko", renko.Name);
        // The cast is needed because the stub's BarsPeriodType names only Tick.
        Assert.Equal((BarsPeriodType)1521, renko.BarsPeriod.BarsPeriodType);
        Assert.Equal("MeanRenko", renko.BarsPeriod.BarsPeriodTypeName);
        Assert.Equal(BarsPeriodType.Tick, renko.BuiltFrom);
        Assert.Equal(3, renko.DaysToLoad);
        Assert.Equal(ChartStyleType.CandleStick, renko.DefaultChartStyle);
        Assert.True(renko.IsIntraday);

        renko.ApplyDefaultValue(renko.BarsPeriod);
        renko.SetState(State.Configure);
        // ApplyDefaultValue leaves a brick size of 4 ticks in Value, the period every later test
        // in this class builds with.
        Assert.Equal(4, renko.BarsPeriod.Value);
        // Of BarsPeriod's eight properties, only three are expected to remain after Configure, and
        // the last of them is shown as Brick Size.
        Assert.Equal(new[] { "BarsPeriodType", "BarsPeriodTypeName", "Brick Size" },
            renko.Properties.Cast<PropertyDescriptor>().Select(p => p.DisplayName));
        // The chart label is the time alone, in the current culture's long time pattern.
        Assert.Equal(Day1.ToString("T", CultureInfo.CurrentCulture), renko.ChartLabel(Day1));
        Assert.Equal(3, renko.GetInitialLookBackDays(renko.BarsPeriod, new TradingHours(), 0));
        Assert.Equal(0, renko.GetPercentComplete(Host.NewBars(), Day1));
        Assert.True(renko.IsRemoveLastBarSupported);
    }

    [Fact]
    public void BuildsMeanBarsFromTicksOverTwoSessions()
    {
        MeanRenko renko = Host.Licensed();
        Bars bars = Host.NewBars();
        // Day1.AddDays(1) puts the last two prices on a new calendar day, which the stub's
        // SessionIterator counts as a new session.
        Host.Feed(renko, bars, Day1, 100, 100.5);
        Host.Feed(renko, bars, Day1.AddDays(1), 98.5, 98.75);

        // The new session does not start a bar of its own: bar 1 takes its high of 100.5 on the
        // first day and its low of 98.5 on the second, and its close of 99.25 is the mean of its
        // open 100 and 98.5.
        Assert.Equal(3, bars.Count);
        Assert.Equal(new[] { 100, 100, 100, 100.0 }, Host.Bar(bars, 0));
        Assert.Equal(new[] { 100, 100.5, 98.5, 99.25 }, Host.Bar(bars, 1));
        Assert.Equal(new[] { 99.625, 99, 98.5, 98.75 }, Host.Bar(bars, 2));
        // Feed adds one second per price, so the last bar carries the time of the fourth price.
        Assert.Equal(Day1.AddDays(1).AddSeconds(1), bars.GetTime(2));
        Assert.Equal(98.75, bars.LastPrice);
    }

    // Each row: the prices fed one after another, then the expected bars' open, high, low, close.
    [Theory]
    [InlineData("first brick", new[] { 100.0 }, new[] { 100, 100, 100, 100.0 })]
    [InlineData("move inside a brick", new[] { 100, 100.25, 99.75 }, new[] { 100, 100.25, 99.75, 99.75 })]
    [InlineData("up brick", new[] { 100, 100.5 }, new[] { 100, 100, 100, 100, 100, 100.5, 100, 100.25 })]
    [InlineData("down brick", new[] { 100, 99.5 }, new[] { 100, 100, 100, 100, 100, 100, 99.5, 99.75 })]
    [InlineData("gap over several bricks, last brick corrected", new[] { 100, 100.25, 102 }, new[] {
        99.5, 100.5, 100, 100.5,
        100, 101, 100, 100.5,
        100.25, 101.5, 100.25, 101,
        100.625, 102, 100.625, 101.5,
        101.0625, 102, 101.0625, 101.75 })]
    public void BricksFollowThePrice(string move, double[] prices, double[] expected)
    {
        MeanRenko renko = Host.Licensed();
        Bars bars = Host.NewBars();
        // All prices fall within one day and so within one session.
        Host.Feed(renko, bars, Day1, prices);

        // The count check comes first, so that a wrong number of bars fails with the row's name
        // rather than as a bare sequence mismatch.
        Assert.True(expected.Length == bars.Count * 4, move);
        Assert.Equal(expected, Enumerable.Range(0, bars.Count).SelectMany(i => Host.Bar(bars, i)));
    }

    // Each row: the prices fed (volume 1 each), then the expected bars' volumes.
    [Theory]
    [InlineData(new[] { 100, 99.75, 102 }, new long[] { 2, 0, 0, 1, 0 })]
    [InlineData(new[] { 100, 100.25, 98 }, new long[] { 2, 0, 0, 1, 0 })]
    public void AGapCountsTheTicksVolumeOnce(double[] prices, long[] expected)
    {
        MeanRenko renko = Host.Licensed();
        Bars bars = Host.NewBars();
        Host.Feed(renko, bars, Day1, prices);

        // In both rows the first two ticks share the first bar (volume 2), and the gap tick adds
        // four bars whose volumes sum to 1, so the total still equals the three ticks fed.
        Assert.Equal(expected, Enumerable.Range(0, bars.Count).Select(i => bars.GetVolume(i)));
    }
}
