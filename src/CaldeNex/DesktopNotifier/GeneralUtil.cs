/*
 * Keeps one process-wide object for session state: the API key, the last status, proxy settings,
 * the old and new status tables, the down-reason table and the window-drag state. It also checks
 * connectivity and stores OAuth values in the registry. Both registry keys are opened under HKLM
 * with write access when the singleton is first built, and Dispose closes them. Every get/set pair
 * stores and returns the field as it is. The setters for the hashtables ignore null, so a stored
 * table cannot be cleared through them.
 */
using System;
using System.Collections;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Web.UI;
using Microsoft.Win32;

namespace DesktopNotifier
{
    /// <summary>
    /// Our own general util.
    /// </summary>
    public class GeneralUtil : IDisposable
    {
        /// <summary>
        /// getInstance creates this lazily on first use and returns it from then on.
        /// </summary>
        public static GeneralUtil gu;
        private string API_Key = string.Empty;
        private string CurrentStatusResponse = string.Empty;
        public bool MinimizeToTray = true;
        public bool PlaySoundCheck = true;
        public string email = string.Empty;
        public string passwd = string.Empty;
        private bool isLogOutClicked = false;
        /// <summary>
        /// isServerReachable reads the keys serverName, port, proxyUserName and proxyPassword from
        /// this table.
        /// </summary>
        public Hashtable ProxyDetails = null;
        public bool ProxyEnabled = false;
        internal string serverUrl = string.Empty;
        /// <summary>
        /// OpenSubKey returns null when the key is absent, so a missing key shows up later as a
        /// NullReferenceException in the methods that use it.
        /// </summary>
        public RegistryKey RkeyGeneral = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\General", true);
        public RegistryKey RkeyProxy = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\Proxy", true);
        /// <summary>
        /// uriFrmUtil, versionFrmUtil and productcodeFrmUtil become, in that order, the three
        /// quoted arguments given to the update helper.
        /// </summary>
        public string uriFrmUtil = string.Empty;
        public string versionFrmUtil = string.Empty;
        public string productcodeFrmUtil = "{71572514-C7E7-4E66-9F19-BE0400AEA028}";
        public const string CLIENTID = "CLIENTID";
        public const string CLIENTSECRET = "CLIENTSECRET";
        public const string REFRESHTOKEN = "REFRESHTOKEN";
        /// <summary>
        /// The character shift that EncryptString and DecryptString apply to the OAuth values in
        /// the registry.
        /// </summary>
        public const int REGISTRYCODE = 2;

        


        public static GeneralUtil getInstance()
        {
            if (gu == null)
            {
                gu = new GeneralUtil();
            }
            return gu;
        }

        public void setAPIdetails(string api)
        {
            API_Key = api;
        }

        /// <summary>
        /// Null and empty are both reported as null.
        /// </summary>
        public string getAPIdetails()
        {
            if (API_Key == null || API_Key == "")
            {
                return null;
            }
            return API_Key;
        }

        /// <summary>
        /// Throws if ServerUrl is not set, because GetValue returns null. On success it also caches
        /// the value in serverUrl.
        /// </summary>
        internal string ServerUrlRegistry()
        {
            serverUrl = RkeyGeneral.GetValue("ServerUrl").ToString();
            return serverUrl;
        }

        /// <summary>
        /// Reads the Base64 text as UTF-16 little-endian bytes (Encoding.Unicode). It throws on
        /// invalid Base64, or if pass is not a string.
        /// </summary>
        internal object decode_password(object pass)
        {
            byte[] b = Convert.FromBase64String((string)pass);

            string decoded = System.Text.Encoding.Unicode.GetString(b);

            return decoded;
        }

        internal void setCurrentStatusResponse(string currentStatus)
        {
            this.CurrentStatusResponse = currentStatus;
        }
        public string getCurrentStatusResponse()
        {
            if (this.CurrentStatusResponse == null)
            {
                return null;
            }
            return this.CurrentStatusResponse;
        }

        public Hashtable getProxyDetails()
        {
            if (this.ProxyDetails == null)
            {
                return null;
            }
            return this.ProxyDetails;
        }
        public void setProxyDetails(Hashtable table)
        {
            this.ProxyDetails = table;
        }
        
        /// <summary>
        /// Overwrites the three stored OAuth values with empty strings, so the GetOauth methods
        /// then return "". Nothing in this class sets the flag back to false.
        /// </summary>
        public void setLogOutClicked()
        {
            isLogOutClicked = true;
            ReSetOauthClientId();
            ReSetOauthClientSecret();
            ReSetOauthRefreshToken();
        }

        public bool getLogOutClicked()
        {
            return isLogOutClicked;
        }

        ~GeneralUtil()
        {
            
        }

