/*
 * Wraps a device-code OAuth flow against an accounts host read from settings. Authenticate posts
 * to the init endpoint to get user and device codes. FetchData polls with the device code and,
 * once access is granted, stores the returned refresh token, client id and secret.
 * updateAccessCode exchanges the refresh token for an access token and expiry. Credentials and the
 * access token are static, so every instance and the static helpers share one login state.
 * Failures in refresh and poll are caught and reported only through LoggableEvent, while
 * Authenticate lets its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Logger;
using CaldeNex.Properties;

namespace CaldeNex
{
    public class OAuthService : IDisposable
    {
        #region Response Models
        /// <summary>
        /// Holds the last poll reply FetchData managed to deserialize. It keeps its previous value
        /// when a later poll throws.
        /// </summary>
        public VerifyPollResponse PollResponse { get; private set; }
        public VerifyInitResponse InitResponse { get; private set; }
        #endregion

        #region Public Data
        /// <summary>
        /// Static, so a token obtained by one instance is seen by all others and by
        /// IsValidAuthentication.
        /// </summary>
        public static String AccessToken { get; private set; }
        public static String RefreshToken { get; private set; }
        public static String ClientSecret
        {
            get
            {
                return _clientSecret;
            }
            private set
            {
                _clientSecret = value;
            }
        }

        public static String ClientID
        {
            get
            {
                return _clientResponseId;
            }
            private set
            {
                _clientResponseId = value;
            }
        }
        #endregion

        #region Core
        readonly String _accountsUrl;
        readonly String _clientId;
        /// <summary>
        /// Backing field of ClientID, read directly by updateAccessCode when it builds the token
        /// request.
        /// </summary>
        static String _clientResponseId;
        static String _clientSecret;
        static String _zid;

        /// <summary>
        /// Starts at the time the type is first used, so IsValidAuthentication reports false until
        /// a successful refresh moves it forward.
        /// </summary>
        static DateTime expiryDate = DateTime.Now;

        readonly HttpClient _httpClient;
        #endregion

        public event Logger LoggableEvent;
        public delegate void Logger(string message, string sender);

        JavaScriptSerializer serializer = new JavaScriptSerializer();

        /// <summary>
        /// When stored credentials are complete, the constructor refreshes the token itself. This
        /// runs before any LoggableEvent subscriber can attach, so those log lines have no
        /// receiver.
        /// </summary>
        private OAuthService(String accountsUrl, String clientId)
        {
            _accountsUrl = accountsUrl;
            _clientId = clientId;
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var thisGeneral = DesktopNotifier.GeneralUtil.getInstance();
            ClientID = thisGeneral.GetOauthClientId();
            RefreshToken = thisGeneral.GetOauthRefreshToken();
            ClientSecret = thisGeneral.GetOauthClientSecret();

            // If any credential is empty the refresh is skipped, leaving the previous AccessToken
            // and expiry as they were.
            if (ClientID != "" && ClientSecret != "" && RefreshToken != "")
            {
                updateAccessCode();
            }
        }

        /// <summary>
        /// The host and client id come from the accountsurl and deskappclient settings, and
        /// Convert.ToString turns a null setting into an empty string.
        /// </summary>
        public OAuthService() : this(Convert.ToString(Settings.Default["accountsurl"]), Convert.ToString(Settings.Default["deskappclient"]))
        {

        }

        /// <summary>
        /// Requires both a non-empty token and an expiry still in the future. updateAccessCode only
        /// sets these two together, on success.
        /// </summary>
        public static bool IsValidAuthentication()
        {
            return AccessToken != "" && expiryDate > DateTime.Now;
        }

        /// <summary>
        /// A temporary instance is created only when the shared state is stale. Its constructor may
        /// already refresh once before updateAccessCode runs again, so up to two token requests can
        /// be made.
        /// </summary>
        public static bool RefreshAuthentication()
        {
            if (!IsValidAuthentication())
            {
                using (OAuthService authService = new OAuthService())
                {
                    authService.updateAccessCode();
                }
            }
            return IsValidAuthentication();
        }

        /// <summary>
        /// A refresh is attempted first when the token is empty or past its expiry. The result then
        /// only checks that some token is present, not its expiry.
        /// </summary>
        public bool IsAuthenticated()
        {
            if (AccessToken == "" || expiryDate < DateTime.Now)
            {
                updateAccessCode();
            }
            return !String.IsNullOrEmpty(AccessToken);
        }

        public VerifyInitResponse Authenticate()
        {
            String url = String.Format("https://{0}/oauthapp/v1/verify/{1}/init", _accountsUrl, _clientId);
            // .Result blocks the calling thread until the reply arrives, and a non-success status
            // throws from EnsureSuccessStatusCode up to the caller.
            HttpResponseMessage response = _httpClient.PostAsync(url, null).Result;
            response.EnsureSuccessStatusCode();

            String responseData = response.Content.ReadAsStringAsync().Result;

            // The raw JSON reply is handed to log subscribers before it is parsed.
            RaiseLogEvent(responseData, "OAuthService");
            this.InitResponse = serializer.Deserialize<VerifyInitResponse>(responseData);
            return this.InitResponse;
        }

        public void Dispose()
        {
            if (_httpClient != null)
            {
                _httpClient.Dispose();
            }
        }

        /// <summary>
        /// Returns every field of the token reply on success. On any failure it returns an empty
        /// dictionary, because dictobj is only replaced after all four fields have been read.
        /// </summary>
        public Dictionary<String, Object> updateAccessCode()
        {
            Dictionary<String, Object> dictobj = new Dictionary<String, Object>();

            try
            {
                // Each value is URL-encoded because all of them travel in the query string, not in
                // a form body.
                String refreshtoken = HttpUtility.UrlEncode(RefreshToken);
                String clientid = HttpUtility.UrlEncode(_clientResponseId);
                String clientsecret = HttpUtility.UrlEncode(_clientSecret);

                String url = String.Format("https://{0}/oauth/v2/token?refresh_token={1}&client_id={2}&client_secret={3}&grant_type=refresh_token",
                    _accountsUrl,
                    refreshtoken,
                    clientid,
                    clientsecret);
                HttpResponseMessage response = _httpClient.PostAsync(url, null).Result;
                response.EnsureSuccessStatusCode();

                String jsonData = response.Content.ReadAsStringAsync().Result;

                Dictionary<String, Object> tokenResponse = serializer.Deserialize<Dictionary<String, Object>>(jsonData);

                RaiseLogEvent("Response from client received.", "OAuthService Response");

                // A missing key throws KeyNotFoundException. The catch turns this into a log line
                // and leaves the previous token in place.
                String accesstoken = tokenResponse["access_token"].ToString();
                String expiresin = tokenResponse["expires_in"].ToString();
                String apiDomain = tokenResponse["api_domain"].ToString();
                String token_type = tokenResponse["token_type"].ToString();
                // Copies all reply fields, including any beyond the four read above, into the
                // returned dictionary.
                dictobj = dictobj.Concat(tokenResponse).ToDictionary(pair => pair.Key, pair => pair.Value);

                AccessToken = accesstoken;
                double expires;
                // Falls back to one hour when expires_in is not numeric. A reply of "3600" gives
                // the same one-hour expiry.
                if (!double.TryParse(expiresin, out expires))
                {
                    expires = 3600;
                }
                expiryDate = DateTime.Now.AddSeconds(expires);

                RaiseLogEvent("New Access Token received.", "OAuthService");
                RaiseLogEvent(String.Format("Expires In: {0}", expiresin), "OAuthService");
                RaiseLogEvent(String.Format("API Domain: {0}", apiDomain), "OAuthService");
                RaiseLogEvent(String.Format("Token Type: {0}", token_type), "OAuthService");
            }
            catch (Exception ex)
            {
                RaiseLogEvent(String.Format("Exception in fetching access token. {0}", ex.Message), "OAuthService Exception");
            }
            return dictobj;
        }

        public VerifyPollResponse FetchData(String code)
        {
            String url = String.Format("https://{0}/oauthapp/v1/verify/{1}/poll", _accountsUrl, _clientId);

            try
            {
                // Serializes to {"poll":{"code":...,"description":...}}, and the server's reply
                // decides whether the login is finished.
                VerifyPollRequest request = new VerifyPollRequest
                {
                    poll = new VerifyPollRequestPayload
                    {
                        code = code,
                        description = "Evsavo DeskApp"
                    }
                };
                String data = serializer.Serialize(request);
                var content = new StringContent(data, Encoding.UTF8, "application/json");
                var response = _httpClient.PostAsync(url, content).Result;
                response.EnsureSuccessStatusCode();
                var retval = response.Content.ReadAsStringAsync().Result;

                RaiseLogEvent("Poll response received.", "OAuthService");

                this.PollResponse = serializer.Deserialize<VerifyPollResponse>(retval);

                // A reply without a poll object leaves the stored credentials unchanged, although
                // PollResponse still reflects that reply.
                if (this.PollResponse.poll != null)
                {
                    // These writes go to the shared static state, so the next updateAccessCode
                    // call uses the newly granted credentials.
                    RefreshToken = this.PollResponse.poll.refresh_token;
                    ClientSecret = this.PollResponse.poll.client_secret;
                    ClientID = this.PollResponse.poll.client_id;
                    _zid = this.PollResponse.poll.ZID;
                }
            }
            catch (Exception ex)
            {
                RaiseLogEvent(String.Format("Exception while authenticating data: {0}", ex.Message), "OAuthService Exception");
            }
            // After an exception this returns whatever PollResponse held before, which is null on
            // a fresh instance.
            return this.PollResponse;
        }

        /// <summary>
        /// Handlers receive the message and a sender label. With no subscriber, nothing happens.
        /// </summary>
        public void RaiseLogEvent(String message, String sender)
        {
            if (this.LoggableEvent != null)
            {
                this.LoggableEvent(message, sender);
            }
        }

    }

    #region Serializable Classes
    /// <summary>
    /// Property names match the JSON keys because JavaScriptSerializer maps fields by name.
    /// </summary>
    public class VerifyInitResponse
    {
        public InitResponse[] init { get; set; }
        public int status_code { get; set; }
        public String resource_name { get; set; }
        public String message { get; set; }
    }

    public class InitResponse
    {
        public String user_code { get; set; }
        public String device_code { get; set; }
        public int interval { get; set; }
        public String verification_uri_complete { get; set; }
        public String href { get; set; }
        public int expires_in { get; set; }
        public String verification_url { get; set; }
    }

    public class VerifyPollRequest
    {
        public VerifyPollRequestPayload poll { get; set; }
    }

    public class VerifyPollRequestPayload
    {
        public String code { get; set; }
        public String description { get; set; }
    }

    public class VerifyPollResponse
    {
        public int status_code { get; set; }
        public PollResponse poll { get; set; }
        public String resource_name { get; set; }
        public String message { get; set; }
    }

    public class PollResponse
    {
        public String refresh_token { get; set; }
        public String ZID { get; set; }
        public String client_secret { get; set; }
        public String href { get; set; }
        public String token_type { get; set; }
        public String client_id { get; set; }
    }
    #endregion
}
