/*
 * Drives the login form through its private controls and the shared registry: the version update
 * check, the update worker and its timer, the data-centre choice and the proxy settings. Each test
 * builds a fresh Login_Form, reads private fields by name with StandIn.Field, and waits with
 * StandIn.WaitFor while the message loop runs. Several tests put back in finally blocks, or by
 * reselecting, the registry and settings values they change, because GeneralUtil's keys are shared
 * by every test in the run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DesktopNotifier;
using Microsoft.Win32;
using Xunit;

namespace CaldeNex.Tests
{
    public class LoginFormTests
    {
        /// <summary>
        /// Both keys come from the GeneralUtil singleton, so the test reads UpdateCheck and
        /// useProxy through the same keys the form writes.
        /// </summary>
        readonly RegistryKey general = GeneralUtil.getInstance().RkeyGeneral;
        readonly RegistryKey proxy = GeneralUtil.getInstance().RkeyProxy;

        /// <summary>
        /// Looks up a private control field by its designer name and casts it to Control.
        /// </summary>
        static Control Control(Login_Form form, string name)
        {
            return (Control)StandIn.Field(form, name);
        }

        /// <summary>
        /// Stores the version, opens a form, checks that the form shows that version, then waits
        /// until the update check fills updateLabel and returns that text. The form is disposed on
        /// return.
        /// </summary>
        static string CheckForUpdate(string version)
        {
            GeneralUtil.getInstance().RkeyGeneral.SetValue("Version", version);
            using (Login_Form form = new Login_Form())
            {
                Assert.Equal(version, Control(form, "version_label").Text);
                // updateLabel starts empty and is filled asynchronously, so empty text means the
                // answer has not come yet. WaitFor fails after its default timeout.
                StandIn.WaitFor(() => form.updateLabel.Text != "");
                return form.updateLabel.Text;
            }
        }

        [Fact]
        public void TheUpdateCheckSendsTheInstalledVersion()
        {
            // The installed value is saved first, because CheckForUpdate overwrites Version in the
            // shared key.
            object installed = general.GetValue("Version");
            try
            {
                // Version 1.0.0 gets the update offer and sets UpdateCheck to "1". Version 99.0.0
                // gets the mismatch message and sets it to "0".
                Assert.Equal("Update available", CheckForUpdate("1.0.0"));
                Assert.Equal("1", general.GetValue("UpdateCheck"));
                Assert.Equal("Version Mismatch. Contact support@monitorapp.example", CheckForUpdate("99.0.0"));
                Assert.Equal("0", general.GetValue("UpdateCheck"));
            }
            finally
            {
                // Runs even when an assertion above fails, so later tests see the original
                // version.
                general.SetValue("Version", installed);
            }
        }

        /// <summary>
        /// Runs the action with the framework refusing control changes from another thread.
        /// </summary>
        static void OnTheFormsThreadOnly(Action action)
        {
            // While this is true, touching a control from a thread other than the one that created
            // it throws InvalidOperationException. The test therefore fails if the worker's
            // completion or the timer work runs off the forms thread.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                action();
            }
            finally
            {
                // Set back to false rather than to the earlier value, so the check does not carry
                // into later tests.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        [Fact]
        public void TheUpdateWorkerShowsItsAnswerAndStartsTheDailyTimerOnTheFormsThread()
        {
            StandIn.ForgetAccessToken();
            GeneralUtil.getInstance().SetOauthRefreshToken("");
            OnTheFormsThreadOnly(() =>
            {
                using (Login_Form form = new Login_Form())
                {
                    form.Show();
                    BackgroundWorker worker = (BackgroundWorker)StandIn.Field(form, "versionUpdateThread");
                    Timer timer = (Timer)StandIn.Field(form, "updateCheck");
                    // Waits for the form's own first check to finish and its timer to start, so
                    // the run below is the only one observed.
                    StandIn.WaitFor(() => !worker.IsBusy && timer.Enabled);
                    // The timer is stopped and given a 100 ms interval so that a tick can happen
                    // within WaitFor's limit. The extra handler counts ticks.
                    timer.Stop();
                    timer.Interval = 100;
                    int ticks = 0;
                    timer.Tick += delegate { ticks++; };
                    // Emptying the label lets the wait below tell the new answer apart from the
                    // first one.
                    form.updateLabel.Text = "";

                    worker.RunWorkerAsync();
                    // Passes only if the label gets the answer and the stopped timer was started
                    // again, since a tick is needed.
                    StandIn.WaitFor(() => form.updateLabel.Text == "Update available" && ticks > 0);
                    // Puts back a long interval before the form is disposed.
                    timer.Interval = 86400000;
                }
            });
        }

        [Fact]
        public void TheDataCentreChoiceIsSavedAndSelectedAgain()
        {
            using (Login_Form form = new Login_Form())
            {
                // Selecting index 1 saves that centre's code and accounts host to
                // Properties.Settings at once, with no connect click.
                ComboBox centres = (ComboBox)Control(form, "cmbDatacentre");
                centres.SelectedIndex = 1;
                Assert.Equal("eu", Properties.Settings.Default.dc);
                Assert.Equal("accounts.signin-eu.example", Properties.Settings.Default.accountsurl);
                // A second form built while the first is still open reads the saved setting and
                // preselects the same centre.
                using (Login_Form next = new Login_Form())
                {
                    Assert.Equal("eu", ((DataCentreConfig)((ComboBox)Control(next, "cmbDatacentre")).SelectedItem).DC);
                }
                // Reselecting index 0 returns the settings to "us" for later tests. The assertion
                // after disposal checks that this held.
                centres.SelectedIndex = 0;
            }
            Assert.Equal("us", Properties.Settings.Default.dc);
        }

        [Fact]
        public void AProxyIsRefusedWithoutServerOrPortAndKeptWhenValid()
        {
            StandIn.ForgetAccessToken();
            GeneralUtil.getInstance().SetOauthRefreshToken("");
            try
            {
                using (Login_Form form = new Login_Form())
                {
                    ((CheckBox)Control(form, "use_proxy_checkBox")).Checked = true;
                    // connect_button_Click is private, so it is invoked by reflection with the
                    // form as sender.
                    Action connect = () => StandIn.Call(form, "connect_button_Click", form, EventArgs.Empty);
                    // With the proxy box ticked and no server name, the click shows one message
                    // box, which ClosingMessageBoxes records and closes.
                    Assert.Equal(new[] { "Invalid data in Proxy Server Name" }, StandIn.ClosingMessageBoxes(connect));
                    Control(form, "server_name_textBox").Text = "proxy.local";
                    // "31:28" is not a plain number, so the server check passes and the port check
                    // fails.
                    Control(form, "port_textBox").Text = "31:28";
                    Assert.Equal(new[] { "Invalid data in Proxy Port Number" }, StandIn.ClosingMessageBoxes(connect));
                    // A refused proxy leaves the button enabled and useProxy still "False".
                    Assert.True(Control(form, "connect_button").Enabled);
                    Assert.Equal("False", proxy.GetValue("useProxy"));

                    Control(form, "port_textBox").Text = "3128";
                    Control(form, "proxy_username_textBox").Text = "bob";
                    Control(form, "proxy_password_textBox").Text = "s3cret";
                    // With a server, a numeric port and credentials, no box appears and the port
                    // reaches the stored proxy details.
                    Assert.Empty(StandIn.ClosingMessageBoxes(connect));
                    Assert.Equal("3128", GeneralUtil.getInstance().getProxyDetails()["port"]);
                }
                // A new form, once shown, must present the saved proxy server, user name and
                // password.
                using (Login_Form next = new Login_Form())
                {
                    next.Show();
                    Assert.True(((CheckBox)Control(next, "use_proxy_checkBox")).Checked);
                    Assert.Equal("proxy.local", Control(next, "server_name_textBox").Text);
                    Assert.Equal("bob", Control(next, "proxy_username_textBox").Text);
                    Assert.Equal("s3cret", Control(next, "proxy_password_textBox").Text);
                }
            }
            finally
            {
                // Clears the proxy in GeneralUtil and empties its registry values, so later forms
                // start without one.
                GeneralUtil.getInstance().setProxyEnabled(false);
                proxy.SetValue("useProxy", "False");
                foreach (string name in new[] { "serverName", "port", "proxyUserName", "proxyPassword" })
                {
                    proxy.SetValue(name, "");
                }
            }
        }
    }
}
