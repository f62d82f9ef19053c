// Stand-in for NinjaTrader 8, the host program that loads the bars type: only the members that
// src/Turning_Points_Indicator.cs calls, plus the host's entry points (SetState, DataPoint) that the
// example and the tests use to move a bars type through its states and hand it data points.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
    public enum State { SetDefaults, Configure }

    public abstract class BarsType
    {
        private PropertyDescriptorCollection properties;

        public State State { get; private set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public BarsPeriod BarsPeriod { get; set; }
        public BarsPeriodType BuiltFrom { get; set; }
        public int DaysToLoad { get; set; }
        public Gui.Chart.ChartStyleType DefaultChartStyle { get; set; }
        public bool IsIntraday { get; set; }
        public SessionIterator SessionIterator { get; set; }

        public PropertyDescriptorCollection Properties
        {
            get
            {
                if (properties == null)
                    properties = new PropertyDescriptorCollection(TypeDescriptor.GetProperties(BarsPeriod).Cast<PropertyDescriptor>().ToArray());
                return properties;
            }
        }

        public void SetPropertyName(string name, string displayName)
        {
            PropertyDescriptor property = Properties.Find(name, true);
            Properties.Remove(property);
            Properties.Add(TypeDescriptor.CreateProperty(property.ComponentType, property, new DisplayNameAttribute(displayName)));
        }

        protected void AddBar(Bars bars, double open, double high, double low, double close, DateTime time, long volume)
        {
            bars.List.Add(new Bars.Bar { Open = open, High = high, Low = low, Close = close, Time = time, Volume = volume });
        }

        protected void UpdateBar(Bars bars, double high, double low, double close, DateTime time, long volume)
        {
            Bars.Bar bar = bars.List[bars.Count - 1];
            bar.High = high;
            bar.Low = low;
            bar.Close = close;
            bar.Time = time;
            bar.Volume += volume;
        }

        // Host entry points
        public void SetState(State state)
        {
            State = state;
            OnStateChange();
        }

        public void DataPoint(Bars bars, double open, double high, double low, double close, DateTime time, long volume, bool isBar, double bid, double ask)
        {
            OnDataPoint(bars, open, high, low, close, time, volume, isBar, bid, ask);
        }

        protected abstract void OnStateChange();
        protected abstract void OnDataPoint(Bars bars, double open, double high, double low, double close, DateTime time, long volume, bool isBar, double bid, double ask);
        public abstract void ApplyDefaultBasePeriodValue(BarsPeriod period);
        public abstract void ApplyDefaultValue(BarsPeriod period);
        public abstract string ChartLabel(DateTime time);
        public abstract int GetInitialLookBackDays(BarsPeriod period, TradingHours tradingHours, int barsBack);
        public abstract double GetPercentComplete(Bars bars, DateTime now);
        public abstract bool IsRemoveLastBarSupported { get; }
    }
}

namespace NinjaTrader.Data
{
    public enum BarsPeriodType { Tick = 0 }

    public class BarsPeriod
    {
        public BarsPeriodType BarsPeriodType { get; set; }
        public string BarsPeriodTypeName { get; set; }
        public int Value { get; set; }
        public BarsPeriodType BaseBarsPeriodType { get; set; }
        public int BaseBarsPeriodValue { get; set; }
        public int PointAndFigurePriceType { get; set; }
        public int ReversalType { get; set; }
        public int Value2 { get; set; }
    }

    /// <summary>
    /// Empty in this stub; in NinjaTrader a TradingHours object carries the sessions and holidays
    /// of a trading hours template.
    /// </summary>
    public class TradingHours
    {
    }

    public class Bars
    {
        internal class Bar
        {
            public double Open, High, Low, Close;
            public DateTime Time;
            public long Volume;
        }

        internal readonly List<Bar> List = new List<Bar>();

        public Bars(Instrument instrument)
        {
            Instrument = instrument;
        }

        public Instrument Instrument { get; private set; }
        public int Count { get { return List.Count; } }
        public double LastPrice { get; set; }
        public double GetOpen(int index) { return List[index].Open; }
        public double GetHigh(int index) { return List[index].High; }
        public double GetLow(int index) { return List[index].Low; }
        public double GetClose(int index) { return List[index].Close; }
        public DateTime GetTime(int index) { return List[index].Time; }
        public long GetVolume(int index) { return List[index].Volume; }
        public void RemoveLastBar() { List.RemoveAt(List.Count - 1); }
    }

    // One session a calendar day.
    public class SessionIterator
    {
        private DateTime tradingDay = DateTime.MinValue;

        /// <summary>
        /// The bars argument is ignored in this stub, whereas NinjaTrader's iterator takes its
        /// sessions from the trading hours the bars use.
        /// </summary>
        public SessionIterator(Bars bars)
        {
        }

        /// <summary>
        /// isBar is ignored here and any later calendar date counts as a new session, unlike
        /// NinjaTrader, where session bounds come from the trading hours.
        /// </summary>
        public bool IsNewSession(DateTime time, bool isBar)
        {
            return time.Date > tradingDay;
        }

        public void CalculateTradingDay(DateTime time, bool isBar)
        {
            tradingDay = time.Date;
        }
    }
}

namespace NinjaTrader.Cbi
{
    public class Instrument
    {
        public MasterInstrument MasterInstrument { get; set; }
    }

    public class MasterInstrument
    {
        public double TickSize { get; set; }

        public int Compare(double price1, double price2)
        {
            if (Math.Abs(price1 - price2) < TickSize / 2)
                return 0;
            return price1 < price2 ? -1 : 1;
        }
    }
}

namespace NinjaTrader.Core
{
    public class GeneralOptions
    {
        public CultureInfo CurrentCulture { get { return CultureInfo.CurrentCulture; } }
    }

    public static class Globals
    {
        public static GeneralOptions GeneralOptions { get; } = new GeneralOptions();
        public static string UserDataDir { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "NinjaTrader 8");
    }
}

namespace NinjaTrader.Gui.Chart
{
    public enum ChartStyleType { CandleStick }
}
