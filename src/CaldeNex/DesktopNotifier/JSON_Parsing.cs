/*
 * Decodes a JSON string through JSONAdapter. It returns null for null input or when the decoder
 * returns null. A decoder exception is shown in a message box and logged, and also gives null,
 * because obj is never assigned. Callers such as Response_status then test the result with an
 * as-cast to Hashtable.
 */
using System;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace DesktopNotifier
{
    public static class JSON_Parsing
    {
        public static Object JSON_Object_Parsing(string response)
        {
            Object obj = null;
            if (response == null)
            {
                return null;
            }
            try
            {
                JSONAdapter jsonobj = new JSONAdapter();
                obj = jsonobj.ToObject(response);
                if (obj == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Evsavo DeskApp - Problem in Parsing the data returned from Evsavo");
                Logger.AgentLog.Instance.CriticalError(e.Message);
                Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in JSON Parsing {0} - {1}", new object[] { e.Message, e.InnerException == null ? "null" : e.InnerException.Message });
            }
            return obj;
        }
    }
}
