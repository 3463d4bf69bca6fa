/*
 * Decides whether an API key check succeeded, using the Hashtable that the JSON decoder builds
 * from the server's answer. ServerResponse pulls the status only when apiValidation reads as true,
 * and GET_API turns that status into a yes or no. A failed check also sets the shared
 * DataReceived.DataRcvd flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Logger;

namespace DesktopNotifier
{
    public static class APIDetails
    {
        /// <summary>
        /// For example, apiValidation whose text is "True" together with status "Success" gives
        /// "Success", which lower-cases to "success" and returns true. A null response returns
        /// false and leaves DataRcvd untouched.
        /// </summary>
        internal static bool GET_API(object APIResponse)
        {
            bool flag = false;
            try
            {
                if (APIResponse != null)
                {
                    // A null result, a failed validation or no status, is not a success.
                    string str = ServerResponse(APIResponse);
                    if (str != null && str.ToLower() == "success")
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                        DataReceived.DataRcvd = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AgentLog.Instance.CriticalError(ex.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception in retrieving API Key {0} - {1}", new object[] { ex.Message, ex.InnerException == null ? "null" : ex.InnerException.Message });
            }
            return flag;
        }

        /// <summary>
        /// Returns null when the input is not a Hashtable, has no apiValidation key, or has a
        /// status that is not a string. A null apiValidation value makes ToString throw; that is
        /// caught, shown in a message box, and null is returned.
        /// </summary>
        internal static string ServerResponse(object ServerResp)
        {
            string str = null;
            try
            {
                var hash = ServerResp as Hashtable;
                if (hash != null && hash.ContainsKey("apiValidation"))
                {
                    var apifrmresponse = hash["apiValidation"].ToString();
                    if (apifrmresponse != null)
                    {
                        // The match is case-insensitive and looks for the substring, so "True" and
                        // "true" both pass.
                        if (apifrmresponse.ToLower().Contains("true"))
                        {
                            str = hash["status"] as string;
                            return str;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "Evsavo DeskApp - Problem in Parsing API Response");
            }
            return str;
        }
    }
}
