/*
 * Runs the jobs that reach the outside services and Windows Installer: sign-in and token refresh,
 * the status fetch and its retries, the API key check, starting the update helper, the helper's
 * download and reinstall, and the uninstaller. Each test instance gets its own temp folder. The
 * constructor points TEMP and MSIEXEC_LOG at it, so downloaded packages land there and each
 * installer call shows up as a line of msiexec.log. InstallerCalls waits until that log holds a
 * given number of lines. The Uninstaller alias reaches the separate uninstaller's Program class.
 */
extern alias Uninstaller;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using AutoUpdate;
using DesktopNotifier;
using Xunit;

namespace CaldeNex.Tests
{
    /// <summary>
    /// The jobs that talk to the stand-ins: sign-in, the API key check, the status fetch, the
    /// update helper and Windows Installer.
    /// </summary>
    public class StandInJobTests
    {
        /// <summary>
        /// Product code passed to the helper and expected in every /x removal line.
        /// </summary>
        const string ProductCode = "{71572514-C7E7-4E66-9F19-BE0400AEA028}";
        /// <summary>
        /// The GUID keeps folders apart, since xUnit creates a new instance for each test.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "caldenex-test-" + Guid.NewGuid().ToString("N"));
        readonly string installerLog;

        public StandInJobTests()
        {
            Directory.CreateDirectory(temp);
            installerLog = Path.Combine(temp, "msiexec.log");
            // Environment variables are process-wide, so the most recently constructed instance
            // decides where later calls write.
            Environment.SetEnvironmentVariable("TEMP", temp);
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", installerLog);
        }

        /// <summary>
        /// Waits until the log exists with at least count lines, then returns all of them. Extra
        /// lines are not an error.
        /// </summary>
        string[] InstallerCalls(int count)
        {
            StandIn.WaitFor(() => File.Exists(installerLog) && File.ReadAllLines(installerLog).Length >= count);
            return File.ReadAllLines(installerLog);
        }

        [Fact]
        public void SignInGivesTokensAndUnknownCredentialsGiveNone()
        {
            StandIn.ForgetAccessToken();
            // The stored refresh token is reset, so SignIn cannot refresh and has to go through
            // the device code.
            GeneralUtil.getInstance().ReSetOauthRefreshToken();
            StandIn.SignIn();
            Assert.False(string.IsNullOrEmpty(OAuthService.AccessToken));
            Assert.NotEqual(OAuthService.RefreshToken, GeneralUtil.getInstance().RkeyGeneral.GetValue("REFRESHTOKEN"));

            StandIn.ForgetAccessToken();
            // An unknown refresh token makes the refresh fail and leaves the access token empty,
            // not null.
            GeneralUtil.getInstance().SetOauthRefreshToken("unknown");
            Assert.False(OAuthService.RefreshAuthentication());
            Assert.Equal("", OAuthService.AccessToken);

            // No token has ever been set.
            typeof(OAuthService).GetProperty("AccessToken").SetValue(null, null);
            // With a null token IsAuthenticated is false. The ForgetAccessToken call below puts
            // back an empty token and an expired date.
            using (OAuthService service = new OAuthService())
            {
                Assert.False(service.IsAuthenticated());
            }
            StandIn.ForgetAccessToken();
        }

        [Fact]
        public void TheStatusFetchStoresTheAnswerOrGivesUpAfterRetries()
        {
            StandIn.SignIn();
            // The fetch has finished when this call returns, so DataRcvd and the stored answer can
            // be checked right away.
            new WorkerThread().startBackgroundWork();
            Assert.True(DataReceived.DataRcvd);
            Assert.Contains("\"groups\"", GeneralUtil.getInstance().getCurrentStatusResponse());

            StandIn.ForgetAccessToken();
            GeneralUtil.getInstance().SetOauthRefreshToken("unknown");
            // With no way to refresh, the fetch fails. numberOfTimes equal to 2 shows that it
            // tried twice before setting DataRetrievalErr.
            WorkerThread worker = new WorkerThread();
            worker.startBackgroundWork();
            Assert.False(DataReceived.DataRcvd);
            Assert.True(DataReceived.DataRetrievalErr);
            Assert.Equal(2, worker.numberOfTimes);
        }

        [Fact]
        public void TheApiKeyCheckAcceptsAKnownKeyOnly()
        {
            GeneralUtil util = GeneralUtil.getInstance();
            util.setAPIdetails("");
            // The key checked is taken from util.email. A known key is stored through
            // setAPIdetails.
            util.email = "demo-api-key";
            new WorkerThread().start_API_BackgroundWork();
            Assert.Equal("demo-api-key", util.getAPIdetails());

            util.setAPIdetails("");
            util.email = "unknown-key";
            // An unknown key shows one message box and leaves the stored details null.
            Assert.Equal(new[] { "Your Device Key is invalid" }, StandIn.ClosingMessageBoxes(() => new WorkerThread().start_API_BackgroundWork()));
            Assert.Null(util.getAPIdetails());

            // The service can't be reached: no answer came.
            object serverUrl = util.RkeyGeneral.GetValue("ServerUrl");
            // Nothing listens on port 1 locally, so no answer arrives and nothing is stored.
            // ServerUrl is restored in finally.
            util.RkeyGeneral.SetValue("ServerUrl", "https://localhost:1/");
            try
            {
                util.email = "demo-api-key";
                new WorkerThread().start_API_BackgroundWork();
                Assert.False(DataReceived.DataRcvd);
                Assert.Null(util.getAPIdetails());
            }
            finally
            {
                util.RkeyGeneral.SetValue("ServerUrl", serverUrl);
            }
        }

