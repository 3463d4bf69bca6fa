/*
 * Delegates JSON encoding and decoding to SimpleJSON's JsonEncode and JsonDecode through instance
 * methods.
 */
using System;
using System.Web.Script.Serialization;

namespace DesktopNotifier
{
    class JSONAdapter
    {
        public String ToJSON(object obj)
        {
            return SimpleJSON.JsonEncode(obj);
        }
        public Object ToObject(String jsonString)
        {
            return SimpleJSON.JsonDecode(jsonString);
        }
    }
}
