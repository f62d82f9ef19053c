// The start: does the host's part. It loads MeanRenko, moves it through its states and hands it
// the ticks of a CSV file (time,price,volume), then prints the bars it built.
// Usage: mono Example.exe ticks.csv [brick size in ticks]
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.BarsTypes;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        MeanRenko barsType = new MeanRenko();
        barsType.SetState(State.SetDefaults);
        barsType.ApplyDefaultValue(barsType.BarsPeriod);
        if (args.Length > 1)
            barsType.BarsPeriod.Value = int.Parse(args[1]);
        barsType.SetState(State.Configure);

        Console.WriteLine(barsType.Name);
        foreach (PropertyDescriptor property in barsType.Properties)
            Console.WriteLine("  " + property.DisplayName);

        Bars bars = new Bars(new Instrument { MasterInstrument = new MasterInstrument { TickSize = 0.25 } });
        foreach (string line in File.ReadAllLines(args[0]))
        {
            string[] fields = line.Split(',');
            DateTime time = DateTime.Parse(fields[0], CultureInfo.InvariantCulture);
            double price = double.Parse(fields[1], CultureInfo.InvariantCulture);
            barsType.DataPoint(bars, price, price, price, price, time, long.Parse(fields[2]), false, price, price);
        }

        for (int i = 0; i < bars.Count; i++)
            Console.WriteLine("{0}  O {1}  H {2}  L {3}  C {4}  V {5}", barsType.ChartLabel(bars.GetTime(i)),
                bars.GetOpen(i), bars.GetHigh(i), bars.GetLow(i), bars.GetClose(i), bars.GetVolume(i));
    }
}
