using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace DesktopNotifier
{
    /// <summary>
    /// Reads JSON into Hashtable (objects), ArrayList (arrays) and plain values, and writes them
    /// back. The parsing itself is done by the framework's JavaScriptSerializer.
    /// </summary>
    public static class SimpleJSON
    {
        /// <summary>
        /// Returns null when the text is not JSON.
        /// </summary>
        public static object JsonDecode(string json)
        {
            try
            {
                return ToPlain(new JavaScriptSerializer().DeserializeObject(json));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static string JsonEncode(object json)
        {
            return new JavaScriptSerializer().Serialize(json);
        }

        private static object ToPlain(object value)
        {
            var dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                Hashtable table = new Hashtable();
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    table[pair.Key] = ToPlain(pair.Value);
                }
                return table;
            }
            var array = value as object[];
            if (array != null)
            {
                ArrayList list = new ArrayList();
                foreach (object item in array)
                {
                    list.Add(ToPlain(item));
                }
                return list;
            }
            return value;
        }
    }
}
