/*
 * Fetches account data from a remote server over HTTPS and reports the outcome through the static
 * flags in DataReceived. One path posts the stored email to an authentication endpoint, parses the
 * JSON reply and, when it is accepted, stores the API details. The other path refreshes an OAuth
 * token and requests a current-status JSON, retrying when a request fails. Each request method
 * builds an HttpWebRequest, routes it through the configured proxy when proxy use is enabled, and
 * returns the response body as a string. Any exception is logged and turned into the string
 * "failure", which the start methods test for.
 */
using Logger;
using Microsoft.Win32;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DesktopNotifier;

namespace CaldeNex
{
    internal class WorkerThread
    {
        #region variables
        private bool retVal=false;

        /// <summary>
        /// Counts the extra attempts startBackgroundWork makes after its first try; retrying stops
        /// once it reaches 2, and nothing here sets it back to 0.
        /// </summary>
        public int numberOfTimes = 0;
        #endregion variables

        #region property

        /// <summary>
        /// These fields are read from the GeneralUtil singleton once, when the instance is created,
        /// so later changes there are not seen by this instance.
        /// </summary>
        private string email = GeneralUtil.getInstance().email;
        private string passwd = GeneralUtil.getInstance().passwd;
        private string ServerUrl = GeneralUtil.getInstance().ServerUrlRegistry();

        #endregion property

        #region background process start methods

        public  void start_API_BackgroundWork()
        {
            // Cleared first so that a true value left by an earlier run is not read as this run's
            // success.
            DataReceived.DataRcvd = false;
            string apiService = getAPI();
            // getAPI answers "failure" when the request itself failed.
            if (apiService != null && apiService != "failure")
            {
                object obj = JSON_Parsing.JSON_Object_Parsing(apiService);
                // A reply that does not parse to an object still marks data as received, but no
                // API details are stored.
                if (obj != null)
                {
                     // Only a true result from GET_API leads to the details being stored under the
                     // email; false shows the invalid-key message and leaves DataRcvd false.
                     retVal= APIDetails.GET_API(obj);
                    if (retVal)
                    {
                        GeneralUtil.getInstance().setAPIdetails(email);
                        DataReceived.DataRcvd = true;
                    }
                    else
                    {
                        MessageBox.Show("Your Device Key is invalid", "CaldeNex");
                    }

                }
                else DataReceived.DataRcvd = true;
            }
            else
            {
                // When the request fails, this ends the message loop on the current thread and
                // then the whole application.
                Application.ExitThread();
                Application.Exit();
            }
        }

        #endregion background process start methods

