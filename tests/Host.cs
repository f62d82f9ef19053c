using System;
using System.Reflection;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.BarsTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part for the tests: a MeanRenko set up as NinjaTrader sets it up, and the licence
// state that a test's own call sets.
static class Host
{
    static readonly Type LicenceVar = typeof(MeanRenko).GetNestedType("Turning_Points_Indicator_Var", BindingFlags.NonPublic);

    public static MeanRenko Configured()
    {
        MeanRenko renko = new MeanRenko();
        renko.SetState(State.SetDefaults);
        renko.ApplyDefaultValue(renko.BarsPeriod);
        renko.SetState(State.Configure);
        return renko;
    }

    public static Bars NewBars()
    {
        return new Bars(new Instrument { MasterInstrument = new MasterInstrument { TickSize = 0.25 } });
    }

    public static void Feed(MeanRenko renko, Bars bars, DateTime time, params double[] prices)
    {
        foreach (double price in prices)
        {
            renko.DataPoint(bars, price, price, price, price, time, 1, false, price, price);
            time = time.AddSeconds(1);
        }
    }

    // As if the licence check had run and found the licence valid.
    public static MeanRenko Licensed()
    {
        MeanRenko renko = Configured();
        typeof(MeanRenko).GetField("hasCheckedLicense", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(renko, true);
        IsValidLicense = true;
        return renko;
    }

    public static bool IsValidLicense
    {
        get { return (bool)LicenceVar.GetField("Is_Valid_License").GetValue(null); }
        set { LicenceVar.GetField("Is_Valid_License").SetValue(null, value); }
    }

    public static double[] Bar(Bars bars, int index)
    {
        return new[] { bars.GetOpen(index), bars.GetHigh(index), bars.GetLow(index), bars.GetClose(index) };
    }
}