        public void setProxyEnabled(bool status)
        {
            this.ProxyEnabled = status;
        }
        public bool getProxyEnabled()
        {
            return this.ProxyEnabled;
        }
        //objects to hold the status result
        public Hashtable oldTable = null;

        public Hashtable newTable = null;

        public Hashtable getOldHashtable()
        {
            if (this.oldTable == null)
            {
                return null;
            }
            return this.oldTable;
        }

        public Hashtable getNewHashtable()
        {
            if (this.newTable == null)
            {
                return null;
            }
            return this.newTable;
        }

        public void setOldHashTable(Hashtable h)
        {
            if (h != null)
            {
                this.oldTable = h;
            }
        }

        public void setNewHashTable(Hashtable h)
        {
            if (h != null)
            {
                this.newTable = h;
            }
        }

        //objects to hold the down reason
        private Hashtable newTableDReason = null;
        public Hashtable getNewHashtableDReason()
        {
            if (this.newTableDReason == null)
            {
                return null;
            }
            return this.newTableDReason;
        }

        internal void setNewHashTableDReason(Hashtable downHash1)
        {
            if (downHash1 != null)
            {
                this.newTableDReason = downHash1;
            }
        }

        //Dragging the window
        internal bool drag;
        internal int mousex;
        internal int mousey;

        /// <summary>
        /// Checks the local network first, then makes a live request. Only the first failure shows
        /// a message here; isServerReachable shows its own. The result is true only when both
        /// checks pass.
        /// </summary>
        public bool CheckInternetConnection()
        {
            try
            {
                if (!isConnectedtoInterNet())
                {
                    MessageBox.Show("Not able to connect to Internet. Kindly check your internet connection", "CaldeNex");
                    return false;
                }
                if (!isServerReachable())
                {
                    return false;
                }
                return true;
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, "Problem in Checking the Internet Connection");
                Logger.AgentLog.Instance.CriticalError(excep.Message);
                Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in Connection {0} - {1}", new object[] { excep.Message, excep.InnerException == null ? "null" : excep.InnerException.Message });
                return false;
            }
        }

        public bool isConnectedtoInterNet()
        {
            try
            {
                // This reports whether any non-loopback interface is up, not whether the internet
                // can be reached.
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Evsavo DeskApp - Problem in Internet Connection");
                Logger.AgentLog.Instance.CriticalError(e.Message);
                Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in Connection {0} - {1}", new object[] { e.Message, e.InnerException == null ? "null" : e.InnerException.Message });
                return false;
            }
        }

