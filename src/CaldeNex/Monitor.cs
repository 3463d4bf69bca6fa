/*
 * Holds one monitor's fields as strings and, on request, copies ten of them into a Hashtable under
 * fixed keys. getMonitorsMap builds that table on its first call and returns the same instance
 * afterwards.
 */
using System;

namespace CaldeNex
{
    public class Monitor
    {

        public String Monitorid { get; set; }
        public String Name { get; set; }
        public String Mtype { get; set; }
        public String Status { get; set; }
        public String Rspvalue { get; set; }
        public String Rsptime { get; set; }
        public String DownReason { get; set; }
        public String Conf { get; set; }
        public String Downs { get; set; }
        public String DownSince { get; set; }
        public String ServerSubType { get; set; }
        /// <summary>
        /// Public and the same object that getMonitorsMap returns, so edits made through the
        /// returned table show up here.
        /// </summary>
        public System.Collections.Hashtable MonitorMap =new System.Collections.Hashtable();
        public Monitor()
        {
            

        }

        public System.Collections.Hashtable getMonitorsMap()
        {
            
            // The key, not its value, tells whether the map is built: a monitor without an id
            // stores null under it.
            if (!MonitorMap.ContainsKey("monitorid"))
            {
                // Entries take the property values current at the first call; later property
                // assignments leave the map unchanged.
                MonitorMap.Add("monitorid", Monitorid);
                MonitorMap.Add("name", Name);
                MonitorMap.Add("mtype", Mtype);
                MonitorMap.Add("status", Status);
                MonitorMap.Add("rspvalue", Rspvalue);
                MonitorMap.Add("rsptime", Rsptime);
                MonitorMap.Add("downReason", DownReason);
                MonitorMap.Add("conf", Conf);
                MonitorMap.Add("downs", Downs);
                // DownSince is stored under the key tDwn, not downSince.
                MonitorMap.Add("tDwn", DownSince);
            }
            return MonitorMap;
        }


    }

}
