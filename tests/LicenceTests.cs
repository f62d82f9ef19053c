/*
 * Exercises MeanRenko's licence handling: the encrypted XML cache at Host.CachePath, the online
 * check against the Sheets stub that refuses every request, and the activation and trial dialogs,
 * with Host.Run playing the user and collecting what was shown and printed. Tests that write the
 * cache delete it in finally. Tests that need a known licence state set the static
 * Is_Valid_License flag through Host first, because both the file and the flag outlive a single
 * test. The assembly disables parallel runs, so tests never share them at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.BarsTypes;
using Xunit;

// The Google credential that the vendor installs beside NinjaTrader's data, so that the online check
// reaches the sheet (the licence server's stand-in, which refuses every request).
public class SheetCredential : IDisposable
{
    static readonly string Path = System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "templates", "MyResources", "YOUR_SERVICE_ACCOUNT_KEY.json");

    /// <summary>
    /// The folders are created first because WriteAllText fails when the directory is missing, and
    /// the JSON has the fields of a Google authorized_user credential.
    /// </summary>
    public SheetCredential()
    {
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
        File.WriteAllText(Path, "{\"type\":\"authorized_user\",\"client_id\":\"test\",\"client_secret\":\"test\",\"refresh_token\":\"test\"}");
    }

    /// <summary>
    /// Removes the file after the class's last test, so it does not stay in the user data folder.
    /// </summary>
    public void Dispose()
    {
        File.Delete(Path);
    }
}

/// <summary>
/// IClassFixture builds one SheetCredential before the class's first test and disposes it after the
/// last, so the credential file exists through every test here.
/// </summary>
public class LicenceTests : IClassFixture<SheetCredential>
{
    /// <summary>
    /// A refused online check prints a fixed prefix followed by the message of the exception that
    /// the Sheets stub's Execute throws.
    /// </summary>
    const string Refused = "Error retrieving license data: The licence server refused the request.";
    static readonly DateTime Day1 = new DateTime(2026, 12, 10, 9, 30, 0);

    /// <summary>
    /// Writes the cache by hand in the three-element layout so that a test can choose the expiry,
    /// which WriteXMLInfo does not take; each value is encrypted with MeanRenko's own routine.
    /// </summary>
    static void WriteCache(DateTime expiry, string email, string code)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Host.CachePath));
        // The expiry goes through ToShortDateString, so it follows the current culture's short
        // date pattern.
        File.WriteAllText(Host.CachePath, "<JHHGF248E3F78><N8B6hZ2DqR>" + MeanRenko.EncryptPlainTextToCipherText(expiry.ToShortDateString())
            + "</N8B6hZ2DqR><J4vT2zC9pX>" + MeanRenko.EncryptPlainTextToCipherText(email)
            + "</J4vT2zC9pX><P3yL8wX5sK>" + MeanRenko.EncryptPlainTextToCipherText(code) + "</P3yL8wX5sK></JHHGF248E3F78>");
    }

    static bool CheckExpiryXML(MeanRenko renko)
    {
        return (bool)typeof(MeanRenko).GetMethod("CheckExpiryXML", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(renko, null);
    }

    /// <summary>
    /// Reads a private string field by name, to see what CheckExpiryXML loaded from the cache.
    /// </summary>
    static string Field(MeanRenko renko, string name)
    {
        return (string)typeof(MeanRenko).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renko);
    }

    [Fact]
    public void ValidCacheLetsTheFirstDataPointBuildBars()
    {
        try
        {
            // The flag is cleared after WriteXMLInfo writes the cache, so only the cache can let
            // the ticks build bars.
            Host.WriteXMLInfo("user@example.com", "KN0LSH8EO3O1329ZCG9D");
            Host.IsValidLicense = false;
            MeanRenko renko = Host.Configured();
            Bars bars = Host.NewBars();
            List<string> shown;
            string[] printed;
            Host.Run(() => Host.Feed(renko, bars, Day1, 100, 100.5), out shown, out printed);

            Assert.Empty(shown);
            // Both prices become bars: the first brick and the up brick to 100.5 seen in
            // BarsTests.
            Assert.Equal(2, bars.Count);
        }
        finally
        {
            File.Delete(Host.CachePath);
        }
    }

    [Fact]
    public void ExpiredCacheIsCheckedOnlineRefusedAndOpensTheActivationDialogOnce()
    {
        try
        {
            // An expiry of yesterday makes the cache inactive, so the licence has to be checked
            // online.
            WriteCache(DateTime.Now.AddDays(-1), "user@example.com", "KN0LSH8EO3O1329ZCG9D");
            Host.IsValidLicense = false;
            MeanRenko renko = Host.Configured();
            Bars bars = Host.NewBars();
            List<string> shown;
            string[] printed;
            // Three ticks are fed, yet shown holds a single form name, so the activation dialog
            // opened once rather than once per tick.
            Host.Run(() => Host.Feed(renko, bars, Day1, 100, 100.5, 101), out shown, out printed);

            // without a network there is no online check and no dialog
            bool network = NetworkInterface.GetIsNetworkAvailable();
            Assert.Equal(network ? new[] { "frmCustomActivate" } : new string[0], shown);
            Assert.Equal(network ? new[] { Refused, "License not found!" } : new string[0], printed);
            Assert.Equal(0, bars.Count);
            Assert.False(Host.IsValidLicense);
        }
        finally
        {
            File.Delete(Host.CachePath);
        }
    }

    [Fact]
    public void CacheHoldsEncryptedExpiryEmailAndCodeAndReadsThemBack()
    {
        try
        {
            Host.WriteXMLInfo("first@example.com", "first-code");
            // The second write replaces the first, and the assertions below find neither the email
            // nor the code as plain text in the file.
            Host.WriteXMLInfo("user@example.com", "KN0LSH8EO3O1329ZCG9D");
            string xml = File.ReadAllText(Host.CachePath);
            Assert.DoesNotContain("user@example.com", xml);
            Assert.DoesNotContain("KN0LSH8EO3O1329ZCG9D", xml);

            MeanRenko renko = Host.Configured();
            // A fresh instance reads the latest pair back into its private fields.
            Assert.True(CheckExpiryXML(renko));
            Assert.Equal("user@example.com", Field(renko, "EmailAxfndd"));
            Assert.Equal("KN0LSH8EO3O1329ZCG9D", Field(renko, "Codf4H6tcode"));
        }
        finally
        {
            File.Delete(Host.CachePath);
        }
    }

    [Fact]
    public void CacheIsInactiveFromItsExpiryDayAndABrokenOneSaysWhy()
    {
        try
        {
            MeanRenko renko = Host.Configured();
            // An expiry of today already counts as inactive, and only tomorrow's is accepted.
            WriteCache(DateTime.Now, "user@example.com", "code");
            Assert.False(CheckExpiryXML(renko));
            WriteCache(DateTime.Now.AddDays(1), "user@example.com", "code");
            Assert.True(CheckExpiryXML(renko));

            // A value that cannot be decoded from Base64 gives false and one printed line from the
            // MessageBox stub, which Host.Run captures.
            File.WriteAllText(Host.CachePath, "<JHHGF248E3F78><N8B6hZ2DqR>not base64!</N8B6hZ2DqR></JHHGF248E3F78>");
            List<string> shown;
            string[] printed;
            bool active = true;
            Host.Run(() => active = CheckExpiryXML(renko), out shown, out printed);
            Assert.False(active);
            Assert.StartsWith("Error: ", Assert.Single(printed));
        }
        finally
        {
            File.Delete(Host.CachePath);
        }
    }

    [Theory]
    [InlineData("", "KN0LSH8EO3O1329ZCG9D", new string[0])]
    [InlineData("user@example.com", "", new string[0])]
    [InlineData("user@@example", "KN0LSH8EO3O1329ZCG9D", new[] { "Invalid email address." })]
    [InlineData("user@example.com", "KN0LSH8EO3O1329ZCG9D", new[] { Refused, "License not found!" })]
    public void OnlineCheckIsRefused(string email, string code, string[] expected)
    {
        List<string> shown;
        string[] printed;
        bool valid = true;
        Host.Run(() => valid = MeanRenko.ValidateLicense(email, code, "Turning_Points_Indicator"), out shown, out printed);

        // An empty email or code gives false with nothing printed, a malformed email is stopped
        // with one message, and a well-formed pair is refused by the server and then reported as
        // not found.
        Assert.False(valid);
        Assert.Equal(expected, printed);
    }

    [Theory]
    [InlineData("user@example.com", "KN0LSH8EO3O1329ZCG9D", new[] { "frmCustomActivate", "License not found!" }, new[] { Refused, "License not found!" })]
    [InlineData("", "KN0LSH8EO3O1329ZCG9D", new[] { "frmCustomActivate", "Please enter the email address from your license email" }, new string[0])]
    [InlineData("user@example.com", "", new[] { "frmCustomActivate", "Please paste the activation code from your license email" }, new string[0])]
    public void ActivationDialogRequestsActivation(string email, string code, string[] expectedShown, string[] expectedPrinted)
    {
        Host.IsValidLicense = false;
        var form = new MeanRenko.frmCustomActivate(Host.Configured());
        List<string> shown;
        string[] printed;
        // The first step fills the email and transaction ID boxes and presses the request button,
        // and the second closes the dialog; an empty field is answered by a Windows Forms message
        // box that shown records, with nothing printed.
        Host.Run(() => form.ShowDialog(), out shown, out printed,
            Host.Click("btnRequestActivation", "txtEmail", email, "txtTransactionID", code),
            Host.Click("btnClose"));

        Assert.Equal(expectedShown, shown);
        Assert.Equal(expectedPrinted, printed);
        Assert.False(Host.IsValidLicense);
    }

    [Fact]
    public void ActivationDialogOpensTheTrialRequest()
    {
        var form = new MeanRenko.frmCustomActivate(Host.Configured());
        List<string> shown;
        string[] printed;
        // BtnTrial opens frmRequestTrial on top; with no steps left, Host.Run closes it and then
        // the activation dialog.
        Host.Run(() => form.ShowDialog(), out shown, out printed, Host.Click("BtnTrial"));

        Assert.Equal(new[] { "frmCustomActivate", "frmRequestTrial" }, shown);
        // Closing the trial dialog without a request leaves the activation dialog's email box
        // empty.
        Assert.Equal("", form.Controls["txtEmail"].Text);
    }

    [Theory]
    [InlineData("user@@example", "Invalid email address.")]
    [InlineData("user@example.com", "You are not eligible to request another trial. For assistance, please contact support at support@sample-vendor.example.")]
    public void TrialRequestIsRefused(string email, string expected)
    {
        var form = new MeanRenko.frmRequestTrial();
        List<string> shown;
        string[] printed;
        DialogResult result = DialogResult.None;
        Host.Run(() => result = form.ShowDialog(), out shown, out printed, Host.Click("btnRequestTrial", "txtClientEmail", email));

        Assert.Equal(expected, printed.Last());
        // Neither email gets a trial: SentEmail stays null and the dialog does not end with OK.
        Assert.NotEqual(DialogResult.OK, result);
        Assert.Null(form.SentEmail);
    }

    [Fact]
    public void DeviceIdIsTheFirstMacAddressOfAnInterfaceThatIsUp()
    {
        // The expected ID is built the same way: interfaces in the order the system lists them,
        // only those that are up, the first non-empty MAC string, or an empty string when there is
        // none.
        string mac = NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.OperationalStatus == OperationalStatus.Up)
            .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault(address => address != "") ?? "";
        Assert.Equal(mac, MeanRenko.GetUniqueDeviceID());
    }

    [Fact]
    public void DecryptGivesBackWhatEncryptMade()
    {
        string cipher = MeanRenko.EncryptPlainTextToCipherText("user@example.com");
        Assert.NotEqual("user@example.com", cipher);
        Assert.Equal("user@example.com", MeanRenko.DecryptCipherTextToPlainText(cipher));
    }
}
