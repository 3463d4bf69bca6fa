/*
 * Drives the sign-in window: the user picks a datacentre, may set up a proxy, authenticates and
 * connects. The constructor reads the version, starts a background update check and fills the
 * datacentre list, restoring the saved choice. Connecting goes through connect_button_Click. It
 * saves or clears the proxy settings, disables the controls and refreshes the token. It then runs
 * connectionCheckThread, whose DoWork checks the network and calls ProcessApi, while the form's
 * thread pumps messages until the completion handler sets connectionCheckDone. The fields netVal,
 * networkChecked, successfulLogin and connectionCheckDone carry results between those threads, and
 * proxy settings live in the ProxyKey registry values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using DesktopNotifier;
using Microsoft.Win32;
using System.Collections;
using System.Diagnostics;
using Logger;

namespace CaldeNex
{
    public partial class Login_Form : Form
    {
        private string apiKey;
        /// <summary>
        /// Read from the registry "Version" value in Load_Login, shown in version_label and sent as
        /// the v query parameter by CheckForUpdate.
        /// </summary>
        private string appVersion;
        /// <summary>
        /// Written by the connection worker before networkChecked is set; ProcessApi reads it to
        /// choose between refreshing the token and giving up without a message.
        /// </summary>
        private bool netVal;
        private bool networkChecked;
        /// <summary>
        /// Set by the completion handler on the form's thread; connect_button_Click spins on it and
        /// resets it to false so the next click waits again.
        /// </summary>
        private bool connectionCheckDone = false;
        /// <summary>
        /// Written on the connection worker and read by connect_button_Click once
        /// connectionCheckDone is true, so the completion event orders the write before the read.
        /// </summary>
        private bool successfulLogin = false;
        /// <summary>
        /// Holds the useProxy, serverName, port, proxyUserName and proxyPassword values, written by
        /// ProxyValidation and connect_button_Click and read by LoadProxy and Login_Form_Load.
        /// </summary>
        private RegistryKey ProxyKey = GeneralUtil.getInstance().RkeyProxy;
        /// <summary>
        /// Expanded height of proxy_panel, the same as its designer height;
        /// use_proxy_checkBox_CheckedChanged grows the panel to it.
        /// </summary>
        public int fixedHeight = 170;
        private ToolTip tooltip = new ToolTip();
        private Native_Window Nw = new Native_Window();
        /// <summary>
        /// Runs the network check and ProcessApi off the form's thread; its handlers are attached
        /// in the constructor and it is started only from connect_button_Click.
        /// </summary>
        private BackgroundWorker connectionCheckThread = new BackgroundWorker();
        /// <summary>
        /// Runs CheckForUpdate once, started from Load_Login; the later checks come from the
        /// updateCheck timer.
        /// </summary>
        private BackgroundWorker versionUpdateThread = new BackgroundWorker();
 
        public string E_mail
        {
            // Text of a hidden box, trimmed, unlike the proxy properties below.
            get { return email_textBox.Text.Trim(); }
        }
 
        /// <summary>
        /// These return the raw box text without trimming; ProxyValidation copies them into both
        /// GeneralUtil and the registry.
        /// </summary>
        public string serverName
        {
            get { return server_name_textBox.Text; }
        }

        public string port
        {
            get { return port_textBox.Text; }
        }

        public string proxyUserName
        {
            get { return proxy_username_textBox.Text; }
        }

        public string proxyPassword
        {
            get { return proxy_password_textBox.Text; }
        }

        public Login_Form()
        {
            this.AcceptButton = this.connect_button;
            InitializeComponent();
            CenterToParent();
            // The workers hand their results to this thread through BeginInvoke and Invoke, which
            // need the handle, and the update check can answer before the form is shown.
            CreateHandle();
            // Load_Login starts versionUpdateThread, so its handlers must be attached before the
            // call below or the first check would never run.
            versionUpdateThread.DoWork += new DoWorkEventHandler(versionUpdateThread_DoWork);
            versionUpdateThread.WorkerReportsProgress = true;
            versionUpdateThread.WorkerSupportsCancellation = true;
            versionUpdateThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(vut_RunWorkerCompleted);
            Load_Login();
            email_textBox.SelectionStart = 0;
            tooltip.SetToolTip(this.close_button, "Close");
            // Attached after Load_Login is enough, because this worker starts only from
            // connect_button_Click, which the Load event reaches after construction.
            connectionCheckThread.DoWork += new DoWorkEventHandler(connectionCheckThread_DoWork);
            connectionCheckThread.WorkerReportsProgress = true;
            connectionCheckThread.WorkerSupportsCancellation = true;
            connectionCheckThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(connectionCheckThread_RunWorkerCompleted);

        }

        /// <summary>
        /// Accounts host of the "us" entry, which GetDataCentreConfigs puts first so it is the
        /// fallback selection.
        /// </summary>
        public const string ACCOUNTS_URL = "accounts.signin.example";
        public const string ACCOUNTS_LOCAL_URL = "accounts.signin-local.example";
        public const string CLIENTID = "YOUR_OAUTH_CLIENT_ID";
        public const string DEFAULTACCOUNTSIGNINURL = "https://accounts.signin.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID";

        public const string CLIENTID_PROPERTY = "deskappclient";
        public const string ACCOUNTS_URL_PROPERTY = "accountsurl";
        public const string ACCOUNTS_SIGNIN_URL_PROPERTY = "accountsigninurl";
        /// <summary>
        /// Settings key holding the chosen datacentre code; Load_Login reads it and
        /// cmbDatacentre_SelectedIndexChanged writes it along with the two URL keys.
        /// </summary>
        public const string DATACENTRE_PROPERTY = "dc";
        public const string DEFAULTACCOUNTSURL_PROPERTY = "defaultsigninurl";

        /// <summary>
        /// Builds a fresh array on each call, one entry per region with its code, accounts host,
        /// display name and sign-in URL. Order matters: index 0 is what Load_Login selects when no
        /// stored code matches.
        /// </summary>
        private DataCentreConfig[] GetDataCentreConfigs()
        {
            return new DataCentreConfig[]
            {
                new DataCentreConfig("us", ACCOUNTS_URL,"US (default)", DEFAULTACCOUNTSIGNINURL),
                new DataCentreConfig("eu", "accounts.signin-eu.example","Europe", "https://accounts.signin-eu.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID"),
                new DataCentreConfig("in", "accounts.signin-in.example","India", "https://accounts.signin-in.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID"),
                new DataCentreConfig("au", "accounts.signin-au.example","Australia", "https://accounts.signin-au.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID"),
                new DataCentreConfig("jp", "accounts.signin-jp.example","Japan", "https://accounts.signin-jp.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID"),
                new DataCentreConfig("sa", "accounts.signin-sa.example","Saudi Arabia", "https://accounts.signin-sa.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID"),
                new DataCentreConfig("ca", "accounts.signin-ca.example","Canada", "https://accounts.signin-ca.example/installoauthapp/v1/userverify/YOUR_OAUTH_CLIENT_ID") 
            };
        }

        private void Load_Login()
        {
            appVersion = Convert.ToString(GeneralUtil.getInstance().RkeyGeneral.GetValue("Version"));
            version_label.Text = appVersion;
            // The update check starts before the list is filled; the worker touches controls only
            // through BeginInvoke, so the two do not race on the controls.
            versionUpdateThread.RunWorkerAsync();
            // Convert.ToString turns a missing setting into an empty string, which matches no code
            // and leads to the default branch.
            string storedDatacentre = Convert.ToString(Properties.Settings.Default[DATACENTRE_PROPERTY]);
            cmbDatacentre.Items.Clear();
            DataCentreConfig[] dataCentreConfigs = GetDataCentreConfigs();
            cmbDatacentre.Items.AddRange(dataCentreConfigs);
            DataCentreConfig selectedItem = null;
            // Compares codes exactly; with a stored "in" the India entry is chosen. If codes
            // repeated, the last match would win.
            for (int i = 0; i < dataCentreConfigs.Length; i++)
            {
                if (dataCentreConfigs[i].DC == storedDatacentre)
                {
                    selectedItem = dataCentreConfigs[i];
                }
            }
            if (selectedItem != null)
            {
                // Setting the selection raises SelectedIndexChanged, which writes the entry's code
                // and URLs back to settings and saves them. The index 0 fallback does the same, so
                // a missing setting becomes the "us" entry on the first run.
                cmbDatacentre.SelectedItem = selectedItem;
            }
            else
            {
                cmbDatacentre.SelectedIndex = 0; // default
            }

        }

        public bool CheckForUpdate()
        {
            // The interval is 86400000 ms, which is 24 hours. updateCheck_Tick stops the timer and
            // calls back in here, so the checks repeat once a day. The timer is started on the
            // form's thread, whose messages make it tick, also when versionUpdateThread checks.
            BeginInvoke(new MethodInvoker(updateCheck.Start));
            try
            {
                AgentLog.Instance.Debug("Checking for Update");

                // An empty server URL ends the check with true and no request. The timer was
                // already started above, so another attempt follows after the interval.
                if (string.IsNullOrEmpty(GeneralUtil.getInstance().ServerUrlRegistry()))
                {
                    AgentLog.Instance.CriticalError("Server Url in the registry is empty");
                    return true;
                }

                string strUrl = GeneralUtil.getInstance().ServerUrlRegistry();
                GeneralUtil.getInstance().uriFrmUtil = strUrl;
                strUrl = strUrl + "app/CheckWidgetCompatibility?v=" + appVersion+"&app=deskApp";
                AgentLog.Instance.Debug("URL to check for update -- [" + strUrl + "]");

                // This assignment sets the protocol for the whole process, so every later
                // ServicePointManager request also uses TLS 1.2 only.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The added callback accepts a server certificate only when the default validation
                // reported no policy errors.
                ServicePointManager.ServerCertificateValidationCallback += delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                    {
                      return sslPolicyErrors == SslPolicyErrors.None;
                    };

                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(strUrl);
                wr.Method = "GET";

                // The using blocks dispose the reader, stream and response even when reading
                // throws. A non-success HTTP status makes GetResponse throw WebException, which
                // ends in the catch below and returns false.
                using (HttpWebResponse hwr = (HttpWebResponse)wr.GetResponse())
                using (Stream resStream = hwr.GetResponseStream())
                using (StreamReader sr = new StreamReader(resStream))
                {

                    string strRes = sr.ReadToEnd();

                    // If the parser returns something other than a Hashtable, the cast yields null
                    // and ContainsKey throws, which the catch turns into false.
                    Hashtable jsonObj = JSON_Parsing.JSON_Object_Parsing(strRes) as Hashtable;

                    // Without the "eC" key nothing on the form changes and the method still
                    // returns true.
                    if (jsonObj.ContainsKey("eC"))
                    {
                        string erCode = jsonObj["eC"].ToString();
                        // When "eC" is present, "vN" must be too; a missing one makes ToString
                        // throw, which is caught and returns false.
                        string vname = jsonObj["vN"].ToString();
                        GeneralUtil.getInstance().versionFrmUtil = vname;
                        // Replaces the server URL stored above with the installer download address
                        // for the updater to use.
                        GeneralUtil.getInstance().uriFrmUtil = "https://downloads.monitorapp.example/deskapp/CaldeNex.msi";

                        // The controls belong to the form's thread, so the answer is shown there.
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            // Codes are compared as strings. "1001" shows the update label and
                            // writes UpdateCheck "1", which updateLabel_Click later reads to start
                            // the updater. "1000" and every other code write "0". This runs after
                            // the method has returned true, because BeginInvoke only queues it.
                            if (erCode == "1001")
                            {
                                AgentLog.Instance.Info("Update Available. Latest Version : " + vname);
                                updateLabel.Visible = true;
                                updateLabel.Text = "Update available";
                                Nw.update_pictureBox.Show();
                                Nw.update_pictureBox.Image = Properties.Resources.alert_icon;
                                AppIcon.UpdateAvail = true;
                                GeneralUtil.getInstance().RkeyGeneral.SetValue("UpdateCheck", "1");
                            }
                            else if (erCode == "1000")
                            {
                                AgentLog.Instance.Info("Version Mismatch.The user's application version is higher than the latest version available");
                                updateLabel.Visible = true;
                                updateLabel.Text = "Version Mismatch. Contact support@monitorapp.example";
                                Nw.update_pictureBox.Image = Properties.Resources.alert_icon;
                                GeneralUtil.getInstance().RkeyGeneral.SetValue("UpdateCheck", "0");
                            }
                            else
                            {
                                AgentLog.Instance.Info("No update available");
                                updateLabel.Visible = false;
                                GeneralUtil.getInstance().RkeyGeneral.SetValue("UpdateCheck", "0");  /* to check update between login form and stickyNote*/ 
                                Nw.update_pictureBox.Image = Properties.Resources.alert_icon_normal;
                            }
                        }));
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                // Any failure, from the request or the parsing, is logged and reported as false;
                // versionUpdateThread_DoWork and updateCheck_Tick ignore the value.
                AgentLog.Instance.CriticalError(exp.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception occurred in Update Check {0} - {1}", exp.Message, exp.InnerException != null ? exp.InnerException.Message : "null");
                return false;
            }
        }

        private void Login_Close_PictureBox_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void connect_button_MouseHover(object sender, EventArgs e)
        {
        }

        private void connect_button_MouseLeave(object sender, EventArgs e)
        {
        }

        private void forgot_password_linkLabel_Click(object sender, EventArgs e)
        {
            Process GotoLinkProcess = new Process();
            try
            {
                // UseShellExecute hands the address to the shell, so the default browser opens it;
                // failures are shown to the user and logged.
                GotoLinkProcess.StartInfo.UseShellExecute = true;
                GotoLinkProcess.StartInfo.FileName = "http://www.monitorapp.example/login/forgotpassword.jsp";
                GotoLinkProcess.Start();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Evsavo DeskApp");
                AgentLog.Instance.CriticalError(exp.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception occurred in Connection {0} - {1}", exp.Message, exp.InnerException != null ? exp.InnerException.Message : "null");
            }

        }

        

        private void Proxy_Hide_pictureBox_Click(object sender, EventArgs e)
        {
        }

        private void connect_button_Click(object sender, EventArgs e)
        {
            // Proxy details are checked and saved before anything else. On failure ProxyValidation
            // shows its message and re-enables the form, so returning here leaves the window
            // usable.
            if (use_proxy_checkBox.Checked)
            {
                if (!ProxyValidation()) return;
            }
            else
            {
                GeneralUtil.getInstance().ProxyEnabled = false;
                // RegistryKey.SetValue stores a bool as its string, here "False"; Login_Form_Load
                // compares the stored text with "True".
                ProxyKey.SetValue("useProxy", false);
            }
            // Controls are disabled before the synchronous token refresh below, so a second click
            // cannot start another attempt meanwhile.
            DisableForm();
            // This refreshes the token once here, and ProcessApi on the worker refreshes it again
            // before connecting.
            if (validateGUI())
            {
                connectionCheckThread.RunWorkerAsync();
                // Showing panel1 triggers its Paint handler, which draws the progress bar.
                this.panel1.Visible = true;
                // Pumps UI messages until the worker's completion handler sets connectionCheckDone.
                // This keeps the window and the progress panel responsive while the form waits for
                // the result.
                while (!connectionCheckDone)
                {
                    Application.DoEvents();
                }
                // Reset so that the next attempt waits for its own completion event.
                connectionCheckDone = false;

                // On failure ProcessApi has already hidden panel1 and re-enabled the controls
                // through Invoke. On success the controls stay disabled and the form is hidden.
                if (successfulLogin) 
                {
                    this.Hide();
                    this.Nw.Show();
                    this.Nw.Show_Balloon();
                }

            }
            else
            {
                // A failed refresh only re-enables the controls; no message is shown on this path.
                EnableForm();
            }

        }

        private bool validateGUI()
        {
            // Reports only whether OAuthService.RefreshAuthentication succeeded;
            // connect_button_Click and Login_Form_Load use it as the gate for connecting.
            return OAuthService.RefreshAuthentication();
        }
        
        /// <summary>
        /// Disables the same seven controls that EnableForm enables; a control added to one list
        /// must be added to the other.
        /// </summary>
        private void DisableForm()
        {
            this.connect_button.Enabled = false;
            this.email_textBox.Enabled = false;
            this.proxy_panel.Enabled = false;
            this.rememberMe_checkBox.Enabled = false;
            this.close_button.Enabled = false;
            this.btnAuthenticate.Enabled = false;
            this.cmbDatacentre.Enabled = false;
        }
        private void EnableForm()
        {
            this.connect_button.Enabled = true;
            this.email_textBox.Enabled = true;
            this.proxy_panel.Enabled = true;
            this.rememberMe_checkBox.Enabled = true;
            this.close_button.Enabled = true;
            this.btnAuthenticate.Enabled = true;
            this.cmbDatacentre.Enabled = true; 
        }
        /// <summary>
        /// Runs on the connection worker. It spins until networkChecked is set, which the caller does
        /// just before the call, so the loop falls straight through. Returns true only when the
        /// network check passed and the token refresh succeeded. The controls are changed on the
        /// form's thread, through Invoke.
        /// </summary>
        private bool ProcessApi()
        {
            while (!networkChecked)
            {
            }
            if (netVal)
            {
                Application.DoEvents();
                try
                {
                    // The second refresh; when it succeeds the connection is started and the
                    // method falls through to return true.
                    if (OAuthService.RefreshAuthentication())
                    {
                        this.Nw.startConnection();

                    }
                    else
                    {
                        // Invoke waits for the delegate, so the worker stays blocked until the
                        // message box is closed. Only then does the worker finish and the
                        // completion handler end the wait in connect_button_Click.
                        Invoke(new MethodInvoker(delegate
                        {
                            this.panel1.Hide();
                            MessageBox.Show("Connection failed. Kindly re-authenticate", "Evsavo DeskApp");
                            EnableForm();
                        }));
                        return false;
                    }
                }
                catch (Exception exp)
                {

                    // Exceptions from the refresh or from starting the connection are shown with
                    // their message, and the form is made usable again.
                    Invoke(new MethodInvoker(delegate
                    {
                        this.panel1.Hide();
                        MessageBox.Show(exp.Message, "Evsavo DeskApp - Problem in login");
                        EnableForm();
                    }));
                    return false;
                }

            }
            else
            {
                // Without network the panel is hidden and the controls re-enabled with no message.
                // This undoes the DisableForm that connectionCheckThread_DoWork ran just before.
                Invoke(new MethodInvoker(delegate
                {
                    this.panel1.Hide();
                    EnableForm();
                }));
                return false;
            }




            return true;
        }
        //Proxy Validation

        private bool ProxyValidation()
        {
            if (use_proxy_checkBox.Checked)
            {   //Proxy server name validation
                // A name of only spaces trims to empty and is rejected.
                if (server_name_textBox.Text.Trim() == "" || server_name_textBox.Text == null)
                {
                    MessageBox.Show("Invalid data in Proxy Server Name", "Evsavo DeskApp");
                    this.panel1.Hide();
                    EnableForm();
                    return false;
                }

                // This matches any character other than a digit, so pasted letters are refused too.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[^0-9]");
                // With "8080" nothing matches and the port passes. With "80a0" or "80 80" the
                // match rejects it. An empty box does not match, but the Trim check on the next
                // line rejects it.
                bool regstatus = reg.IsMatch(port_textBox.Text);

                if (port_textBox.Text.Trim() == "" || port_textBox.Text == null || regstatus)
                {
                    MessageBox.Show("Invalid data in Proxy Port Number", "Evsavo DeskApp");
                    this.panel1.Hide();
                    EnableForm();
                    return false;
                }
                else
                {
                    // The keys use the same names as the registry values written below, so
                    // GeneralUtil and the registry receive the same four settings.
                    Hashtable hash = new Hashtable();
                    hash.Add("serverName", serverName);
                    hash.Add("port", port);
                    hash.Add("proxyUserName", proxyUserName);
                    hash.Add("proxyPassword", proxyPassword);
                    GeneralUtil.getInstance().setProxyDetails(hash);
                    GeneralUtil.getInstance().setProxyEnabled(true);
                    ProxyKey.SetValue("useProxy", true);
                    ProxyKey.SetValue("serverName", serverName);
                    ProxyKey.SetValue("port", port);
                    ProxyKey.SetValue("proxyUserName", proxyUserName);
                    // The password is stored as Base64 of its UTF-16 bytes: "ab" becomes bytes 61
                    // 00 62 00 and is stored as "YQBiAA==". LoadProxy passes it to decode_password
                    // to get the text back.
                    ProxyKey.SetValue("proxyPassword", Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(proxyPassword)));
                    return true;
                }
            }
            else
            {
                // Stores the text "false", which Login_Form_Load's comparison with "True" treats
                // as no proxy.
                ProxyKey.SetValue("useProxy", "false");
                GeneralUtil.getInstance().setProxyEnabled(false);
                return true;
            }


        }

        /// <summary>
        /// Returns an empty table when the box is unchecked and null when the stored server name is
        /// empty. The password stays in its stored Base64 form, and a missing registry value makes
        /// ToString throw.
        /// </summary>
        private Hashtable LoadProxyTable()
        {
            Hashtable hash = new Hashtable();
            if (use_proxy_checkBox.Checked)
            {
                object objServer = ProxyKey.GetValue("serverName");
                hash.Add("serverName", objServer.ToString());
                if (objServer.ToString() != "")
                {
                    hash.Add("port", ProxyKey.GetValue("port").ToString());
                    hash.Add("proxyUserName", ProxyKey.GetValue("proxyUserName").ToString());
                    hash.Add("proxyPassword", ProxyKey.GetValue("proxyPassword").ToString());
                }
                else
                {
                    hash = null;
                }
            }
            return hash;
        }
        /// <summary>
        /// Copies the stored proxy settings into the boxes and decodes the password. An empty
        /// stored server name leaves the boxes as they are.
        /// </summary>
        private void LoadProxy()
        {
            if (use_proxy_checkBox.Checked)
            {
                string objServer = ProxyKey.GetValue("serverName").ToString();
                if (objServer != "")
                {
                    object objPort = ProxyKey.GetValue("port");
                    object objUserName = ProxyKey.GetValue("proxyUserName");
                    object objPassword = ProxyKey.GetValue("proxyPassword");
                    server_name_textBox.Text = objServer;
                    port_textBox.Text = objPort.ToString();
                    proxy_username_textBox.Text = objUserName.ToString();
                    object ObjDecodedPassword = DesktopNotifier.GeneralUtil.getInstance().decode_password(objPassword);
                    proxy_password_textBox.Text = ObjDecodedPassword.ToString();

                }
            }
        }
        /// <summary>
        /// Expects all four keys in the table; a missing key returns null and its ToString throws.
        /// The password must be in the stored encoded form.
        /// </summary>
        private void LoadProxyContent(Hashtable proxyHash)
        {
            server_name_textBox.Text = proxyHash["serverName"].ToString();
            port_textBox.Text = proxyHash["port"].ToString();
            proxy_username_textBox.Text = proxyHash["proxyUserName"].ToString();
            object ObjDecodedPassword = DesktopNotifier.GeneralUtil.getInstance().decode_password(proxyHash["proxyPassword"].ToString());
            proxy_password_textBox.Text = ObjDecodedPassword.ToString();
        }
        private bool Email_Validation()
        {
            try
            {
                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Evsavo DeskApp - Problem in Email-Id Validation");
                return false;
            }

        }
        private void use_proxy_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Pixels per animation step; DoEvents in each loop step repaints the panel as it
            // changes size.
            int speed = 2;

            if (!use_proxy_checkBox.Checked)
            {
                // Collapses only when the panel is open, so repeated unchecks do nothing.
                if (proxy_panel.Height > proxy_head_panel.Height)
                {
                    while (proxy_panel.Height > (proxy_head_panel.Height))
                    {
                        Application.DoEvents();
                        proxy_panel.Height -= speed;
                    }
                    // Snaps to the exact head height in case the 2 px steps overshoot. From 170 to
                    // 30 the difference of 140 is even and lands exactly; an odd difference ends 1
                    // px below and is corrected here.
                    proxy_panel.Height = proxy_head_panel.Height;
                    // The collapsed layout below repeats the one in Login_Form_Load; both must
                    // change together.
                    this.Height = 328;
                    connect_button.Location = new Point(333, 186);
                    updateLabel.Location = new Point(20, 193);
                    panel1.Location = new Point(207, 235);
                    login_bottom.Location = new Point(0, 217);
                    login_middle_left.Height = 217;
                    login_middle_right.Height = 217;
                    proxy_head_panel.BorderStyle = BorderStyle.FixedSingle;
                    proxy_panel.BorderStyle = BorderStyle.None;
                    version_label.Location = new Point(335, 235);
                }

            }
            else
            {
                // Expands only from the fully collapsed height, so a panel that is already open is
                // not animated again.
                if (proxy_head_panel.Height == proxy_panel.Height)
                {
                    // The loop runs while the height is at most fixedHeight, so from 30 it goes
                    // 30, 32, ..., 170, then 172 and stops; the next line sets it back to 170.
                    while (proxy_panel.Height <= fixedHeight)
                    {
                        Application.DoEvents();
                        proxy_panel.Height += speed;
                    }
                    proxy_panel.Height = fixedHeight;
                    this.Height = 478;
                    connect_button.Location = new Point(333, 334);
                    updateLabel.Location = new Point(20, 340);
                    panel1.Location = new Point(207, 380);
                    login_bottom.Location = new Point(0, 366);
                    login_middle_left.Height = 366;
                    login_middle_right.Height = 366;
                    proxy_head_panel.BorderStyle = BorderStyle.None;
                    proxy_panel.BorderStyle = BorderStyle.FixedSingle;
                    version_label.Location = new Point(335, 384);
                    // Refills the boxes from the registry, replacing anything typed before the
                    // panel opened.
                    LoadProxy();
                }
            }

        }

        private void close_button_MouseHover(object sender, EventArgs e)
        {
            // These three handlers swap the close image for hover, leave and press.
            close_button.Image = Properties.Resources.close_mover;
        }
        private void close_button_MouseLeave(object sender, EventArgs e)
        {
            close_button.Image = Properties.Resources.DN_Close;
        }
        private void close_button_Click(object sender, EventArgs e)
        {
            close_button.Image = Properties.Resources.close_mpress;
            this.Close();
        }

        private void Login_Form_Load(object sender, EventArgs e)
        {
            // The comparison is with the text that SetValue(true) stores. A missing useProxy value
            // makes GetValue return null and ToString throw here.
            if (ProxyKey.GetValue("useProxy").ToString() == "True")
            {
                // The designer leaves the panel at fixedHeight, so the CheckedChanged raised here
                // skips its expand branch; LoadProxy is therefore called directly.
                this.use_proxy_checkBox.Checked = true;
                LoadProxy();
                // Returning here means the automatic connect below runs only when no proxy is in
                // use.
                return;
            }
            else
            {
               
                connect_button.Image = Properties.Resources.connect_button;
                proxy_panel.Height = proxy_head_panel.Height;
                this.Height = 328;
                connect_button.Location = new Point(333, 186);
                updateLabel.Location = new Point(20, 193);
                panel1.Location = new Point(207, 235);
                login_bottom.Location = new Point(0, 217);
                login_middle_left.Height = 217;
                login_middle_right.Height = 217;
                proxy_head_panel.BorderStyle = BorderStyle.FixedSingle;
                proxy_panel.BorderStyle = BorderStyle.None;
                version_label.Location = new Point(335, 235);
            }
            // Without a proxy, a successful token refresh connects at once as if the button had
            // been clicked.
            if (validateGUI())
            {
                this.connect_button_Click(sender, e);
            }
        }
        private void login_top_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the cursor's offset from the form's corner. With the cursor at (500,300) and
            // the form at (400,250) the offset is (100,50); moving the cursor to (600,320) then
            // puts the form at (500,270).
            GeneralUtil.getInstance().drag = true;
            GeneralUtil.getInstance().mousex = System.Windows.Forms.Cursor.Position.X - this.Left;
            GeneralUtil.getInstance().mousey = System.Windows.Forms.Cursor.Position.Y - this.Top;
        }

        private void login_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (GeneralUtil.getInstance().drag)
            {
                // Validation is switched off while dragging and switched back on in MouseUp.
                this.CausesValidation = false;
                this.Left = System.Windows.Forms.Cursor.Position.X - GeneralUtil.getInstance().mousex;
                this.Top = System.Windows.Forms.Cursor.Position.Y - GeneralUtil.getInstance().mousey;
            }
        }

        private void login_top_MouseUp(object sender, MouseEventArgs e)
        {
            GeneralUtil.getInstance().drag = false;
            this.CausesValidation = true;
        }

        /// <summary>
        /// Runs on the worker thread. networkChecked must be set before ProcessApi, because
        /// ProcessApi waits on it.
        /// </summary>
        public void connectionCheckThread_DoWork(object sender, DoWorkEventArgs e)
        {
            netVal = GeneralUtil.getInstance().CheckInternetConnection();
            if (!netVal)
            {
                // Disables the form through the form's thread; ProcessApi then re-enables it on
                // the no-network path.
                Invoke(new MethodInvoker(DisableForm));
            }
            networkChecked = true;
            if (ProcessApi())
            {
                successfulLogin = true;
            }
            else
            {
                successfulLogin = false;
                // CancelAsync only sets CancellationPending; the method returns right after
                // anyway, and completion still fires.
                connectionCheckThread.CancelAsync();
            }
        }

        public void connectionCheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the form's thread, which started the worker; the DoEvents loop in
            // connect_button_Click delivers it.
            connectionCheckDone = true;
        }
        public void versionUpdateThread_DoWork(object sender, DoWorkEventArgs e)
        {

            // The boolean result is dropped; failures are already logged inside CheckForUpdate.
            CheckForUpdate();
        }

        public void vut_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        public void startApiThread()
        {

            WorkerThread workThread = new WorkerThread();
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // start_API_BackgroundWork returns.
            Thread thread = new Thread(new ThreadStart(workThread.start_API_BackgroundWork));
            thread.Start();

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Animates once per paint: 50 steps from 0 to 98 percent, 100 ms apart, about five
            // seconds. DoEvents in each step keeps the window handling messages. Sizes come from
            // the clip rectangle. With a 108 by 16 clip, the inner width is 99 and step i = 50
            // fills 99 * 50 / 100 = 49 px.
            using (Pen border = new Pen(Color.FromArgb(62, 62, 62)))
            using (Pen frame = new Pen(Color.FromArgb(102, 205, 0)))
            using (SolidBrush fill = new SolidBrush(Color.FromArgb(102, 205, 0)))
            for (int i = 0; i < 100; i = i + 2)
            {

                e.Graphics.DrawRectangle(border, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                e.Graphics.DrawRectangle(frame, (e.ClipRectangle.Left + 4), (e.ClipRectangle.Top + 4), e.ClipRectangle.Width - 9, e.ClipRectangle.Height - 9);


                Rectangle rect = new Rectangle(e.ClipRectangle.Left + 4, e.ClipRectangle.Top + 4, (e.ClipRectangle.Width - 9) * i / 100, e.ClipRectangle.Height - 9);
                e.Graphics.FillRectangle(fill, rect);
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Set in KeyDown, which fires before KeyPress for the same key. Only the top-row digits
        /// and Backspace pass; numpad digits fall outside the D0 to D9 range and are refused.
        /// </summary>
        bool numberKey = false;
        private void port_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            numberKey = false;
            if (((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode == Keys.Back)))
            {
                numberKey = true;
            }
            else
                numberKey = false;

        }

        private void port_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the press handled stops the character reaching the box. Pasted text does not
            // go through here, so ProxyValidation checks the port again.
            if (!numberKey)
                e.Handled = true;
        }

        private void updateLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // "1" is written by CheckForUpdate when an update is available. Any other value
                // opens feedback instead. A missing value makes ToString throw, which is caught
                // and logged.
                string Update = GeneralUtil.getInstance().RkeyGeneral.GetValue("UpdateCheck").ToString();

                if (!string.IsNullOrEmpty(Update) && Update == "1")
                {
                    ExecuteAutoUpdate.ExecuteAutoUpdateEXE();
                }
                else
                {
                    Nw.Feedback_Label_Click(sender, e);
                }
                
            }catch(Exception ex)
            {
                AgentLog.Instance.CriticalError("Problem in update label Click" + ex.Message);
            }

        }

        private void updateCheck_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, and CheckForUpdate queues its restart, so the next tick
            // is a full interval after this check. The request runs on the form's thread here, so
            // the window waits until it returns.
            updateCheck.Stop();
            CheckForUpdate();
        }

        private void btnAuthenticate_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal; Dg_Authenticated stores the tokens during it. A completed
            // dialog leads into the same path as clicking connect.
            OauthCodeDialog dg = new OauthCodeDialog();
            dg.Authenticated += new OauthCodeDialog.OAuthSuccessHandler(Dg_Authenticated);
            dg.ShowDialog();
            if (dg.IsAuthenticationComplete)
            {
                this.connect_button_Click(this, new EventArgs());
            }
            else
            {
                MessageBox.Show("Authentication did not succeed due to one of the following reasons \n1. You signed in with an MSB/BU account. \n2. You did not authenticate with the right account.");
            }
        }

        private void Dg_Authenticated(OAuthService authService)
        {
            AgentLogger.Instance.Log.DebugFormat("Got the tokens.");
            // Copies the static OAuthService values into GeneralUtil for use by the connection
            // code.
            GeneralUtil.getInstance().SetOauthClientId(OAuthService.ClientID);
            GeneralUtil.getInstance().SetOauthClientSecret(OAuthService.ClientSecret);
            GeneralUtil.getInstance().SetOauthRefreshToken(OAuthService.RefreshToken);
            

        }

        private void cmbDatacentre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, and the settings are left as they
            // are. Otherwise the code and both URLs are saved at once, including the selection
            // made during Load_Login.
            DataCentreConfig config = this.cmbDatacentre.SelectedItem as DataCentreConfig;
            if (config != null)
            {
                Properties.Settings.Default[DATACENTRE_PROPERTY] = config.DC;
                Properties.Settings.Default[ACCOUNTS_URL_PROPERTY] = config.AccountsURL;
                Properties.Settings.Default[DEFAULTACCOUNTSURL_PROPERTY] = config.AccountsSignInURL;
                Properties.Settings.Default.Save();
            }
        }
    }
}