        [Fact]
        public void TheUpdateCopiesTheHelperAndStartsIt()
        {
            GeneralUtil util = GeneralUtil.getInstance();
            // InstallationDIR points at the test output folder, which holds the helper's files.
            util.RkeyGeneral.SetValue("InstallationDIR", StandIn.BinDir);
            util.uriFrmUtil = "https://downloads.monitorapp.example/deskapp/CaldeNex.msi";
            util.versionFrmUtil = "1.1.0";
            string helperDir = Path.Combine(temp, "CaldeNex");
            Environment.SetEnvironmentVariable("MONO_PATH", helperDir);
            Assert.Empty(StandIn.ClosingMessageBoxes(ExecuteAutoUpdate.ExecuteAutoUpdateEXE));

            // Exactly three files must be copied, compared in name order.
            Assert.Equal(new[] { "AutoUpdate.dll", "DeskAppAutoUpdate.exe", "Logger.dll" }, Directory.GetFiles(helperDir).Select(Path.GetFileName).OrderBy(n => n));
            // Under Mono the helper's process is named mono-sgen: it is found by its command line.
            string helper = null;
            // Scans /proc for a process whose command line contains this test's temp path. The
            // lambda assigns helper while checking, so the found directory is kept when the wait
            // ends.
            StandIn.WaitFor(() => (helper = Directory.GetDirectories("/proc").FirstOrDefault(d => File.Exists(d + "/cmdline") && File.ReadAllText(d + "/cmdline").Contains(temp))) != null);
            Assert.Contains(GeneralUtil.getInstance().uriFrmUtil, File.ReadAllText(helper + "/cmdline"));
            // The /proc directory name is the process id. It is used to kill the helper so it does
            // not outlive the test.
            Process.GetProcessById(int.Parse(Path.GetFileName(helper))).Kill();
        }

        [Fact]
        public void TheHelperDownloadsThenRemovesAndInstalls()
        {
            DownloadClass helper = new DownloadClass("https://downloads.monitorapp.example/deskapp/CaldeNex.msi", "1.1.0", ProductCode);
            helper.DownloadNew();
            // The wait ends on two installer log lines, or earlier if the helper form is disposed.
            StandIn.WaitFor(() => helper.IsDisposed || File.Exists(installerLog) && File.ReadAllLines(installerLog).Length == 2);

            string package = Path.Combine(temp, "CaldeNex", "CaldeNex.msi");
            Assert.Contains("version", File.ReadAllText(package));
            string[] calls = InstallerCalls(2);
            // The installed product is removed first, then the downloaded file is installed, both
            // with /qn.
            Assert.Equal("/x " + ProductCode + " /qn", calls[0]);
            Assert.Equal("/i " + helper.Config.FileName + " /qn", calls[1]);
        }

        [Fact]
        public void AFailedDownloadOrInstallIsReportedAsAFailure()
        {
            DownloadClass helper = new DownloadClass("https://downloads.monitorapp.example/deskapp/missing.msi", "1.1.0", ProductCode);
            // The private controller is taken by reflection to subscribe to its DownloadFailed
            // event.
            UpdateApplicationController controller = (UpdateApplicationController)StandIn.Field(helper, "controller");
            Exception error = null;
            controller.DownloadFailed += (sender, e) => error = e.Error;
            helper.DownloadNew();
            StandIn.WaitFor(() => error != null);
            // A missing package gives an error mentioning 404, and msiexec is never called.
            Assert.Contains("404", error.Message);
            Assert.False(File.Exists(installerLog));

            // Windows Installer can't open the package that never came.
            controller = (UpdateApplicationController)StandIn.Field(new DownloadClass("", "1.1.0", ProductCode), "controller");
            error = null;
            bool success = false;
            controller.UpdateFailed += (sender, e) => error = e.Error;
            controller.UpdateSuccess += (sender, e) => success = true;
            controller.UninstallAndInstall();
            Assert.Equal(2, InstallerCalls(2).Length);
            Assert.NotNull(error);
            Assert.False(success);
        }

        [Fact]
        public void TheUninstallerAsksWindowsInstallerToRemoveTheProduct()
        {
            // The uninstaller's Main is private, static and takes no parameters, so it is invoked
            // by reflection with null. Exactly one removal line is expected.
            typeof(Uninstaller::CaldeNex.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.Equal(new[] { "/x " + ProductCode + " /qn" }, InstallerCalls(1));
        }
    }
}