        /// <summary>
        /// The result is true only for a 200 answer. Error statuses throw and are handled in the
        /// catch. A non-200 success status falls through to the final false.
        /// </summary>
        public bool isServerReachable()
        {
            try
            {
                string APIServerAddress = "https://www.evsavo.com";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(APIServerAddress);
                httpWebRequest.Method = "GET";
                // This setting is process-wide, so it also applies to every later request made in
                // the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                bool blnProxyEnabled = GeneralUtil.getInstance().getProxyEnabled();
                if (blnProxyEnabled)
                {
                    // With redirects off, a redirect answer is not 200 and counts as unreachable.
                    httpWebRequest.AllowAutoRedirect = false;
                    var hash = GeneralUtil.getInstance().getProxyDetails();
                    // The port goes through Convert.ToInt32, so a non-numeric port throws. So do a
                    // null table and a missing key. Each of these ends in the catch and returns
                    // false. The true argument bypasses the proxy for local addresses.
                    WebProxy wp = new WebProxy("http://" + hash["serverName"].ToString() + ":" + Convert.ToInt32(hash["port"]), true);
                    if (hash["proxyUserName"].ToString() != "" && hash["proxyUserName"].ToString() != null && hash["proxyPassword"].ToString() != ""
                                                && hash["proxyPassword"].ToString() != null)
                    {
                        wp.Credentials = new NetworkCredential(hash["proxyUserName"].ToString(), hash["proxyPassword"].ToString());
                    }
                    httpWebRequest.Proxy = wp;
                }
                HttpWebResponse webresponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (webresponse)
                {
                    if (webresponse.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // An error status comes with a response that holds the connection.
                if (e is WebException && ((WebException)e).Response != null)
                {
                    ((WebException)e).Response.Close();
                }
                MessageBox.Show(e.Message, "Evsavo DeskApp - Problem in reaching the server");
                Logger.AgentLog.Instance.CriticalError(e.Message);
                Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in Connection {0} - {1}", new object[] { e.Message, e.InnerException == null ? "null" : e.InnerException.Message });
                return false;
            }
            return false;
        }

        /// <summary>
        /// status must not be null: this ToString runs before the try, so null throws to the
        /// caller. The method reads the first top-level entry only. For example,
        /// {"r":{"error":{"code":5,"message":"Bad key"}}} gives "Bad key". With no message key it
        /// returns null. A result that is not a Hashtable, or an empty one, gives "UnSpecified
        /// Error"; so does an entry of a different shape, after showing the exception.
        /// </summary>
        internal string Response_status(object status)
        {
            object response = JSON_Parsing.JSON_Object_Parsing(status.ToString());
            string message = null;
            try
            {
                var hash = response as Hashtable;
                if (hash != null)
                {
                    foreach (System.Collections.DictionaryEntry entry in hash)
                    {
                        var table = entry.Value as Hashtable;
                        var error = table["error"] as Hashtable;
                        foreach (System.Collections.DictionaryEntry child in error)
                        {
                            var key = child.Key;
                            if (key.ToString() == "code")
                            {
                                var code = child.Value.ToString();
                            }
                            else if (key.ToString() == "message")
                            {
                                message = child.Value.ToString();
                            }
                        }
                        return message;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Evsavo DeskApp");
                Logger.AgentLog.Instance.CriticalError(e.Message);
                Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in Error Code retrieval {0} - {1}", new object[] { e.Message, e.InnerException == null ? "null" : e.InnerException.Message });
            }
            return "UnSpecified Error";
        }

        /// <summary>
        /// Adds shift to each UTF-16 code unit. With shift 2, "abc" becomes "cde". The cast wraps
        /// past 0xFFFF in unchecked arithmetic, and DecryptString wraps back the same way, so every
        /// string survives the round trip. Null and empty both give "".
        /// </summary>
        public static string EncryptString(string inputString, int shift)
        {
            if (String.IsNullOrEmpty(inputString))
                return String.Empty;

            StringBuilder sb = new StringBuilder();

            char c;

            foreach (char item in inputString)
            {
                c = item;
                sb.Append((char)(c + shift));
            }
            return sb.ToString();
        }
        public static string DecryptString(string encryptedString, int shift)
        {
            if (String.IsNullOrEmpty(encryptedString))
                return String.Empty;

            StringBuilder sb = new StringBuilder();

            char c;

            foreach (char item in encryptedString)
            {
                c = item;
                sb.Append((char)(c - shift));
            }
            return sb.ToString();
        }
        
        

        /// <summary>
        /// A missing registry value becomes "" and decodes to "".
        /// </summary>
        public string GetOauthClientId()
        {
            return DecryptString((RkeyGeneral.GetValue(CLIENTID) ?? "").ToString(), REGISTRYCODE);
        }

        public string GetOauthClientSecret()
        {
            return DecryptString((RkeyGeneral.GetValue(CLIENTSECRET) ?? "").ToString(), REGISTRYCODE);
        }
        public string GetOauthRefreshToken()
        {
            return DecryptString((RkeyGeneral.GetValue(REFRESHTOKEN) ?? "").ToString(), REGISTRYCODE);
        }

        /// <summary>
        /// A null argument is stored as an empty string.
        /// </summary>
        public void SetOauthClientId(string clientId)
        {
            RkeyGeneral.SetValue(CLIENTID, EncryptString(clientId, REGISTRYCODE));
        }
        public void SetOauthClientSecret(string clientSecret)
        {
            RkeyGeneral.SetValue(CLIENTSECRET, EncryptString(clientSecret, REGISTRYCODE));
        }
        public void SetOauthRefreshToken(string token)
        {
            RkeyGeneral.SetValue(REFRESHTOKEN, EncryptString(token, REGISTRYCODE));
        }

        public void ReSetOauthClientId()
        {
            SetOauthClientId("");
        }
        public void ReSetOauthClientSecret()
        {
            SetOauthClientSecret("");
        }
        public void ReSetOauthRefreshToken()
        {
            SetOauthRefreshToken("");
        }
        /// <summary>
        /// The code is lower-cased, so "EU" gives the .eu address. An unknown code gives "". A null
        /// dc throws.
        /// </summary>
        public string GetDCUrl(string dc)
        {
            switch (dc.ToLower())
            {
                case "us":
                    return "https://www.evsavo.com";
                case "eu":
                    return "https://www.evsavo.eu";
                case "in":
                    return "https://www.evsavo.in";
                case "au":
                    return "https://www.evsavo.net.au";
                case "uk":
                    return "https://www.evsavo.uk";
                case "sa":
                    return "https://www.evsavo.sa";
                case "jp":
                    return "https://app.evsavo.jp";
                case "ca":
                    return "https://www.evsavo.ca";
            }
            return "";
        }
        /// <summary>
        /// gu still points at this object afterwards, so registry methods called after Dispose work
        /// on closed keys.
        /// </summary>
        public void Dispose()
        {
            RkeyGeneral.Close();
            RkeyProxy.Close();
        }
    }
}
