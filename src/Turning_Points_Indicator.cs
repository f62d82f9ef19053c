/*
 * Builds a smoothed Renko bar series for NinjaTrader from tick data, but only after a license
 * check passes. On the first data point of each instance, the code reads an encrypted cache file
 * that holds an expiry date, an email and an activation code. If that cache is stale and a network
 * is available, it checks a Google Sheets row instead; failing that, it opens an activation
 * dialog. While the static license flag is false, OnDataPoint returns at once. Once the flag is
 * set, OnDataPoint keeps raw bricks in renkoBarList and pushes each one to the chart through
 * AddRenkoBar, which smooths it against the previous chart bar. The two nested forms use the same
 * static sheet helpers to request a trial (generate, email and record a code) or to activate
 * (validate, set the flag, write the cache).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using System.Collections;
using System.IO;
using NinjaTrader.NinjaScript.BarsTypes;
using NinjaTrader.Cbi;
using System.Xml;
using System.Net.Mail;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.MessageBox;
using System.ComponentModel.DataAnnotations;
using Google.Apis.Sheets.v4;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using static Google.Apis.Sheets.v4.SpreadsheetsResource.ValuesResource;
using System.Data;
using Google.Apis.Sheets.v4.Data;
namespace NinjaTrader.NinjaScript.BarsTypes
{
    /// <summary>
    /// Holds the per-series brick-building state, plus static license and sheet helpers that every
    /// instance and both nested forms share.
    /// </summary>
    public class MeanRenko : BarsType
    {
        /// <summary>
        /// Static state shared by every MeanRenko instance and by both forms: the license flag and
        /// the cache file location.
        /// </summary>
        class Turning_Points_Indicator_Var
        {
            /// <summary>
            /// Set by OnDataPoint after the cache or online check, and by the activation form.
            /// OnDataPoint builds no bars while it is false. Being static, one accepted license
            /// serves every instance in the process.
            /// </summary>
            public static bool Is_Valid_License = false;
            /// <summary>
            /// Starting value only; WriteXMLInfo and CheckExpiryXML both replace it with a file
            /// inside a paths folder before they touch the file.
            /// </summary>
            public static string XMLPath = "C:\\10000000001111\\11100011110011\\10101010101\\110011001100\\111000111000\\1000010000\\110000110000\\1000011100000";
/// <summary>
/// Folders that the selection loops in WriteXMLInfo and CheckExpiryXML choose the cache location
/// from; each loop takes the first entry it accepts and stops.
/// </summary>
public static string[] paths = new string[]
{
    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "10000000001111"),
    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "10000000001111"),
    "C:\\10000000001111\\11100011110011\\10101010101\\110011001100\\111000111000\\1000010000\\110000110000\\1000011100000",
    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "10000000001111")
};

/// <summary>
/// Stores the email and activation code in the cache file with a new expiry six days ahead, each
/// value encrypted with EncryptPlainTextToCipherText. A missing file is written whole. In an
/// existing file, each of the three child nodes is overwritten if present or appended if absent, so
/// a file lacking one node is completed rather than replaced. Called after each accepted
/// ValidateLicense.
/// </summary>
public static void WriteXMLInfo(string email, string code)
{
    // Every folder, file or XML failure is swallowed, so a failed write only leaves the cache
    // missing or stale, and the next start goes online again.
    try
    {
        // Resolve the safe hidden folder
        foreach (var path in paths)
        {
            if (Directory.Exists(path) || !Directory.Exists(path))
            {
                // CreateDirectory does nothing to an existing folder, and the hidden attribute is
                // applied again on every call.
                Directory.CreateDirectory(path).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                // The file name must match the one CheckExpiryXML builds, or the cache is never
                // found.
                XMLPath = Path.Combine(path, "A3fG9H7tP1.xml");
                break; // Found first valid path
            }
        }

        // Calculate expiration date (6 days from now)
        DateTime expirationDate = DateTime.Now.AddDays(6);

        // Check if the XML file exists
        if (!File.Exists(XMLPath))
        {
            // Create new XML file with expiration date, encrypted email, and code
            string expiryContent = "<JHHGF248E3F78>\r\n" +
                                   $"   <N8B6hZ2DqR>{MeanRenko.EncryptPlainTextToCipherText(expirationDate.ToShortDateString())}</N8B6hZ2DqR>\r\n" +
                                   $"   <J4vT2zC9pX>{MeanRenko.EncryptPlainTextToCipherText(email)}</J4vT2zC9pX>\r\n" +
                                   $"   <P3yL8wX5sK>{MeanRenko.EncryptPlainTextToCipherText(code)}</P3yL8wX5sK>\r\n" +
                                   "</JHHGF248E3F78>";
            // These element names must stay identical to the names SelectSingleNode looks up below
            // and in CheckExpiryXML.
            File.WriteAllText(XMLPath, expiryContent);
        }
        else
        {
            // Update existing XML file
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps Load from fetching any external resource the file refers to.
            doc.XmlResolver = null;
            doc.Load(XMLPath);

            XmlNode rootNode = doc.DocumentElement;
            // A file with no root element is left as it is and nothing is written.
            if (rootNode == null)
                return;

            // Check or create expiration date node
            XmlNode expiryNode = rootNode.SelectSingleNode("N8B6hZ2DqR");
            if (expiryNode != null)
            {
                expiryNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(expirationDate.ToShortDateString());
            }
            else
            {
                // The missing node is appended to the root so that later lookups by name find it.
                XmlElement newExpiryNode = doc.CreateElement("N8B6hZ2DqR");
                newExpiryNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(expirationDate.ToShortDateString());
                rootNode.AppendChild(newExpiryNode);
            }

            // Check or create email node
            XmlNode emailNode = rootNode.SelectSingleNode("J4vT2zC9pX");
            if (emailNode != null)
            {
                emailNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(email);
            }
            else
            {
                XmlElement newEmailNode = doc.CreateElement("J4vT2zC9pX");
                newEmailNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(email);
                rootNode.AppendChild(newEmailNode);
            }

            // Check or create code node
            XmlNode codeNode = rootNode.SelectSingleNode("P3yL8wX5sK");
            if (codeNode != null)
            {
                codeNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(code);
            }
            else
            {
                XmlElement newCodeNode = doc.CreateElement("P3yL8wX5sK");
                newCodeNode.InnerText = MeanRenko.EncryptPlainTextToCipherText(code);
                rootNode.AppendChild(newCodeNode);
            }

            // Save the updated XML file
            doc.Save(XMLPath);
        }
    }
    catch (System.Exception)
    {
        // Silently ignore exceptions
    }
}
        }


        /// <summary>
        /// The brick being built; after each add it is the last element of renkoBarList.
        /// </summary>
        private RenkoBar latestRenkoBar;
        /// <summary>
        /// Raw bricks added in step with the chart bars. AddRenkoBar always reads the last element,
        /// and the session branch compares this count with b.Count.
        /// </summary>
        private List<RenkoBar> renkoBarList;
        /// <summary>
        /// Price height of one brick, which is BarsPeriod.Value ticks times the tick size; it is
        /// set at each session start.
        /// </summary>
        private double brickSizeOffset;
        /// <summary>
        /// renkoBarHigh and renkoBarLow are the close thresholds: a close at or above the high, or
        /// at or below the low, completes bricks, and any close between them only updates the last
        /// brick.
        /// </summary>
        private double renkoBarHigh;
        private double renkoBarLow;
        /// <summary>
        /// Kept per instance, so each series runs the license check on its own first data point
        /// even though the result is static.
        /// </summary>
        private bool hasCheckedLicense = false;
        string xmlpath = "";
        /// <summary>
        /// EmailAxfndd and Codf4H6tcode receive the decrypted cache values in CheckExpiryXML and
        /// are what OnDataPoint sends to ValidateLicense. They stay empty when no cache file
        /// exists, which makes ValidateLicense return false with no message.
        /// </summary>
        string EmailAxfndd = "";
        string Codf4H6tcode = "";
        // ------ GOOGLE SHEETS SETTINGS ------
        private static readonly string[] Scopes = { SheetsService.Scope.Spreadsheets };
private static readonly string ApplicationName = "TPI Licenses";
private static readonly string SpreadsheetId = "YOUR_SPREADSHEET_ID";
/// <summary>
/// Range prefix for GetLicenseData, AddMacID and IsMACAllowedToCreateNewEntry. AddTrialLicense
/// writes to a literal range with the same sheet name, so the two must change together.
/// </summary>
private static readonly string SheetName = "NSL_License";

        /// <summary>
        /// Created on first use by InitializeGoogleService and reused by every sheet call. It stays
        /// null if creation failed, and the next InitializeGoogleService call tries again.
        /// </summary>
        private static SheetsService service;
        /// <summary>
        /// Hashed with MD5 to form the TripleDES key for the cache. Changing it makes existing
        /// cache files fail to decrypt, which CheckExpiryXML reports and treats as inactive.
        /// </summary>
        private const string SecurityKey = "YOUR_SECURITY_KEY";
/// <summary>
/// Shared cryptographic generator that NextRandom draws from.
/// </summary>
private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
        /// <summary>
        /// In SetDefaults, registers the bars type name, period and chart defaults. In Configure,
        /// hides the base-period, point-and-figure, reversal and second-value properties, relabels
        /// Value as the brick size, and creates the brick list before any data arrives.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"";
                Name = "MeanRenko";
                // Value is the brick size in ticks; OnDataPoint multiplies it by the instrument
                // tick size.
                BarsPeriod = new BarsPeriod { BarsPeriodType = (BarsPeriodType)1521, BarsPeriodTypeName = "MeanRenko", Value = 1 };
                BuiltFrom = BarsPeriodType.Tick;
                DaysToLoad = 3;
                DefaultChartStyle = Gui.Chart.ChartStyleType.CandleStick;
                IsIntraday = true;
            }
            else if (State == State.Configure)
            {
                Properties.Remove(Properties.Find("BaseBarsPeriodType", true));
                Properties.Remove(Properties.Find("PointAndFigurePriceType", true));
                Properties.Remove(Properties.Find("ReversalType", true));
                Properties.Remove(Properties.Find("Value2", true));
                Properties.Remove(Properties.Find("BaseBarsPeriodValue", true));
                SetPropertyName("Value", "Brick Size");
                // Allocated here so that OnDataPoint can index the list without a null check.
                renkoBarList = new List<RenkoBar>();
            }
        }

        public override void ApplyDefaultBasePeriodValue(BarsPeriod period)
        {
        }

        public override void ApplyDefaultValue(BarsPeriod period)
        {
            // Default brick size of four ticks; with a 0.25 tick size that is one full point per
            // brick.
            period.Value = 4;
        }

        public override string ChartLabel(DateTime t)
        {
            // Labels bars by time of day, using the long time format of the platform culture.
            return t.ToString("T", Core.Globals.GeneralOptions.CurrentCulture);
        }

        public override int GetInitialLookBackDays(BarsPeriod period, TradingHours tradingHours, int barsBack)
        {
            // Three days of history whatever the period, matching DaysToLoad set in SetDefaults.
            return 3;
        }

        public override double GetPercentComplete(Bars b, DateTime now)
        {
            // Always 0, so the forming bar reports no completion progress.
            return 0;
        }

        public override bool IsRemoveLastBarSupported
        {
            // OnDataPoint replaces bricks by calling b.RemoveLastBar, which relies on this
            // returning true.
            get { return true; }
        }

        /// <summary>
        /// Called for each incoming data point. The first call per instance runs the license check,
        /// and every call returns early until the static flag is true. After that, each call does
        /// one of three things: starts a fresh brick on the first point or a new session, completes
        /// one or more bricks when close c crosses a threshold, or updates the last brick in place.
        /// </summary>
        protected override void OnDataPoint(Bars b, double o, double h, double low, double c, DateTime t, long v, bool isBar, double bid, double ask)
        {
			
				 // The check runs once per instance: first the cache, then the sheet with the
				 // cached credentials if a network is up, then the activation dialog.
				 if (!hasCheckedLicense)
    {
        hasCheckedLicense = true;

        // check cache first
		Turning_Points_Indicator_Var.Is_Valid_License = CheckExpiryXML();
        // A cache that is missing, unreadable or past its date falls through to here. Without a
        // network connection nothing more happens, and this instance builds no bars unless another
        // path sets the static flag.
        if (!Turning_Points_Indicator_Var.Is_Valid_License)
        {
			// FIRST CHECK INTERNET CONNECTION - SHOW Custom Activation Message IF IT EXISTS
			if (NetworkInterface.GetIsNetworkAvailable()==true)
			{ 

            // Uses the values CheckExpiryXML decrypted even from an expired cache, so a sheet row
            // that is still valid renews the cache without any user input.
            bool isValid = MeanRenko.ValidateLicense(EmailAxfndd, Codf4H6tcode, "Turning_Points_Indicator"); // must be actual email in the 
															// Google sheets workbook, must be the activation code in the Google sheets workbook, must be name of indicator with underscores instead of spaces
            if (isValid)
            {
				
                Turning_Points_Indicator_Var.Is_Valid_License = true;
                // Renews the cache with a new six-day expiry.
                Turning_Points_Indicator_Var.WriteXMLInfo(EmailAxfndd, Codf4H6tcode);
            }
            else
            {
                // The activation dialog can set the static flag itself. Because ShowDialog blocks
                // here, the flag test after this block sees that result within the same call.
                frmCustomActivate frmCustom = new frmCustomActivate(this);
                bool isOpen = false;
                // Avoids a second dialog when one is already open; the match is on the form Name
                // assigned in its InitializeComponent.
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm.Name == frmCustom.Name)
                    {
                        isOpen = true;
                        break;
                    }
                }
                if (!isOpen)
                {
                    frmCustom.ShowDialog();
                    frmCustom.BringToFront();
                }
            }
			}
			
        }
    }

    // Every call stops here until a license is accepted, so no bars are built before then.
    if (!Turning_Points_Indicator_Var.Is_Valid_License)
        return;

            // The session iterator is created once per instance, and the trading day is
            // recalculated whenever a new session begins.
            if (this.SessionIterator == null)
                this.SessionIterator = new SessionIterator(b);
            if (this.SessionIterator.IsNewSession(t, isBar))
                this.SessionIterator.CalculateTradingDay(t, isBar);

            double tickSize = b.Instrument.MasterInstrument.TickSize;

            // Start-of-session branch, taken for the very first point and again at each new
            // session.
            if (renkoBarList.Count == 0 || this.SessionIterator.IsNewSession(t, isBar))
            {
                // resize the bars if the timeframe gets resized
                if (b.Count != renkoBarList.Count)
                {
                    renkoBarList.Clear();
                }
                int numTicks = BarsPeriod.Value;
                // Example: Value 4 and tick size 0.25 give a brick height of 1.0.
                this.brickSizeOffset = numTicks * tickSize;

                // Carry-over from the previous session: the last brick is replaced by a copy whose
                // open equals its close, and the copy goes back through AddRenkoBar so that the
                // chart bar is recomputed as well.
                if (renkoBarList.Count > 0)
                {
                    RenkoBar latestRenkoBar = renkoBarList[renkoBarList.Count - 1];

                    // rotate the brick in case of a new session break
                    renkoBarList.RemoveAt(renkoBarList.Count - 1);
                    b.RemoveLastBar();

                    this.latestRenkoBar = new RenkoBar(latestRenkoBar.Time,
                        latestRenkoBar.Close, latestRenkoBar.High, latestRenkoBar.Low, latestRenkoBar.Close, latestRenkoBar.Volume);

                    renkoBarList.Add(this.latestRenkoBar);
                    AddRenkoBar(b);
                }

                // The thresholds sit half a brick on either side of the first price. Example: c
                // 100 and brick 1.0 give a high of 100.5 and a low of 99.5.
                this.renkoBarHigh = c + 0.5 * this.brickSizeOffset;
                this.renkoBarLow = c - 0.5 * this.brickSizeOffset;

                // The first brick of a session is a flat bar at c that carries this point's
                // volume.
                this.latestRenkoBar = new RenkoBar(t, c, c, c, c, v);

                renkoBarList.Add(this.latestRenkoBar);
                AddRenkoBar(b);

				// LastPrice takes the smoothed close that AddRenkoBar just computed, not c.
				b.LastPrice = b.GetClose(b.Count - 1);

            }
            else
            {

                // Local copy of the last brick. It hides the field of the same name, which the
                // branches below reassign.
                RenkoBar latestRenkoBar = renkoBarList[renkoBarList.Count - 1];
                // Price up
                if (c >= this.renkoBarHigh)
                {
                    // A close exactly on the threshold credits its volume to the brick being
                    // completed; otherwise the volume goes to the new partial brick at the end of
                    // this branch.
                    long edgeVolume = c == this.renkoBarHigh ? v : 0;

                    // check if we need to correct the OHLC data of the latest bricks
                    // this can happen if we have gaps in our live data (i.e. data was not pushed through the RenkoBar building logic)
                    if (latestRenkoBar.Open != this.renkoBarHigh - 0.5 * this.brickSizeOffset)
                    {
                        // price was too volatile and gapped over several bricks - we need to correct our data
                        renkoBarList.RemoveAt(renkoBarList.Count - 1);
                        // Replacing a brick means removing both the list entry and the chart bar
                        // and then adding again, which keeps list and series the same length.
                        b.RemoveLastBar();

                        // The replacement runs from one brick below the threshold up to it, and
                        // keeps the old low and the old volume plus the edge volume.
                        this.latestRenkoBar = new RenkoBar(t,
                            this.renkoBarHigh - 1 * this.brickSizeOffset, this.renkoBarHigh, latestRenkoBar.Low, this.renkoBarHigh, latestRenkoBar.Volume + edgeVolume);

                        renkoBarList.Add(this.latestRenkoBar);
                        AddRenkoBar(b);
                    }
                    else
                    {
                        // no OHLC correction needed
                        // so update our latest brick
                        latestRenkoBar.Update(t, this.renkoBarHigh - 1 * this.brickSizeOffset, this.renkoBarHigh,
                            latestRenkoBar.Low, this.renkoBarHigh, edgeVolume);
                    }
                    // Thresholds move after the completed brick. Example with brick 1.0 and high
                    // 100.5: the low becomes 98.5 and the high 101.0, so the next up brick
                    // completes at 101.0 and a reversal needs 98.5.
                    this.renkoBarLow = this.renkoBarHigh - 2 * this.brickSizeOffset;
                    this.renkoBarHigh += 0.5 * this.brickSizeOffset;

                    // Each further threshold reached in the same move adds a full brick whose open
                    // equals its low and whose close equals its high. Example: c 102.2 with high
                    // 101.0 adds bricks closing at 101.0, 101.5 and 102.0, which leaves the high
                    // at 102.5.
                    while (c >= this.renkoBarHigh)
                    {
                        // Only a brick whose close equals c exactly receives the volume.
                        edgeVolume = c == this.renkoBarHigh ? v : 0;
                        this.latestRenkoBar = new RenkoBar(t,  
                            this.renkoBarHigh - 1 * this.brickSizeOffset, this.renkoBarHigh, 
                            this.renkoBarHigh - 1 * this.brickSizeOffset, this.renkoBarHigh, edgeVolume);
						renkoBarList.Add(this.latestRenkoBar);
                        AddRenkoBar(b);

                        this.renkoBarLow = this.renkoBarHigh - 2 * this.brickSizeOffset;
                        this.renkoBarHigh += 0.5 * this.brickSizeOffset;
                    }

                    // add a new brick for the current data
                    this.latestRenkoBar = new RenkoBar(t, this.renkoBarHigh - 1 * this.brickSizeOffset, c, this.renkoBarHigh - 1 * this.brickSizeOffset, c, edgeVolume == 0 ? v : 0);

                        // The partial brick runs from the last threshold up to c, and it gets the
                        // volume only if no completed brick took it.
                        renkoBarList.Add(this.latestRenkoBar);
                    AddRenkoBar(b);
                }

                // price moved down
                else if (c <= this.renkoBarLow)
                {
                    // The down-move branch mirrors the up branch, with the roles of the high and
                    // low thresholds swapped.
                    long edgeVolume = c == this.renkoBarLow ? v : 0;

                    // check if we need to correct the OHLC data of the latest bricks
                    // this can happen if we have gaps in our live data (i.e. data was not pushed through the RenkoBar building logic)
                    if (latestRenkoBar.Open != this.renkoBarLow + 0.5 * this.brickSizeOffset)
                    {
                        // price was too volatile and gapped over several bricks - we need to correct our data
                        renkoBarList.RemoveAt(renkoBarList.Count - 1);
                        b.RemoveLastBar();

                        // The replacement keeps the old high and volume and closes on the low
                        // threshold.
                        this.latestRenkoBar = new RenkoBar(t,
                            this.renkoBarLow + 1 * this.brickSizeOffset, latestRenkoBar.High, this.renkoBarLow, this.renkoBarLow, latestRenkoBar.Volume + edgeVolume);

                        renkoBarList.Add(this.latestRenkoBar);
                        AddRenkoBar(b);

                    }
                    else
                    {
                        // no OHLC correction needed
                        // so udpate our latest bar
                        latestRenkoBar.Update(t, this.renkoBarLow + 1 * this.brickSizeOffset,
                            latestRenkoBar.High, this.renkoBarLow, this.renkoBarLow, edgeVolume);
                    }

                    // Example with brick 1.0 and low 99.5: the high becomes 101.5 and the low
                    // 99.0.
                    this.renkoBarHigh = this.renkoBarLow + 2 * this.brickSizeOffset;
                    this.renkoBarLow -= 0.5 * this.brickSizeOffset;

                    // Example: c 97.3 with low 99.0 adds bricks closing at 99.0, 98.5, 98.0 and
                    // 97.5, which leaves the low at 97.0.
                    while (c <= this.renkoBarLow)
                    {
                        edgeVolume = b.Instrument.MasterInstrument.Compare(c, this.renkoBarLow) == 0 ? v : 0;
                        this.latestRenkoBar = new RenkoBar(t,                            
                            this.renkoBarLow + 1 * this.brickSizeOffset, this.renkoBarLow + 1 * this.brickSizeOffset,
                            this.renkoBarLow, this.renkoBarLow, edgeVolume);

                        renkoBarList.Add(this.latestRenkoBar);
                        AddRenkoBar(b);

                        this.renkoBarHigh = this.renkoBarLow + 2 * this.brickSizeOffset;
                        this.renkoBarLow -= 0.5 * this.brickSizeOffset;
                    }

                    // add a new brick for the current data
                    this.latestRenkoBar = new RenkoBar(t, this.renkoBarLow + 1 * this.brickSizeOffset, this.renkoBarLow + 1 * this.brickSizeOffset, c, c, edgeVolume == 0 ? v : 0);

                        renkoBarList.Add(this.latestRenkoBar);
                    AddRenkoBar(b);
                }
                // price moved within a brick, so adjust only the latest brick but don't add a new brick
                else
                {
                    // update the latest brick and
                    // combine it with the existing list of Renko bars
                    latestRenkoBar.Update(t, c, c > latestRenkoBar.High ? c : latestRenkoBar.High, c < latestRenkoBar.Low ? c : latestRenkoBar.Low, c, v);
                    // The chart's newest bar is updated in place with c as its close and the
                    // brick's extremes, which already include c after the Update call above; its
                    // open stays as it was.
                    this.UpdateBar(b,
                    c > latestRenkoBar.High ? c : latestRenkoBar.High,
                    c < latestRenkoBar.Low ? c : latestRenkoBar.Low,
                    c, t, v);
                }

                // In these crossing branches LastPrice follows the raw close c, unlike the session
                // branch above.
                b.LastPrice = c;
            }
        }


        /// <summary>
        /// Pushes the newest brick to the series as a smoothed bar. The first bar goes in raw. Each
        /// later bar opens at the midpoint of the previous chart bar's open and close, closes at
        /// the average of the brick's four prices, and widens its high and low to cover that open.
        /// Example: previous bar open 100 and close 101 give an open of 100.5; a brick of
        /// 100/101/100/101 gives a close of 100.5, a high of 101 and a low of 100.
        /// </summary>
        private void AddRenkoBar(Bars b)
        {
            var lastRenkoBar = renkoBarList[renkoBarList.Count - 1];

            if (b.Count == 0)
            {

                AddBar(b, lastRenkoBar.Open,
                    lastRenkoBar.High,
                    lastRenkoBar.Low,
                    lastRenkoBar.Close,
                    lastRenkoBar.Time,
                    lastRenkoBar.Volume);
                return;
            }
            // we need this bar to catch the open and close price, so we can calculate the average renko bar for the shadow
            double barOpen = b.GetOpen(b.Count - 1);
            double barClose = b.GetClose(b.Count - 1);
            double meanBar = (lastRenkoBar.Open + lastRenkoBar.High + lastRenkoBar.Low + lastRenkoBar.Close) / 4;

            // mean renko calculation
            double meanBarOpen = (barOpen + barClose) / 2;

            // Only the mean open is folded in. The mean close, as an average of the brick's four
            // prices, lies within its high and low whenever its open and close do.
            double meanBarHigh = Math.Max(lastRenkoBar.High, meanBarOpen);
            double meanBarLow = Math.Min(lastRenkoBar.Low, meanBarOpen);


            AddBar(b, meanBarOpen, meanBarHigh, meanBarLow, meanBar, lastRenkoBar.Time, lastRenkoBar.Volume);
        }
        /// <summary>
        /// Mutable raw brick; entries in renkoBarList are changed in place through Update.
        /// </summary>
        private class RenkoBar
        {
            public double Close;
            public double High;
            public double Low;
            public double Open;
            public DateTime Time;
            public long Volume;

            public RenkoBar(DateTime t, double o, double h, double low, double c, long v)
            {
                Time = t;
                Open = o;
                High = h;
                Low = low;
                Close = c;
                Volume = v;
            }

            /// <summary>
            /// Replaces the time and all four prices but adds v to the stored volume, so volume
            /// accumulates across updates. Example: a volume of 5 followed by Update with v 3 gives
            /// 8.
            /// </summary>
            public void Update(DateTime t, double o, double h, double low, double c, long v)
            {
                Time = t;
                Open = o;
                High = h;
                Low = low;
                Close = c;
                Volume += v;
            }
        }
/// <summary>
/// Reads the cache file and decrypts the expiry, email and code. The license counts as active while
/// today's date is before the stored expiry date. Email and code land in fields even when the date
/// has passed, so OnDataPoint can renew online. A missing file or an unparsable date gives false
/// silently; a file without a root, or any read or decrypt error, shows a message and gives false.
/// </summary>
private bool CheckExpiryXML()
{
    foreach (var path in Turning_Points_Indicator_Var.paths)
    {
        if (Directory.Exists(path) || !Directory.Exists(path))
        {
            Directory.CreateDirectory(path).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
            Turning_Points_Indicator_Var.XMLPath = Path.Combine(path, "A3fG9H7tP1.xml");
            break; // First valid path
        }
    }

    bool isactive = false;
    if (File.Exists(Turning_Points_Indicator_Var.XMLPath))
    {
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Turning_Points_Indicator_Var.XMLPath);

            XmlNode rootNode = doc.DocumentElement;
            if (rootNode == null)
            {
                MessageBox.Show("Invalid XML structure.");
                return false;
            }

            XmlNode expiryNode = rootNode.SelectSingleNode("N8B6hZ2DqR");
            // A missing node yields an empty string, which fails TryParse below and leaves the
            // license inactive.
            string expirationDateString = expiryNode != null 
                ? DecryptCipherTextToPlainText(expiryNode.InnerText) 
                : string.Empty;

            XmlNode emailNode = rootNode.SelectSingleNode("J4vT2zC9pX");
            EmailAxfndd = emailNode != null 
                ? DecryptCipherTextToPlainText(emailNode.InnerText) 
                : string.Empty;

            XmlNode codeNode = rootNode.SelectSingleNode("P3yL8wX5sK");
            Codf4H6tcode = codeNode != null 
                ? DecryptCipherTextToPlainText(codeNode.InnerText) 
                : string.Empty;

            DateTime expirationDate;
            // Parsed with the current culture, the same culture ToShortDateString used when
            // WriteXMLInfo wrote the date.
            if (DateTime.TryParse(expirationDateString, out expirationDate))
            {
                // Compares dates only: with an expiry on day D+6, the cache is valid through day
                // D+5 and stops being valid at midnight.
                isactive = DateTime.Now.Date < expirationDate.Date;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message);
        }
    }
    return isactive;
}
        /// <summary>
        /// Builds the shared SheetsService once from a service-account key file under the
        /// platform's user data folder, scoped for spreadsheet access. A missing or bad file shows
        /// a message and leaves service null. IsMACAllowedToCreateNewEntry tests for null
        /// afterwards, while GetLicenseData relies on its own catch.
        /// </summary>
        private static void InitializeGoogleService()
        {


            if (service == null)
            {
                try
                {

string credentialPath = Path.Combine(Core.Globals.UserDataDir, "templates", "MyResources", "YOUR_SERVICE_ACCOUNT_KEY.json");


                    using (var stream = new FileStream(credentialPath, FileMode.Open, FileAccess.Read))
                    {
                        var credential = GoogleCredential.FromStream(stream).CreateScoped(Scopes);
                        service = new SheetsService(new BaseClientService.Initializer()
                        {
                            HttpClientInitializer = credential,
                            ApplicationName = ApplicationName,
                        });
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error initializing Google Sheets service: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the Windows machine GUID from the local-machine cryptography key, or an empty
        /// string if the key or value is absent or cannot be read.
        /// </summary>
        public static string GetWindowsGUID()
        {
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    if (rk != null)
                    {
                        object guidValue = rk.GetValue("MachineGuid");
                        if (guidValue != null)
                        {
                            return guidValue.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error retrieving Windows GUID: " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Returns the physical address of the first network interface that is up and reports a
        /// non-empty address, as hex digits without separators, or an empty string if there is
        /// none.
        /// </summary>
        public static string GetMacAddress()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus == OperationalStatus.Up)
                    {
                        string mac = nic.GetPhysicalAddress().ToString();
                        if (!string.IsNullOrEmpty(mac))
                        {
                            return mac;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error retrieving MAC Address: " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Reads the hardware UUID through the WMI Win32_ComputerSystemProduct class and returns
        /// the first non-empty value, or an empty string.
        /// </summary>
        public static string GetSystemUUID()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        string uuid = mo["UUID"]?.ToString();
                        if (!string.IsNullOrEmpty(uuid))
                        {
                            return uuid;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error retrieving System UUID: " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Chooses the device id recorded in the sheet: the machine GUID first, then the MAC
        /// address, then the hardware UUID, whichever is non-empty first. A machine has to resolve
        /// to the same id every time, or ValidateLicense sees it as a new device and spends another
        /// allocation.
        /// </summary>
        public static string GetUniqueDeviceID()
        {
            string windowsGUID = GetWindowsGUID();
            if (!string.IsNullOrEmpty(windowsGUID))
            {
                return windowsGUID;
            }

            string macAddress = GetMacAddress();
            if (!string.IsNullOrEmpty(macAddress))
            {
                return macAddress;
            }

            string systemUUID = GetSystemUUID();
            if (!string.IsNullOrEmpty(systemUUID))
            {
                return systemUUID;
            }

            return "";
        }
		
        /// <summary>
        /// Online check against the sheet, in this order. Empty input returns false with no
        /// message. A malformed email, a missing row, a restricted row or a past expiry each show a
        /// message and return false. A device already listed passes. Otherwise the device is
        /// registered if an allocation remains. Example: Allocated 3 and UsedAllocations 2
        /// registers this device and raises the count to 3, and a fourth device is then refused.
        /// </summary>
        public static bool ValidateLicense(string inputEmail, string inputActivationCode, string productName)
        {
            
            if (string.IsNullOrEmpty(inputEmail) || string.IsNullOrEmpty(inputActivationCode))
                return false;

            if (!IsValidEmail(inputEmail))
            {
                MessageBox.Show("Invalid email address.");
                return false;
            }

            InitializeGoogleService();

		
					// If the service could not be built, the lookup fails inside GetLicenseData,
					// which shows its own error and returns null, so the not-found message follows
					// that error.
					var licenseData = GetLicenseData(inputEmail, inputActivationCode, productName);
		if (licenseData == null)
		{
			MessageBox.Show("License not found!");
			return false;
		}
		if (licenseData.Restricted)
		{
			MessageBox.Show("License is restricted.");
			return false;
		}
		// A sheet date parses to midnight, so a row dated day D is already expired throughout day
		// D. An unparsable date becomes DateTime.MinValue and always counts as expired.
		if (licenseData.ExpirationDate < DateTime.Now)
		{
			MessageBox.Show(productName+" license has expired.");
			return false;
		}
		string deviceId = GetUniqueDeviceID();
		// An exact, case-sensitive match against the trimmed ids split from column H.
		if (licenseData.MacIDs.Contains(deviceId))
			return true;

		// Devices already listed return above without touching the count, so validating the same
		// machine again never spends an allocation.
		if (licenseData.UsedAllocations < licenseData.Allocated)
		{
			AddMacID(licenseData.RowIndex, deviceId);
			return true;
		}
		else
		{
			MessageBox.Show("Unable to activate "+productName+": Allocation limit reached.");
			return false;
		}
            
        }
		
        private static LicenseEntry GetLicenseData(string email, string activationCode, string productName)
        {
            try
            {
                var request = service.Spreadsheets.Values.Get(SpreadsheetId, $"{SheetName}!A:J");
                ValueRange response = request.Execute();
                IList<IList<object>> values = response.Values;

                // Row 0 is the header, so fewer than two rows means there are no licenses.
                if (values == null || values.Count < 2)
                {
                    MessageBox.Show("No data found in the sheet.");
                    return null;
                }

                for (int i = 1; i < values.Count; i++)
                {
                    var row = values[i];
                    // Rows shorter than ten cells are skipped; the Sheets API drops trailing empty
                    // cells, so a row with column J blank is ignored.
                    if (row.Count < 10)
                        continue;

                    string sheetEmail = row[3]?.ToString().Trim();
                    string sheetActivationCode = row[8]?.ToString().Trim();
                    string sheetProductName = row[1]?.ToString().Trim();

                    if (string.Equals(sheetEmail, email.Trim(), StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(sheetActivationCode, activationCode.Trim(), StringComparison.Ordinal) &&
                        string.Equals(sheetProductName, productName.Trim(), StringComparison.Ordinal))
                    {
                        // RowIndex is the 1-based sheet row for A1 ranges: values[1] is sheet row
                        // 2. Unparsable counts default to 0, and Restricted is true only when
                        // column J parses as true.
                        return new LicenseEntry
                        {
                            RowIndex = i + 1,
                            ProductName = sheetProductName,
                            ExpirationDate = DateTime.TryParse(row[2]?.ToString(), out var exp) ? exp : DateTime.MinValue,
                            Email = sheetEmail,
                            Allocated = int.TryParse(row[4]?.ToString(), out var alloc) ? alloc : 0,
                            UsedAllocations = int.TryParse(row[5]?.ToString(), out var used) ? used : 0,
                            MacIDs = row[7]?.ToString().Split(',').Select(x => x.Trim()).ToList() ?? new List<string>(),
                            ActivationCode = sheetActivationCode,
                            Restricted = bool.TryParse(row[9]?.ToString(), out var restricted) && restricted
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving license data: " + ex.Message);
            }

            return null;
        }		
		
        /// <summary>
        /// Appends the device id to column H and raises column F by one for the given row, each as
        /// a read followed by a RAW write. Example: H holding A1B2 and the new id C3D4 becomes
        /// "A1B2, C3D4", which the split and trim in GetLicenseData turn back into two ids; F goes
        /// from 1 to 2. The H write comes first, so a failed or non-numeric F read leaves the
        /// device listed without the count rising.
        /// </summary>
        private static void AddMacID(int rowIndex, string macId)
        {
            try
            {
                // Update MAC ID in column H
                string macRange = $"{SheetName}!H{rowIndex}";
                var macRequest = service.Spreadsheets.Values.Get(SpreadsheetId, macRange);
                ValueRange macResponse = macRequest.Execute();
                IList<IList<object>> macValues = macResponse.Values;

                IList<object> firstMacRow = macValues?.FirstOrDefault();
                // An empty cell comes back with no values, so the id is written alone, without a
                // leading separator.
                string updatedMacValue = firstMacRow != null && firstMacRow.Count > 0
                    ? firstMacRow[0]?.ToString() + ", " + macId
                    : macId;

                var updateMacBody = new ValueRange
                {
                    Values = new List<IList<object>> { new List<object> { updatedMacValue } }
                };

                var updateMacRequest = service.Spreadsheets.Values.Update(updateMacBody, SpreadsheetId, macRange);
                updateMacRequest.ValueInputOption = SpreadsheetsResource.ValuesResource.UpdateRequest.ValueInputOptionEnum.RAW;
                updateMacRequest.Execute();

                // Update UsedAllocations in column F (number of allocations used)
                string allocationsRange = $"{SheetName}!F{rowIndex}";
                var allocationsRequest = service.Spreadsheets.Values.Get(SpreadsheetId, allocationsRange);
                ValueRange allocationsResponse = allocationsRequest.Execute();
                IList<IList<object>> allocationsValues = allocationsResponse.Values;

                // Get the current number of used allocations and increment
                IList<object> firstAllocationsRow = allocationsValues?.FirstOrDefault();
                int currentUsedAllocations = firstAllocationsRow != null && firstAllocationsRow.Count > 0
                    ? int.Parse(firstAllocationsRow[0].ToString())
                    : 0;

                int updatedAllocations = currentUsedAllocations + 1;

                var updateAllocationsBody = new ValueRange
                {
                    Values = new List<IList<object>> { new List<object> { updatedAllocations } }
                };

                var updateAllocationsRequest = service.Spreadsheets.Values.Update(updateAllocationsBody, SpreadsheetId, allocationsRange);
                updateAllocationsRequest.ValueInputOption = SpreadsheetsResource.ValuesResource.UpdateRequest.ValueInputOptionEnum.RAW;
                updateAllocationsRequest.Execute();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error updating MAC ID and UsedAllocations: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one trial row for the device: name, product, expiry six days ahead as
        /// yyyy-MM-dd, email, allocated 3, used 1, column G 7, the device id, the code, and FALSE
        /// for restricted. Used starts at 1 because the device is already listed, which leaves two
        /// more devices. USER_ENTERED makes the sheet parse the values as it would typed input.
        /// With no try block here, sheet errors reach the caller.
        /// </summary>
        private static void AddTrialLicense(string name, string macid,string emailadd,string actvcode)
        {
            var newRowData = new List<object>
            {
                name,
                "Turning_Points_Indicator",
                DateTime.Now.AddDays(6).ToString("yyyy-MM-dd"), // Expiration Date
                emailadd,
                "3",
                "1",
                "7",
                macid,
                actvcode,
                "FALSE"
            };

            var body = new ValueRange
            {
                Values = new List<IList<object>> { newRowData }
            };

            var appendRequest = service.Spreadsheets.Values.Append(body, SpreadsheetId, "NSL_License!A:J");
            appendRequest.ValueInputOption = AppendRequest.ValueInputOptionEnum.USERENTERED;
            appendRequest.Execute();
        }
		
/// <summary>
/// Decides whether this device may request a trial. The answer is false when any data row for the
/// same product already lists the id in column H, when the service is unavailable, or on any error;
/// it is true for an empty or header-only sheet. The id test is a substring search over the raw
/// cell text.
/// </summary>
private static bool IsMACAllowedToCreateNewEntry(string id,string prodname)
{
    try
    {
        InitializeGoogleService(); // ensure 'service' is always ready

        if (service == null)
        {
            MessageBox.Show("Google Sheets service is not initialized.");
            return false;
        }

        var getRequest = service.Spreadsheets.Values.Get(SpreadsheetId, SheetName);
        ValueRange response = getRequest.Execute();
        IList<IList<object>> values = response.Values;

        if (values == null || values.Count <= 1)
            return true; // only header exists

        for (int i = 1; i < values.Count; i++) // skip header row
        {
            var row = values[i];
            // Rows too short to reach column H are skipped.
            if (row == null || row.Count <= 7)
                continue; // skip invalid rows

            string existingMACIDs = row[7]?.ToString().Trim();
            string rowName = row[1]?.ToString().Trim();

            if (existingMACIDs.Contains(id) && rowName == prodname)
            {
                return false;
            }
        }
    }
    catch (Exception ex)
    {
        MessageBox.Show("Error :\n" + ex.Message);
        return false;
    }

    return true;
}

private static bool IsValidEmail(string email)
{
    try
    {
        var addr = new System.Net.Mail.MailAddress(email);
        return addr.Address == email;
    }
    catch
    {
        return false;
    }
}


		
		
		
		
		
        /// <summary>
        /// Builds a random code that passes IsActivationCodeValid: 19 or 20 characters, starting
        /// with J, K or L, ending with S, D or F, with uppercase letters and digits between, and
        /// with N, S, L and then 8, 3, 2 written at scattered inner positions.
        /// </summary>
        public static string GenerateValidActivationCode()
        {
            // The upper bound of NextRandom is exclusive, so the 21 here caps the length at 20.
            int length = NextRandom(19, 21); // Total length of 19 or 20 characters
            // The X fill is overwritten at every index below.
            StringBuilder code = new StringBuilder(new string('X', length));

            // Set the start character (J, K, L)
            char startChar = GetRandomChar(new[] { 'J', 'K', 'L' });
            code[0] = startChar;

            // Set the end character (S, D, F)
            char endChar = GetRandomChar(new[] { 'S', 'D', 'F' });
            code[length - 1] = endChar;

            // Fill the middle characters with random letters and digits
            for (int i = 1; i < length - 1; i++)
            {
                code[i] = GetRandomChar("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789");
            }

            // Inject specific characters ensuring no sequential patterns for "NSL" and "832"
            InjectCharactersWithoutSequence(ref code, 'N', 'S', 'L', "NSL");
            InjectCharactersWithoutSequence(ref code, '8', '3', '2', "832");

            // the second injection may overwrite the first, and random neighbours may form a forbidden sequence: draw again until valid
            return IsActivationCodeValid(code.ToString()) ? code.ToString() : GenerateValidActivationCode();
        }

        /// <summary>
        /// Writes c1, c2 and c3 at three distinct inner positions in ascending order, so the three
        /// characters keep their order without all three touching. Example: drawn positions 12, 4
        /// and 9 sort to 4, 9, 12 and receive N, S and L; positions 5, 6, 7 would spell the
        /// forbidden run, so a recursive call draws again. Two adjacent positions are allowed: 5,
        /// 6, 9 writes NS at 5 and 6.
        /// </summary>
        private static void InjectCharactersWithoutSequence(ref StringBuilder code, char c1, char c2, char c3, string forbiddenSequence)
        {
            int codeLength = code.Length;
            while (true)
            {
                // The range 1 to length-2 leaves the start and end characters untouched.
                int pos1 = GetRandomPositionExcluding(1, codeLength - 2, new int[] { });
                int pos2 = GetRandomPositionExcluding(1, codeLength - 2, new[] { pos1 });
                int pos3 = GetRandomPositionExcluding(1, codeLength - 2, new[] { pos1, pos2 });

                // Sort the positions to check sequence
                int[] positions = new[] { pos1, pos2, pos3 }.OrderBy(p => p).ToArray();

                // Check if the characters create the forbidden sequence
                if (positions[2] == positions[1] + 1 && positions[1] == positions[0] + 1)
                {
                    // Sequential, retry with new positions
                    InjectCharactersWithoutSequence(ref code, c1, c2, c3, forbiddenSequence);
                    return;
                }

                code[positions[0]] = c1;
                code[positions[1]] = c2;
                code[positions[2]] = c3;
                break;
            }
        }

        /// <summary>
        /// Draws from min to max inclusive and draws again until the value is not in excluded; for
        /// a 19-character code the range is 1 to 17.
        /// </summary>
        private static int GetRandomPositionExcluding(int min, int max, int[] excluded)
        {
            int pos;
            do
            {
                pos = NextRandom(min, max + 1); // Inclusive range
            } while (excluded.Contains(pos));

            return pos;
        }

        private static char GetRandomChar(string chars)
        {
            return chars[NextRandom(0, chars.Length)];
        }

        private static char GetRandomChar(char[] chars)
        {
            return chars[NextRandom(0, chars.Length)];
        }

        /// <summary>
        /// maxValue is exclusive: 32 random bits are reduced modulo the width of the range.
        /// Example: NextRandom(19, 21) returns 19 plus a remainder of 0 or 1. Equal bounds give a
        /// width of zero, and the modulo throws.
        /// </summary>
        private static int NextRandom(int minValue, int maxValue)
        {
            byte[] buffer = new byte[4];
            random.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }


        // Function to check if an activation code is valid
public static bool IsActivationCodeValid(string code)
{
    // Checks only the shape of the code, ignoring case. Null or blank fails. The length must be 19
    // or 20, the first character J, K or L and the last S, D or F. The code must contain each of
    // N, S, L, 8, 3 and 2 while containing neither NSL nor 832 as a run. Because of the
    // uppercasing, lowercase codes pass here, whereas GetLicenseData compares codes exactly.
    if (string.IsNullOrWhiteSpace(code))
        return false;

    int length = code.Length;
    string upperCode = code.ToUpper();

    // Check length between 19 and 20
    if (length < 19 || length > 20)
        return false;

    // Check if it starts with J, K, L
    char first = upperCode[0];
    if (first != 'J' && first != 'K' && first != 'L')
        return false;

    // Check if it ends with S, D, F
    char last = upperCode[length - 1];
    if (last != 'S' && last != 'D' && last != 'F')
        return false;

    // A leading L or a trailing S can satisfy these presence checks, so those letters need not
    // come from the injected set.
    bool hasAllCharsA = upperCode.Contains('N');
    bool hasAllCharsB = upperCode.Contains('S');
    bool hasAllCharsC = upperCode.Contains('L');

    bool hasAllCharsSet1 = hasAllCharsA && hasAllCharsB && hasAllCharsC;

    bool hasInvalidChainSet1 = upperCode.Contains("NSL"); // forbidden sequence

    bool hasAllCharsD = upperCode.Contains('8');
    bool hasAllCharsE = upperCode.Contains('3');
    bool hasAllCharsF = upperCode.Contains('2');

    bool hasAllCharsSet2 = hasAllCharsD && hasAllCharsE && hasAllCharsF;

    bool hasInvalidChainSet2 = upperCode.Contains("832"); // forbidden sequence

    // Final validation
    if ((length >= 19 && length <= 20) && hasAllCharsSet1 && !hasInvalidChainSet1 && hasAllCharsSet2 && !hasInvalidChainSet2)
    {
        // Valid code
        return true;
    }

    // Otherwise reject
    return false;
}
		
/// <summary>
/// Encrypts UTF-8 text with TripleDES in ECB mode with PKCS7 padding, under a key that is the
/// 16-byte MD5 hash of SecurityKey, and returns Base64. ECB uses no IV, so the same input always
/// gives the same output.
/// </summary>
public static String EncryptPlainTextToCipherText(string PlainText)
{
    byte[] toEncryptedArray = UTF8Encoding.UTF8.GetBytes(PlainText);

    MD5CryptoServiceProvider objMD5CryptoService = new MD5CryptoServiceProvider();
    byte[] securityKeyArray = objMD5CryptoService.ComputeHash(UTF8Encoding.UTF8.GetBytes(SecurityKey));
    objMD5CryptoService.Clear();

    var objTripleDESCryptoService = new TripleDESCryptoServiceProvider();
    objTripleDESCryptoService.Key = securityKeyArray;
    objTripleDESCryptoService.Mode = CipherMode.ECB;
    objTripleDESCryptoService.Padding = PaddingMode.PKCS7;

    var objCrytpoTransform = objTripleDESCryptoService.CreateEncryptor();
    byte[] resultArray = objCrytpoTransform.TransformFinalBlock(toEncryptedArray, 0, toEncryptedArray.Length);
    objTripleDESCryptoService.Clear();

    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
}

/// <summary>
/// Inverse of EncryptPlainTextToCipherText, using the same derived key and settings. Bad Base64, a
/// different key or broken padding throws; the exception is rethrown with the same message and
/// inner exception, and CheckExpiryXML catches and shows it.
/// </summary>
public static String DecryptCipherTextToPlainText(string CipherText)
{
    try
    {
        byte[] toEncryptArray = Convert.FromBase64String(CipherText);

        MD5CryptoServiceProvider objMD5CryptoService = new MD5CryptoServiceProvider();
        byte[] securityKeyArray = objMD5CryptoService.ComputeHash(UTF8Encoding.UTF8.GetBytes(SecurityKey));
        objMD5CryptoService.Clear();

        var objTripleDESCryptoService = new TripleDESCryptoServiceProvider();
        objTripleDESCryptoService.Key = securityKeyArray;
        objTripleDESCryptoService.Mode = CipherMode.ECB;
        objTripleDESCryptoService.Padding = PaddingMode.PKCS7;

        var objCrytpoTransform = objTripleDESCryptoService.CreateDecryptor();
        byte[] resultArray = objCrytpoTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        objTripleDESCryptoService.Clear();

        return UTF8Encoding.UTF8.GetString(resultArray);
    }
    catch (System.Exception ex)
    {
        throw new System.Exception(ex.Message, ex.InnerException);
    }
}


        /// <summary>
        /// One matched sheet row as read by GetLicenseData; RowIndex addresses that same row for
        /// the writes in AddMacID.
        /// </summary>
        private class LicenseEntry
        {
            public int RowIndex { get; set; }
            public string ProductName { get; set; }
            public DateTime ExpirationDate { get; set; }
            public string Email { get; set; }
            public int Allocated { get; set; }
            public int UsedAllocations { get; set; }
            /// <summary>
            /// Trimmed ids split from column H; an empty list when the cell is absent.
            /// </summary>
            public List<string> MacIDs { get; set; }
            public string ActivationCode { get; set; }
            public bool Restricted { get; set; }
        }

		
		// start of frmrequestTrial form

	public class frmRequestTrial : System.Windows.Forms.Form
	{
		public frmRequestTrial()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Trimmed email from a successful request; frmCustomActivate reads it after the dialog
		/// returns OK.
		/// </summary>
		public string SentEmail { get; private set; }


		private void frmRequestTrial_Load(object sender, EventArgs e)
		{
		
		
		
		}
		
		/// <summary>
		/// Same rule as MeanRenko.IsValidEmail: the address part must equal the whole input.
		/// </summary>
		private static bool IsValidEmail(string email)
		{
			try
			{
				var addr = new System.Net.Mail.MailAddress(email);
				return addr.Address == email;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Sends the trial code by SMTP with SSL on port 587, in an HTML body filled by
		/// string.Format: {0} is the email, {1} the expiry six days ahead (the date AddTrialLicense
		/// writes), {2} the code and {3} the current year. The CSS braces are doubled so that
		/// Format leaves them as literals. For an invalid email or a fixed example address it
		/// returns without sending and without error. SMTP failures surface as
		/// ApplicationException, others are rethrown unchanged, and the confirmation box appears
		/// only after a successful send.
		/// </summary>
		private void SendTrialEmail(string clientEmail, string trialCode)
		{
			try
			{
				if (!(IsValidEmail(clientEmail) && clientEmail.Length > 0 && clientEmail != "youremail@yahoo.com")) return;
				
				using (SmtpClient smtp = new SmtpClient("smtp.gmail.com", 587))
				{
					smtp.EnableSsl = true;
					smtp.UseDefaultCredentials = false;
										smtp.Credentials = new System.Net.NetworkCredential(
						"trials@sample-vendor.example",
						"YOUR_SMTP_APP_PASSWORD"
					);

				   
					// Sender details
					MailAddress senderEmail = new MailAddress("trials@sample-vendor.example", "Sample Trading Tools");
					MailAddress recipientEmail = new MailAddress(clientEmail);

					// Create MailMessage object
					using (MailMessage message = new MailMessage(senderEmail, recipientEmail))
					{
						message.Subject = "7-Day Trial for Turning_Points_Indicator";
						message.SubjectEncoding = Encoding.UTF8;


						AlternateView htmlView = AlternateView.CreateAlternateViewFromString(string.Format(@"
						    <html>
						    <head>
						    <style>
						        body {{
						            font-family: Arial, sans-serif; 
						            color: #333; 
						            background: #f4f4f4;
						            margin: 0;
						            padding: 20px;
						        }}
						        .email-container {{
						            width: 100%; 
						            max-width: 600px; 
						            margin: 0 auto; 
						            background: #ffffff; 
						            border: 1px solid #ddd; 
						            padding: 20px; 
						            border-radius: 5px;
						        }}
						        .email-header {{
						            background: #800000; 
						            padding: 15px; 
						            text-align: center; 
						            color: #fff; 
						            font-size: 20px; 
						            font-weight: bold;
						            border-radius: 5px 5px 0 0;
						        }}
						        .email-body {{
						            padding: 20px;
						            line-height: 1.6;
						        }}
						        .license-box {{
						            background: #f3f3f3; 
						            padding: 15px; 
						            border: 1px dashed #800000; 
						            text-align: center; 
						            font-size: 18px; 
						            font-weight: bold; 
						            color: #800000;
						            margin: 10px 0;
						            border-radius: 3px;
						        }}
						        .email-footer {{
						            text-align: center; 
						            font-size: 12px; 
						            color: #888; 
						            margin-top: 20px;
						        }}
						    </style>
						    </head>
						    <body>
						        <div class='email-container'>
						            <div class='email-header'>
						                Turning_Points_Indicator Trial License
						            </div>
						            <div class='email-body'>
						                <p>Hi,</p>
						                <p>Thank you for your interest in trying out <strong>Turning_Points_Indicator</strong>!</p>
						                <p>Below are your trial license details:</p>
						
						                <p><strong>Email:</strong> {0}<br>
						                <strong>Activations Allowed:</strong> 3<br>
						                <strong>Expires On:</strong> {1:yyyy-MM-dd}</p>
						
						                <p><strong>Activation Code:</strong></p>
						                <div class='license-box'>{2}</div>
						
						                <p>Enter this key during installation or activation.</p>
						
						                <p>If you need any assistance, please contact <strong>support@sample-vendor.example</strong>.</p>
						            </div>
						            <div class='email-footer'>
						                © {3} Sample Trading Tools. All Rights Reserved.
						            </div>
						        </div>
						    </body>
						    </html>", clientEmail, DateTime.Now.AddDays(6), trialCode, DateTime.Now.Year), null, "text/html");
						message.AlternateViews.Add(htmlView);
						message.IsBodyHtml = true;
						message.BodyEncoding = Encoding.UTF8;
						message.ReplyToList.Add(new MailAddress("trials@sample-vendor.example"));
						
						// Send email
						smtp.Send(message);
					}
				} // This will automatically dispose of the SmtpClient
				MessageBox.Show("Your 7-day trial credentials have been sent to your email address.\n\nIf you do not see the email in your inbox within a few minutes, please check your Spam or Junk folder.", "Trial Credentials Sent", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

			}
			catch (SmtpException smtpEx)
			{
				// SMTP-specific exception
				throw new ApplicationException("An SMTP error occurred: " + smtpEx.Message);
			}
			catch (Exception)
			{
				// General exception handling
				throw; // rethrow the original exception
			}
		}
		
		/// <summary>
		/// The steps run in order: the email is checked, then device eligibility, then the code is
		/// generated and mailed, and only after a successful send is it recorded as a sheet row. A
		/// send failure propagates before the row is appended, so the device stays eligible. On
		/// success the trimmed email is exposed through SentEmail and the dialog closes with OK.
		/// </summary>
		private void btnRequestTrial_Click(object sender, EventArgs e)
		{
				string email = txtClientEmail.Text.Trim();
			if (!IsValidEmail(txtClientEmail.Text))
			{
				MessageBox.Show("Invalid email address.");
				return;
			}
			// GetUniqueDeviceID is called here and again for the new row; both calls must return
			// the same id for this check to govern later requests.
			if (!MeanRenko.IsMACAllowedToCreateNewEntry(MeanRenko.GetUniqueDeviceID(), "Turning_Points_Indicator"))
			{
				MessageBox.Show("You are not eligible to request another trial. For assistance, please contact support at support@sample-vendor.example.");
				return;
			}
			string trialCode = MeanRenko.GenerateValidActivationCode();
			
						SendTrialEmail(txtClientEmail.Text, trialCode);
				MeanRenko.AddTrialLicense("Trial", MeanRenko.GetUniqueDeviceID(), txtClientEmail.Text, trialCode);
				SentEmail = email;
				DialogResult = DialogResult.OK;
				Close();
			
			
		}
		
		
		
		
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btnRequestTrial;

		private System.Windows.Forms.Label lblMessage;

		private System.Windows.Forms.TextBox txtClientEmail;

		private System.Windows.Forms.Label lblContent;
		
		
		
		/// <summary>
		/// Lays out the email box, a hint label, an explanatory label and the Request Trial button,
		/// and wires that button's Click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRequestTrial = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtClientEmail = new System.Windows.Forms.TextBox();
			this.lblContent = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.btnRequestTrial.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.btnRequestTrial.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.btnRequestTrial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRequestTrial.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnRequestTrial.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnRequestTrial.Location = new System.Drawing.Point(319, 121);
			this.btnRequestTrial.Margin = new System.Windows.Forms.Padding(4);
			this.btnRequestTrial.Name = "btnRequestTrial";
			this.btnRequestTrial.Size = new System.Drawing.Size(136, 42);
			this.btnRequestTrial.TabIndex = 38;
			this.btnRequestTrial.Text = "Request Trial";
			this.btnRequestTrial.UseVisualStyleBackColor = false;
			this.btnRequestTrial.Click += new System.EventHandler(this.btnRequestTrial_Click);
			this.lblMessage.AutoSize = true;
			this.lblMessage.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMessage.Location = new System.Drawing.Point(93, 132);
			this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(218, 20);
			this.lblMessage.TabIndex = 36;
			this.lblMessage.Text = "Enter your email and click >>";
			this.txtClientEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtClientEmail.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtClientEmail.Location = new System.Drawing.Point(13, 79);
			this.txtClientEmail.Margin = new System.Windows.Forms.Padding(4);
			this.txtClientEmail.Name = "txtClientEmail";
			this.txtClientEmail.Size = new System.Drawing.Size(442, 26);
			this.txtClientEmail.TabIndex = 31;
			this.lblContent.AutoSize = true;
			this.lblContent.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblContent.Location = new System.Drawing.Point(13, 24);
			this.lblContent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblContent.Name = "lblContent";
			this.lblContent.Size = new System.Drawing.Size(361, 40);
			this.lblContent.TabIndex = 45;
			this.lblContent.Text = "Please enter your email address to receive your \r\n7-day trial credentials.";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(476, 173);
			base.Controls.Add(this.lblContent);
			base.Controls.Add(this.btnRequestTrial);
			base.Controls.Add(this.lblMessage);
			base.Controls.Add(this.txtClientEmail);
			base.Font = new System.Drawing.Font("Comic Sans MS", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmRequestTrial";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			base.Load += new System.EventHandler(this.frmRequestTrial_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}// end of frmrequestTrial form
		
		
		//  <------------- frmCustomActivate form
		
		
		
public class frmCustomActivate : System.Windows.Forms.Form
{
    private MeanRenko tpi;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnRequestActivation;
    private System.Windows.Forms.Label lblContent;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.Label lblActivationCode;
    private System.Windows.Forms.Label lblEmail;
    private System.Windows.Forms.TextBox txtTransactionID;
    private System.Windows.Forms.TextBox txtEmail;
    private System.Windows.Forms.Button BtnTrial;

    public frmCustomActivate(MeanRenko indicator)
    {
        this.tpi = indicator;
        this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Both boxes must be non-empty, and their trimmed values go to ValidateLicense. On success the
    /// static flag is set and the cache written with a new six-day expiry, so the OnDataPoint call
    /// waiting on this modal dialog goes on to build bars once it closes. On failure the flag is
    /// cleared; ValidateLicense may already have shown a message naming the cause, and the
    /// not-found box follows it.
    /// </summary>
    private void btnRequestActivation_Click(object sender, EventArgs e)
    {
		
        if (string.IsNullOrEmpty(this.txtEmail.Text))
        {
            System.Windows.Forms.MessageBox.Show("Please enter the email address from your license email");
            return;
        }

        if (string.IsNullOrEmpty(this.txtTransactionID.Text))
        {
            System.Windows.Forms.MessageBox.Show("Please paste the activation code from your license email");
            return;
        }

            if (MeanRenko.ValidateLicense(this.txtEmail.Text.Trim(), this.txtTransactionID.Text.Trim(), "Turning_Points_Indicator"))
            {
                MeanRenko.Turning_Points_Indicator_Var.Is_Valid_License = true;
                MeanRenko.Turning_Points_Indicator_Var.WriteXMLInfo(this.txtEmail.Text.Trim(), this.txtTransactionID.Text.Trim());
                System.Windows.Forms.MessageBox.Show("Successfully activated!");
                this.Close();
            }
            else
            {
                MeanRenko.Turning_Points_Indicator_Var.Is_Valid_License = false;
                System.Windows.Forms.MessageBox.Show("License not found!");
            }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void frmCustomActivate_Load(object sender, EventArgs e)
    {
    }
    

    /// <summary>
    /// Opens the trial dialog modally and, when it returns OK, copies the email it used into the
    /// email box, so only the emailed code remains to paste.
    /// </summary>
    private void BtnTrial_Click(object sender, EventArgs e)
    {

                    using (var trialForm = new frmRequestTrial())
            {
                if (trialForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtEmail.Text = trialForm.SentEmail;
                }
            }
    }
    /// <summary>
    /// Builds and places the controls and wires the three button handlers. The form Name set here
    /// is what OnDataPoint looks for in Application.OpenForms to avoid opening a second copy.
    /// btnClose also carries DialogResult Cancel, which closes the modal dialog on its own.
    /// </summary>
    private void InitializeComponent()
{
    this.btnClose = new System.Windows.Forms.Button();
    this.btnRequestActivation = new System.Windows.Forms.Button();
    this.lblContent = new System.Windows.Forms.Label();
    this.lblMessage = new System.Windows.Forms.Label();
    this.lblActivationCode = new System.Windows.Forms.Label();
    this.lblEmail = new System.Windows.Forms.Label();
    this.txtTransactionID = new System.Windows.Forms.TextBox();
    this.txtEmail = new System.Windows.Forms.TextBox();
	this.BtnTrial = new System.Windows.Forms.Button();

    this.SuspendLayout();
    // 
    // btnClose
    // 
    this.btnClose.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
    this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
    this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.btnClose.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.btnClose.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
    this.btnClose.Location = new System.Drawing.Point(324, 414);
    this.btnClose.Margin = new System.Windows.Forms.Padding(4);
    this.btnClose.Name = "btnClose";
    this.btnClose.Size = new System.Drawing.Size(136, 37);
    this.btnClose.TabIndex = 39;
    this.btnClose.Text = "Close";
    this.btnClose.UseVisualStyleBackColor = false;
    this.btnClose.Click += btnClose_Click;
    // 
    // btnRequestActivation
    // 
    this.btnRequestActivation.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
    this.btnRequestActivation.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
    this.btnRequestActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.btnRequestActivation.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.btnRequestActivation.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
    this.btnRequestActivation.Location = new System.Drawing.Point(282, 139);
    this.btnRequestActivation.Margin = new System.Windows.Forms.Padding(4);
    this.btnRequestActivation.Name = "btnRequestActivation";
    this.btnRequestActivation.Size = new System.Drawing.Size(182, 42);
    this.btnRequestActivation.TabIndex = 38;
    this.btnRequestActivation.Text = "Request Activation";
    this.btnRequestActivation.UseVisualStyleBackColor = false;
    this.btnRequestActivation.Click += btnRequestActivation_Click;
    // 
    // lblContent
    // 
    this.lblContent.AutoSize = true;
    this.lblContent.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.lblContent.Location = new System.Drawing.Point(26, 194);
    this.lblContent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
    this.lblContent.Name = "lblContent";
    this.lblContent.Size = new System.Drawing.Size(434, 170);
    this.lblContent.TabIndex = 37;
    this.lblContent.Text = "Please use your Paypal email address to avoid any delays in license \r\nprocessing.\r\n\r\nYour Activation code" + " is issued to you and is listed in your license email.\r\n\r\nIf the details you submit are for a valid license, the software should\r\nbecome licensed and active in about" + " 30 seconds or less.\r\n\r\nOnce the license is activated, the software will check that the license is\r\nvalid each time you start it up.";
    // 
    // lblMessage
    // 
    this.lblMessage.AutoSize = true;
    this.lblMessage.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.lblMessage.Location = new System.Drawing.Point(26, 150);
    this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
    this.lblMessage.Name = "lblMessage";
    this.lblMessage.Size = new System.Drawing.Size(226, 20);
    this.lblMessage.TabIndex = 36;
    this.lblMessage.Text = "Enter your details and click >>";
    // 
    // lblActivationCode
    // 
    this.lblActivationCode.AutoSize = true;
    this.lblActivationCode.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.lblActivationCode.Location = new System.Drawing.Point(21, 76);
    this.lblActivationCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
    this.lblActivationCode.Name = "lblActivationCode";
    this.lblActivationCode.Size = new System.Drawing.Size(135, 20);
    this.lblActivationCode.TabIndex = 35;
    this.lblActivationCode.Text = "Activation Code:";
    // 
    // lblEmail
    // 
    this.lblEmail.AutoSize = true;
    this.lblEmail.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.lblEmail.Location = new System.Drawing.Point(21, 19);
    this.lblEmail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
    this.lblEmail.Name = "lblEmail";
    this.lblEmail.Size = new System.Drawing.Size(199, 20);
    this.lblEmail.TabIndex = 34;
    this.lblEmail.Text = "Email address from license";
    // 
    // txtTransactionID
    // 
    this.txtTransactionID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.txtTransactionID.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.txtTransactionID.Location = new System.Drawing.Point(21, 99);
    this.txtTransactionID.Margin = new System.Windows.Forms.Padding(4);
    this.txtTransactionID.Name = "txtTransactionID";
    this.txtTransactionID.Size = new System.Drawing.Size(442, 26);
    this.txtTransactionID.TabIndex = 32;
    // 
    // txtEmail
    // 
    this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.txtEmail.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.txtEmail.Location = new System.Drawing.Point(18, 43);
    this.txtEmail.Margin = new System.Windows.Forms.Padding(4);
    this.txtEmail.Name = "txtEmail";
    this.txtEmail.Size = new System.Drawing.Size(442, 26);
    this.txtEmail.TabIndex = 31;
	  this.BtnTrial.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
	  this.BtnTrial.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
	  this.BtnTrial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	  this.BtnTrial.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
	  this.BtnTrial.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
	  this.BtnTrial.Location = new System.Drawing.Point(81, 411);
	  this.BtnTrial.Margin = new System.Windows.Forms.Padding(4);
	  this.BtnTrial.Name = "BtnTrial";
	  this.BtnTrial.Size = new System.Drawing.Size(136, 42);
	  this.BtnTrial.TabIndex = 45;
	  this.BtnTrial.Text = "Request Trial";
	  this.BtnTrial.UseVisualStyleBackColor = false;
	  this.BtnTrial.Click += this.BtnTrial_Click;
    // 
    // frmCustomActivate
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(487, 481);
	this.Controls.Add(this.BtnTrial);
      this.Controls.Add(this.btnClose);
    this.Controls.Add(this.btnRequestActivation);
    this.Controls.Add(this.lblContent);
    this.Controls.Add(this.lblMessage);
    this.Controls.Add(this.lblActivationCode);
    this.Controls.Add(this.lblEmail);
    this.Controls.Add(this.txtTransactionID);
    this.Controls.Add(this.txtEmail);
    this.Font = new System.Drawing.Font("Comic Sans MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "frmCustomActivate";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Load += frmCustomActivate_Load;
    this.ResumeLayout(false);
    this.PerformLayout();
}
}

    }
}
