/*
 * Checks the monitor window: the grid and group filter built from a status answer, the popup for
 * monitors that go down, the error label, and logout. Rows reads the first cell of each grid row,
 * giving the monitor names in display order. Answer builds a one-group JSON status whose two
 * monitor states are chosen per call. ShowStatus reads it back through GeneralUtil's stored status
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DesktopNotifier;
using Xunit;

namespace CaldeNex.Tests
{
    public class NativeWindowTests
    {
        static List<string> Rows(Native_Window window)
        {
            return window.datagrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
        }

        [Fact]
        public void TheWindowShowsTheMonitorsOfTheFirstAnswerFilteredByGroup()
        {
            // Signing in first lets startConnection fetch a status answer from the service. The
            // names and groups asserted are the ones in that answer.
            StandIn.SignIn();
            using (Native_Window window = new Native_Window())
            {
                window.startConnection();
                window.Show();
                Assert.Equal(new[] { "Home Page", "Shop", "SMTP Relay", "DNS Lookup", "Backup Server" }, Rows(window));
                Assert.Equal(new object[] { "All Monitors", "Web Sites", "Mail", "Individual Monitors" }, window.comboBox.Items.Cast<object>());
                Assert.StartsWith("Last updated at", window.timeLabel.Text);

                // Choosing a group narrows the grid to its monitors. "Individual Monitors" shows
                // the ones outside any named group.
                window.comboBox.SelectedItem = "Mail";
                Assert.Equal(new[] { "SMTP Relay" }, Rows(window));
                window.comboBox.SelectedItem = "Individual Monitors";
                Assert.Equal(new[] { "DNS Lookup", "Backup Server" }, Rows(window));
            }
        }

        static string Answer(string homePage, string shop)
        {
            return "{\"groups\":[{\"name\":\"Web Sites\",\"status\":\"Down\",\"type\":1,\"monitors\":["
                + "{\"monitorid\":\"101\",\"name\":\"Home Page\",\"status\":\"" + homePage + "\",\"downReason\":\"HTTP 503\"},"
                + "{\"monitorid\":\"102\",\"name\":\"Shop\",\"status\":\"" + shop + "\",\"downReason\":\"Timed out\"}]}]}";
        }

        [Fact]
        public void OnlyMonitorsThatTurnDownRaiseThePopup()
        {
            using (Native_Window window = new Native_Window())
            {
                window.Show();
                // The error flag is cleared so that ShowStatus uses the stored answer.
                DataReceived.DataRetrievalErr = false;
                GeneralUtil.getInstance().setCurrentStatusResponse(Answer("Up", "Down"));
                window.ShowStatus();
                // Popups already open are remembered, so Except can single out the one raised by
                // the next call.
                List<NotificationForm> before = Application.OpenForms.OfType<NotificationForm>().ToList();

                // Only Home Page turns from Up to Down, and Shop was already Down. The popup
                // therefore counts one monitor and names only Home Page with its reason.
                GeneralUtil.getInstance().setCurrentStatusResponse(Answer("Down", "Down"));
                window.ShowStatus();
                NotificationForm popup = Application.OpenForms.OfType<NotificationForm>().Except(before).Single();
                Assert.Equal("1 monitor(s) down", popup.DownMCount.Text);
                Assert.Equal("Home Page : HTTP 503", popup.DownTimeReason.Text);
                // The previous statuses and the down reasons are kept in GeneralUtil hashtables
                // keyed by monitorid.
                Assert.Equal("Down", GeneralUtil.getInstance().getOldHashtable()["102"]);
                Assert.Equal("HTTP 503", GeneralUtil.getInstance().getNewHashtableDReason()["101"]);
                popup.Close();

                // With the error flag set, ShowStatus puts the retrieval error text in the status
                // label.
                DataReceived.DataRetrievalErr = true;
                window.ShowStatus();
                Assert.Equal("Unable to retrieve the status of your monitors", window.statusLabel.Text);
            }
        }

        [Fact]
        public void LogoutForgetsTheTokens()
        {
            StandIn.SignIn();
            using (Native_Window window = new Native_Window())
            {
                // Logout_button_Click is private and called by reflection. Afterwards the logout
                // flag is set, and the refresh token, client id and client secret together
                // concatenate to empty.
                StandIn.Call(window, "Logout_button_Click", window, EventArgs.Empty);
            }
            GeneralUtil util = GeneralUtil.getInstance();
            Assert.True(util.getLogOutClicked());
            Assert.Equal("", util.GetOauthRefreshToken() + util.GetOauthClientId() + util.GetOauthClientSecret());
        }
    }
}
