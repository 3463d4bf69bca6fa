/*
 * Dialog that drives the interactive login. On load it requests a user code through OAuthService,
 * shows it, and starts a one-second timer that counts a 600-step progress bar down. Every tenth
 * tick it polls with the device code. A 2xx poll reply marks the login complete, raises
 * Authenticated with the same service instance and closes the dialog. When the bar reaches zero a
 * new code is requested and the countdown restarts. Closing stops the timer and disposes the
 * service, so Authenticated handlers must finish using it before they return.
 */
using Logger;
using CaldeNex.Properties;
using System;
using System.Windows.Forms;

namespace CaldeNex
{
    public partial class OauthCodeDialog : Form
    {
        private OAuthService authService;

        Timer timer = new Timer();
        public string UserCode { get; private set; }
        private string DeviceCode { get; set; }
        public bool IsAuthenticationComplete { get; set; }

        public delegate void OAuthSuccessHandler(OAuthService authService);
        public event OAuthSuccessHandler Authenticated;

        public OauthCodeDialog()
        {
            InitializeComponent();

            // Constructing the service may already refresh a token from stored credentials, before
            // this dialog's logger is attached.
            authService = new OAuthService();
            authService.LoggableEvent += this.AuthService_LoggableEvent;
            // Placeholder codes, used until Reauthenticate replaces them.
            this.UserCode = this.DeviceCode = "000000";
            IsAuthenticationComplete = false;
        }

        void AuthService_LoggableEvent(string message, string sender)
        {
            AgentLogger.Instance.Log.InfoFormat("{0} has sent {1}", sender, message);
        }

        private void codeValidityProgressBar_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Codes shorter than six characters are shown as a message instead of the code.
        /// </summary>
        private string FormatDeviceCode(string deviceCode)
        {
            if (deviceCode.Length < 6)
            {
                return "Invalid Code";
            }
            return deviceCode;
        }

        /// <summary>
        /// An empty or missing init list shows a message box and closes the dialog. Otherwise the
        /// first entry supplies both the user and device codes.
        /// </summary>
        private void Reauthenticate()
        {
            VerifyInitResponse initResponse = authService.Authenticate();
            if (initResponse != null && initResponse.init != null && initResponse.init.Length > 0)
            {
                this.UserCode = initResponse.init[0].user_code;
                this.DeviceCode = initResponse.init[0].device_code;
            }
            else
            {
                MessageBox.Show("Please contact support@vendor.example for more assistance.", "Authentication Failure!");
                this.Close();
            }
        }
        private void OauthCodeDialog_Load(object sender, EventArgs e)
        {
            // 600 one-second ticks give each code a display window of about ten minutes.
            codeValidityProgressBar.Value = 600;
            timer.Enabled = true;
            timer.Interval = 1000;
            timer.Tick += t_Tick;
            timer.Start();
            // The ?? fallback applies only when the setting lookup returns null.
            accountsLinkLabel.Text = Convert.ToString(Settings.Default["defaultsigninurl"] ?? "https://accounts.vendor.example/installoauthapp/v1/userverify/system.DeskApp");
            this.Reauthenticate();
            this.tbCodeForOAuth.Text = FormatDeviceCode(UserCode);
        }

        private void t_Tick(object sender, EventArgs e)
        {
            if (codeValidityProgressBar.Value > 0)
            {
                codeValidityProgressBar.Value -= 1;
                // Polls at values 590, 580 and so on down to 0, roughly every ten seconds.
                if (codeValidityProgressBar.Value % 10 == 0)
                {
                    VerifyPollResponse pollResponse = authService.FetchData(DeviceCode);
                    if (pollResponse != null && pollResponse.status_code >= 200 && pollResponse.status_code <= 299)
                    {
                        this.IsAuthenticationComplete = true;
                        Authenticated(authService);
                        // Stopping the timer prevents further polls. FormClosed then stops it
                        // again and disposes the service.
                        timer.Enabled = false;
                        timer.Stop();
                        this.Close();
                    }
                }
            }
            else
            {
                // Reached on the tick after the bar hits zero: the bar is reset, and a new code is
                // fetched and displayed.
                codeValidityProgressBar.Value = 600;
                Reauthenticate();
                this.tbCodeForOAuth.Text = FormatDeviceCode(UserCode);
            }
        }

        private void OauthCodeDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            authService.Dispose();
        }

        private void tbCodeForOAuth_TextChanged(object sender, EventArgs e)
        {
            // Wired to Click, DoubleClick and TextChanged, so showing a new code also copies it to
            // the clipboard.
            Clipboard.SetText(tbCodeForOAuth.Text);
            tooltipCode.Show("Code copied", this.tbCodeForOAuth, 2000);
        }

        private void tooltipCode_Popup(object sender, PopupEventArgs e)
        {

        }

        private void tbCodeForOAuth_MouseDown(object sender, MouseEventArgs e)
        {
            Clipboard.SetText(tbCodeForOAuth.Text);
            tooltipCode.Show("Code copied to clipboard", this.tbCodeForOAuth, 2000);
        }

        private void accountsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking the link copies the address instead of opening a browser.
            Clipboard.SetText(accountsLinkLabel.Text);
            tooltipCode.Show("Link copied to clipboard", this.accountsLinkLabel, 2000);
        }
    }
}
