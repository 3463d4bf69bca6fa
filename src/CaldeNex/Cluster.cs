/*
 * Groups monitors into a list of Group objects and answers queries by flattening the monitors of
 * matching groups into a new list. GroupType selects what each query covers: 1 marks a named group
 * and 2 marks individual monitors. Each query builds a fresh list, so adding to or removing from a
 * result leaves ClustersList unchanged; getAllGroups is the exception and returns the live list.
 * If ClustersList is null, every query except getAllGroups returns an empty list.
 */
using System.Collections.Generic;

namespace CaldeNex
{
    class Cluster
    {
        public List<Group> ClustersList = new List<Group>();

        public List<Monitor> getAllMonitorsList()
        {
            List<Monitor> Monitors = new List<Monitor>();
            if (ClustersList != null)
            {
                foreach (Group clstr in ClustersList)
                {
                    foreach (Monitor mntr in clstr.MonitorsList)
                    {
                        Monitors.Add(mntr);
                    }
                }
            }
            return Monitors;
        }

        /// <summary>
        /// The name test is an exact, case-sensitive string comparison. If several type-1 groups
        /// share the name, their monitors are appended in list order. No match gives an empty list.
        /// </summary>
        public List<Monitor> getGroupMonitors(string GroupName)
        {
            List<Monitor> Monitors = new List<Monitor>();
            if (ClustersList != null)
            {
                foreach (Group clstr in ClustersList)
                {
                    if (clstr.GroupName == GroupName && clstr.GroupType == 1)
                    {
                        foreach (Monitor mntr in clstr.MonitorsList)
                        {
                            Monitors.Add(mntr);
                        }
                    }
                }
            }
            return Monitors;
        }

        public List<Monitor> getIndividualMonitors()
        {
            List<Monitor> Monitors = new List<Monitor>();
            if (ClustersList != null)
            {
                foreach (Group clstr in ClustersList)
                {
                    if (clstr.GroupType == 2)
                    {
                        foreach (Monitor mntr in clstr.MonitorsList)
                        {
                            Monitors.Add(mntr);
                        }
                    }
                }
            }
            return Monitors;
        }

        /// <summary>
        /// Returns the field itself, so changes made by the caller change this cluster, and the
        /// result is null if the field was set to null.
        /// </summary>
        public List<Group> getAllGroups()
        {
            return ClustersList;
        }

        /// <summary>
        /// A name shared by two type-1 groups appears twice, once for each group.
        /// </summary>
        public List<string> getAllGroupNames()
        {
            List<string> GroupNames = new List<string>();
            if (ClustersList != null)
            {
                foreach (Group clstr in ClustersList)
                {
                    if (clstr.GroupType == 1)
                    {
                        GroupNames.Add(clstr.GroupName);
                    }
                }
            }
            return GroupNames;
        }
    }
}
