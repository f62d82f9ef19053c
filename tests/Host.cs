using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.BarsTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part for the tests: a MeanRenko set up as NinjaTrader sets it up, the licence
// state that a test's own call sets, and a user's clicks in the modal dialogs.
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

    public static string CachePath
    {
        get { return Path.Combine(((string[])LicenceVar.GetField("paths").GetValue(null))[0], "A3fG9H7tP1.xml"); }
    }

    public static void WriteXMLInfo(string email, string code)
    {
        LicenceVar.GetMethod("WriteXMLInfo").Invoke(null, new object[] { email, code });
    }

    // Runs 'act', which opens modal dialogs, and plays the user: every 100 ms a Windows Forms message box
    // on top is closed (its text kept in 'shown'), or the next step is done on the top dialog (its name
    // kept in 'shown' when first seen); a dialog left when the steps have run out is closed.
    // 'printed' holds the lines written to standard output (the WPF message box stand-in's).
    public static void Run(Action act, out List<string> shown, out string[] printed, params Action<Form>[] steps)
    {
        var seen = new List<string>();
        var known = new HashSet<Form>();
        var queue = new Queue<Action<Form>>(steps);
        var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
            if (top == null)
                return;
            if (top.GetType().Name == "MessageBoxForm")
            {
                seen.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top));
                top.Close();
                return;
            }
            if (known.Add(top))
                seen.Add(top.Name);
            if (queue.Count > 0)
                top.BeginInvoke(queue.Dequeue(), top); // outside Tick, so that the timer goes on in a nested dialog
            else
                top.Close();
        };
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        timer.Start();
        try
        {
            act();
        }
        finally
        {
            timer.Stop();
            Console.SetOut(stdout);
        }
        shown = seen;
        printed = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
    }

    public static Action<Form> Click(string button, params string[] textBoxValues)
    {
        return form =>
        {
            for (int i = 0; i < textBoxValues.Length; i += 2)
                form.Controls[textBoxValues[i]].Text = textBoxValues[i + 1];
            ((Button)form.Controls[button]).PerformClick();
        };
    }
}