        #region Request
        private string getAPI()
        {
            try
            {
                // Plain concatenation, so ServerUrl must already end with a path separator.
                string url = ServerUrl + "androidModule.do";
                // This setting is process-wide and is applied again before each request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The email is escaped because it goes into a form-urlencoded body; the same
                // string is also sent as the Authorization header below.
                string postData = "execute=userAuthentication&apikey=" + Uri.EscapeDataString(email);


                byte[] data = Encoding.UTF8.GetBytes(postData);

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(url);
                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                // This is the UTF-8 byte count, not the character count, and it must match the
                // bytes written to the request stream.
                httpWReq.ContentLength = data.Length;
                httpWReq.Headers.Add("Authorization", postData);
                httpWReq.UserAgent = "CaldeNex";

                bool proxy = GeneralUtil.getInstance().getProxyEnabled();

                if (proxy)
                {
                    Hashtable hashProxyDetails = GeneralUtil.getInstance().getProxyDetails();

                    WebProxy myproxy = new WebProxy("http://" + hashProxyDetails["serverName"].ToString() + ":" + Convert.ToInt32(hashProxyDetails["port"]), true);

                    // Credentials are attached only when both the user name and the password are
                    // non-empty; otherwise the proxy is used without credentials.
                    if (((hashProxyDetails["proxyUserName"].ToString() != "") && (hashProxyDetails["proxyUserName"].ToString() != null)) && ((hashProxyDetails["proxyPassword"].ToString() != "") && (hashProxyDetails["proxyPassword"].ToString() != null)))
                    {
                        myproxy.Credentials = new NetworkCredential(hashProxyDetails["proxyUserName"].ToString(),
                                    hashProxyDetails["proxyPassword"].ToString());

                    }


                    httpWReq.Proxy = myproxy;
                }
                // The body must be written and its stream closed before GetResponse is called.
                using (Stream stream = httpWReq.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // An HTTP error status makes GetResponse throw a WebException, which ends up in
                // the catch block and returns "failure".
                using (HttpWebResponse response = (HttpWebResponse)httpWReq.GetResponse())
                using (Stream resstr = response.GetResponseStream())
                using (StreamReader readResponse = new StreamReader(resstr))
                {
                    return readResponse.ReadToEnd();
                }

            }
            catch (Exception ex)
            {
                AgentLog.Instance.CriticalError(ex.Message);
                // The second entry adds the inner exception's message, or "null" when there is
                // none.
                AgentLog.Instance.CriticalErrorFormat("Exception in retrieving API Key {0} - {1}", ex.Message, ex.InnerException != null ? ex.InnerException.Message : "null");

                return "failure";
            }
        }

        public void startBackgroundWork()
        {
            DataReceived.DataRcvd = false;
            DataReceived.DataRetrievalErr = false;
            DataReceived.count = 1;
            string response = getCurrentStatusOauthInfo();

            if (response != "failure")
            {
                GeneralUtil.getInstance().setCurrentStatusResponse(response);
                DataReceived.DataRcvd = true;
             }
            else
            {
                // Starting from 0, this makes up to two more calls, three attempts in all; the
                // first success stores the response and returns at once.
                while (numberOfTimes < 2)
                {
                    numberOfTimes++;
                    response = getCurrentStatusOauthInfo();
                    if (response != "failure")
                    {
                        GeneralUtil.getInstance().setCurrentStatusResponse(response);
                        DataReceived.DataRcvd = true;

                        return;
                    }
                    
                }
                // Reached only when every attempt in the loop has failed, so callers can tell a
                // retrieval error apart from a run still in progress.
                DataReceived.DataRcvd = false;
                DataReceived.DataRetrievalErr = true;
            }
                   
        }

        #region oauthcurrentstatuscall
        private string getCurrentStatusOauthInfo()
        {
            try
            {
                string accessToken ="";
                // The token is refreshed before any request is built; if the refresh fails, no
                // request is sent.
                if (OAuthService.RefreshAuthentication())
                {
                    accessToken = OAuthService.AccessToken;
                }
                else
                    return "failure";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // If the Version value is missing from the registry, ToString throws, and the
                // catch block turns that into "failure".
                string agentVersion = GeneralUtil.getInstance().RkeyGeneral.GetValue("Version").ToString();

                // The base URL comes from GetDCUrl, using the "dc" application setting.
                string dcUrl = GeneralUtil.getInstance().GetDCUrl(Convert.ToString(Properties.Settings.Default["dc"]));

                string url = dcUrl + "/api/current_status?apm_required=true&group_required=true&locations_required=false&suspended_required=true";

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(url);
                httpWReq.Method = "GET";
                httpWReq.ContentType = "application/json";
                httpWReq.UserAgent = "CaldeNex";
                httpWReq.Headers["DeskApp-Version"] = agentVersion;
                // The token is sent with a custom scheme prefix rather than the usual Bearer.
                httpWReq.Headers["Authorization"] = "Zoho-oauthtoken " + accessToken;

                bool proxy = GeneralUtil.getInstance().getProxyEnabled();

                if (proxy)
                {
                    // Redirects are turned off only when a proxy is used, so a redirect reply is
                    // not followed in that case.
                    httpWReq.AllowAutoRedirect = false;
                    Hashtable hashProxyDetails = GeneralUtil.getInstance().getProxyDetails();


                    WebProxy myproxy = new WebProxy("http://" + hashProxyDetails["serverName"].ToString() + ":" + Convert.ToInt32(hashProxyDetails["port"]), true);

                    if (((hashProxyDetails["proxyUserName"].ToString() != "") && (hashProxyDetails["proxyUserName"].ToString() != null)) && ((hashProxyDetails["proxyPassword"].ToString() != "") && (hashProxyDetails["proxyPassword"].ToString() != null)))
                    {
                        myproxy.Credentials = new NetworkCredential(hashProxyDetails["proxyUserName"].ToString(),
                                    hashProxyDetails["proxyPassword"].ToString());
                    }


                    httpWReq.Proxy = myproxy;
                }


                using (HttpWebResponse response = (HttpWebResponse)httpWReq.GetResponse())
                using (Stream resstr = response.GetResponseStream())
                using (StreamReader readResponse = new StreamReader(resstr))
                {
                    return readResponse.ReadToEnd();
                }

            }
            catch (Exception ex)
            {
                AgentLog.Instance.CriticalError(ex.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception in retrieving Current Status  {0} - {1}", ex.Message, ex.InnerException != null ? ex.InnerException.Message : "null");

                return "failure";
            }
        }
        #endregion  oauthcurrentstatuscall

        /// <summary>
        /// Requests the current status with the stored API key in the query string instead of an
        /// OAuth token.
        /// </summary>
        private string getCurrentStatusinfo()
        {
            try
            {
                string url = ServerUrl + "api/json/currentstatus?apikey=";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string apikey = GeneralUtil.getInstance().getAPIdetails();

                string purpose = "&purpose=performance";

                string agentVersion = GeneralUtil.getInstance().RkeyGeneral.GetValue("Version").ToString();

                // The key is appended without escaping, followed by the fixed purpose parameter.
                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(url + apikey + purpose);

                httpWReq.Method = "GET";
                httpWReq.ContentType = "application/json";
                httpWReq.UserAgent = "CaldeNex";
                httpWReq.Headers["DeskApp-Version"] = agentVersion;
                bool proxy = GeneralUtil.getInstance().getProxyEnabled();

                if (proxy)
                {
                    httpWReq.AllowAutoRedirect = false;
                    Hashtable hashProxyDetails = GeneralUtil.getInstance().getProxyDetails();


                    WebProxy myproxy = new WebProxy("http://" + hashProxyDetails["serverName"].ToString() + ":" + Convert.ToInt32(hashProxyDetails["port"]), true);

                    if (((hashProxyDetails["proxyUserName"].ToString() != "") && (hashProxyDetails["proxyUserName"].ToString() != null)) && ((hashProxyDetails["proxyPassword"].ToString() != "") && (hashProxyDetails["proxyPassword"].ToString() != null)))
                    {
                        myproxy.Credentials = new NetworkCredential(hashProxyDetails["proxyUserName"].ToString(),
                                    hashProxyDetails["proxyPassword"].ToString());
                    }


                    httpWReq.Proxy = myproxy;
                }


                using (HttpWebResponse response = (HttpWebResponse)httpWReq.GetResponse())
                using (Stream resstr = response.GetResponseStream())
                using (StreamReader readResponse = new StreamReader(resstr))
                {
                    return readResponse.ReadToEnd();
                }

            }
            catch (Exception ex)
            {
                AgentLog.Instance.CriticalError(ex.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception in retrieving Current Status  {0} - {1}", ex.Message, ex.InnerException != null ? ex.InnerException.Message : "null");

                return "failure";
            }
        }


        #endregion Request

    }
}

    /// <summary>
    /// Static flags shared between WorkerThread and its callers; each start method resets the ones
    /// it uses before doing any work.
    /// </summary>
    public static class DataReceived
    {
        public static bool DataRcvd;
        public static int count;
        /// <summary>
        /// Set to true only after startBackgroundWork has used up all its retries.
        /// </summary>
        public static bool DataRetrievalErr;
        public static bool CloseCapture;
    }
