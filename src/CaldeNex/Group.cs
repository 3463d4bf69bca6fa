using System.Collections.Generic;

namespace CaldeNex
{
    /// <summary>
    /// A set of monitors with a name, a status and a type.
    /// </summary>
    class Group
    {
        public List<Monitor> MonitorsList = new List<Monitor>();

        public string GroupName
        {
            get;
            set;
        }
        public string GroupStatus
        {
            get;
            set;
        }

        /// <summary>
        /// type 1 for group, 2 for individual monitors
        /// </summary>
        public int GroupType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Monitor> getAllMonitors()
        {
            return MonitorsList;
        }

        /// <summary>
        /// Compares with Equals, so boxed values and strings held as object match by value.
        /// </summary>
        public List<Monitor> getMonitorByKey(string key, object value)
        {
            List<Monitor> list = new List<Monitor>();
            foreach (Monitor item in MonitorsList)
            {
                // A monitor whose map lacks the key gives an indexer lookup failure rather than a
                // skipped entry.
                if (Equals(item.MonitorMap[key], value))
                {
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
