/*
 * Checks JSON parsing and the monitor model without any service. JSON objects become Hashtables,
 * arrays become ArrayLists, numbers become ints, and null stays as a present key. GET_API accepts
 * an answer only for the validated success case shown. NewGroup and Names build and read the Group
 * and Monitor lists used by the Cluster and lookup checks.
 */
using System.Collections;
using System.Collections.Generic;
using DesktopNotifier;
using Xunit;

namespace CaldeNex.Tests
{
    public class ParsingTests
    {
        [Fact]
        public void JsonBecomesHashtablesArrayListsAndValues()
        {
            // The null survives as a key with a null value, so ContainsKey tells it apart from an
            // absent field.
            Hashtable answer = (Hashtable)JSON_Parsing.JSON_Object_Parsing("{\"groups\":[{\"name\":\"Web\",\"type\":1,\"up\":true,\"downReason\":null}]}");
            Hashtable group = (Hashtable)((ArrayList)answer["groups"])[0];
            Assert.Equal("Web", group["name"]);
            Assert.Equal(1, group["type"]);
            Assert.Equal(true, group["up"]);
            Assert.True(group.ContainsKey("downReason") && group["downReason"] == null);
            // Parsing and then serialising with JSONAdapter gives back the same compact text. Text
            // that is not JSON makes JSON_Object_Parsing return null.
            Assert.Equal("{\"a\":[1,\"b\"]}", new JSONAdapter().ToJSON(new JSONAdapter().ToObject("{\"a\":[1,\"b\"]}")));
            Assert.Null(JSON_Parsing.JSON_Object_Parsing("failure"));
        }

        [Fact]
        public void TheApiKeyCheckPassesOnlyAValidatedSuccess()
        {
            // Only apiValidation "true" with status "Success" passes. Validation "false" fails,
            // and so does status "failure", which still sets DataRcvd.
            Assert.True(APIDetails.GET_API(JSON_Parsing.JSON_Object_Parsing("{\"apiValidation\":\"true\",\"status\":\"Success\"}")));
            Assert.False(APIDetails.GET_API(JSON_Parsing.JSON_Object_Parsing("{\"apiValidation\":\"false\",\"status\":\"success\"}")));
            DataReceived.DataRcvd = false;
            Assert.False(APIDetails.GET_API(JSON_Parsing.JSON_Object_Parsing("{\"apiValidation\":\"true\",\"status\":\"failure\"}")));
            Assert.True(DataReceived.DataRcvd);
        }

        static Group NewGroup(string name, int type, params string[] monitors)
        {
            Group group = new Group { GroupName = name, GroupType = type };
            foreach (string monitor in monitors)
            {
                group.MonitorsList.Add(new Monitor { Name = monitor });
            }
            return group;
        }

        static List<string> Names(List<Monitor> monitors)
        {
            return monitors.ConvertAll(m => m.Name);
        }

        [Fact]
        public void ClusterSeparatesNamedGroupsFromIndividualMonitors()
        {
            // Groups with an empty name count as individual monitors. A duplicated name is listed
            // twice and its monitors are merged in list order. Name matching is case-sensitive, so
            // "web" finds nothing.
            Cluster cluster = new Cluster();
            cluster.ClustersList.Add(NewGroup("Web", 1, "Home", "Shop"));
            cluster.ClustersList.Add(NewGroup("", 2, "DNS"));
            cluster.ClustersList.Add(NewGroup("Web", 1, "Blog"));
            cluster.ClustersList.Add(NewGroup("Mail", 1));

            Assert.Equal(new[] { "Web", "Web", "Mail" }, cluster.getAllGroupNames());
            Assert.Equal(new[] { "Home", "Shop", "Blog" }, Names(cluster.getGroupMonitors("Web")));
            Assert.Empty(cluster.getGroupMonitors("web"));
            Assert.Empty(cluster.getGroupMonitors(""));
            Assert.Equal(new[] { "DNS" }, Names(cluster.getIndividualMonitors()));
            Assert.Equal(new[] { "Home", "Shop", "DNS", "Blog" }, Names(cluster.getAllMonitorsList()));
        }

        [Fact]
        public void AMonitorsMapIsBuiltOnceAndSearchedByValue()
        {
            // Only the second monitor gets an id. Each map is requested twice before the search.
            Group group = NewGroup("Web", 1, "No id", "Shop");
            group.MonitorsList[1].Monitorid = "102";
            foreach (Monitor monitor in group.MonitorsList)
            {
                monitor.getMonitorsMap();
                monitor.getMonitorsMap();
            }
            // The key is a new string instance, so the match has to compare values, not
            // references. The monitor without an id is not returned.
            Assert.Equal(new[] { "Shop" }, Names(group.getMonitorByKey("monitorid", new string("102".ToCharArray()))));
        }
    }
}
