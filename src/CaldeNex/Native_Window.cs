/*
 * Fetches monitor status on worker threads, parses the stored answer into a Cluster, and shows it
 * on the UI thread in a grid filtered by the combo box. startConnection starts a timer whose
 * callback, FetchStatus, records answerTime and posts ShowStatus to the UI thread; the Load
 * handler calls ShowStatus once for the first answer. ShowStatus rebuilds the combo items, and
 * setting the selection refills the grid through ShowMonitors before NotifyDownMonitors compares
 * statuses with the previous answer. The tray icon, the drag of the borderless window and the top
 * bar buttons are handled by the remaining event handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DesktopNotifier;
using Logger;

namespace CaldeNex
{
    /// <summary>
    /// The main window: the monitors of the last status answer in a grid, filtered by group, with
    /// the tray icon and the popup for monitors that went down.
    /// </summary>
    public partial class Native_Window : Form
    {
        /// <summary>
        /// These two strings are combo items and are also matched by ShowMonitors, so changing one
        /// changes both the label and the filter.
        /// </summary>
        private const string ALL_MONITORS = "All Monitors";
        private const string INDIVIDUAL_MONITORS = "Individual Monitors";
        /// <summary>
        /// Compared exactly and case-sensitively with each monitor's status string.
        /// </summary>
        private const string DOWN = "Down";
        /// <summary>
        /// Once a minute.
        /// </summary>
        private const int REFRESH_INTERVAL = 60000;

        /// <summary>
        /// Starts as an empty Cluster so the grid handlers have an object before the first answer;
        /// ShowStatus replaces it on each good answer.
        /// </summary>
        private Cluster cluster = new Cluster();
        /// <summary>
        /// Written by whichever thread fetched last and read on the UI thread when the time label
        /// is drawn.
        /// </summary>
        private DateTime answerTime;
        private System.Threading.Timer refreshTimer;

        public Native_Window()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the connection worker before the window exists: the first answer is stored and
        /// shown when the window loads; later answers come from the refresh timer.
        /// </summary>
        public void startConnection()
        {
            new WorkerThread().startBackgroundWork();
            answerTime = DateTime.Now;
            // The null check keeps a second call from starting a second timer.
            if (refreshTimer == null)
            {
                // Due time and period are both 60000 ms, so the first timed fetch comes a minute
                // after connecting and runs on a thread-pool thread.
                refreshTimer = new System.Threading.Timer(delegate { FetchStatus(); }, null, REFRESH_INTERVAL, REFRESH_INTERVAL);
            }
        }

        /// <summary>
        /// Runs on a worker thread; the answer reaches the controls on the UI thread.
        /// </summary>
        private void FetchStatus()
        {
            new WorkerThread().startBackgroundWork();
            // Taken after the fetch returns, so the label shows when the answer arrived, not when
            // it was requested.
            answerTime = DateTime.Now;
            // BeginInvoke needs a window handle; before one exists the answer is only stored, and
            // the Load handler shows it later.
            if (IsHandleCreated)
            {
                // BeginInvoke returns at once, so the worker never waits for the UI thread.
                BeginInvoke(new MethodInvoker(ShowStatus));
            }
        }

        private void Native_Window_Load(object sender, EventArgs e)
        {
            ShowStatus();
        }

        internal void ShowStatus()
        {
            Hashtable answer = DataReceived.DataRetrievalErr ? null : JSON_Parsing.JSON_Object_Parsing(GeneralUtil.getInstance().getCurrentStatusResponse()) as Hashtable;
            // On a failed or malformed answer only the status label changes; the grid and the time
            // label keep the last good answer.
            if (answer == null || !(answer["groups"] is ArrayList))
            {
                statusLabel.Text = "Unable to retrieve the status of your monitors";
                return;
            }
            statusLabel.Text = "";
            timeLabel.Text = "Last updated at " + answerTime.ToString("HH:mm:ss");
            cluster = GetCluster((ArrayList)answer["groups"]);

            // Convert.ToString(null) gives "", so the first call and a vanished group both make
            // IndexOf return -1. For example, if "Web" was selected and is gone, Math.Max(0, -1)
            // selects index 0, All Monitors.
            string selected = Convert.ToString(comboBox.SelectedItem);
            comboBox.Items.Clear();
            comboBox.Items.Add(ALL_MONITORS);
            comboBox.Items.AddRange(cluster.getAllGroupNames().ToArray());
            comboBox.Items.Add(INDIVIDUAL_MONITORS);
            // Clear left no selection, so this raises SelectedIndexChanged, which fills the grid.
            comboBox.SelectedIndex = Math.Max(0, comboBox.Items.IndexOf(selected));
            // Runs after the grid is refilled, so the popup reflects the same cluster the grid
            // shows.
            NotifyDownMonitors();
        }

        /// <summary>
        /// Builds the groups of the answer: type 1 a named group, type 2 the monitors in no group.
        /// </summary>
        private static Cluster GetCluster(ArrayList groups)
        {
            Cluster built = new Cluster();
            // Hashtable returns null for a missing key; Convert.ToString then gives "" and
            // Convert.ToInt32 gives 0, so missing fields become empty values.
            foreach (Hashtable group in groups)
            {
                Group grp = new Group();
                grp.GroupName = Convert.ToString(group["name"]);
                grp.GroupStatus = Convert.ToString(group["status"]);
                grp.GroupType = Convert.ToInt32(group["type"]);
                foreach (Hashtable item in (ArrayList)group["monitors"])
                {
                    Monitor monitor = new Monitor();
                    monitor.Monitorid = Convert.ToString(item["monitorid"]);
                    monitor.Name = Convert.ToString(item["name"]);
                    monitor.Mtype = Convert.ToString(item["mtype"]);
                    monitor.Status = Convert.ToString(item["status"]);
                    monitor.Rspvalue = Convert.ToString(item["rspvalue"]);
                    monitor.Rsptime = Convert.ToString(item["rsptime"]);
                    monitor.DownReason = Convert.ToString(item["downReason"]);
                    monitor.Conf = Convert.ToString(item["conf"]);
                    monitor.Downs = Convert.ToString(item["downs"]);
                    monitor.DownSince = Convert.ToString(item["tDwn"]);
                    grp.MonitorsList.Add(monitor);
                }
                built.ClustersList.Add(grp);
            }
            return built;
        }

        private void ShowMonitors()
        {
            string selected = Convert.ToString(comboBox.SelectedItem);
            List<Monitor> monitors;
            if (selected == INDIVIDUAL_MONITORS)
            {
                monitors = cluster.getIndividualMonitors();
            }
            else if (selected == ALL_MONITORS || selected == "")
            {
                monitors = cluster.getAllMonitorsList();
            }
            else
            {
                monitors = cluster.getGroupMonitors(selected);
            }
            // Clearing first means the grid holds only the rows of the current filter, in the
            // order the cluster returns them.
            datagrid.Rows.Clear();
            foreach (Monitor monitor in monitors)
            {
                datagrid.Rows.Add(monitor.Name, monitor.Mtype, monitor.Status, monitor.Rspvalue, monitor.DownReason, monitor.DownSince);
            }
        }

        /// <summary>
        /// Keeps this answer's statuses as the new table and the last one's as the old, and raises
        /// the popup for the monitors that are Down now and were not in the last answer.
        /// </summary>
        private void NotifyDownMonitors()
        {
            GeneralUtil util = GeneralUtil.getInstance();
            Hashtable statuses = new Hashtable();
            Hashtable reasons = new Hashtable();
            bool anyDown = false;
            foreach (Monitor monitor in cluster.getAllMonitorsList())
            {
                // Keyed by Monitorid, so a repeated id keeps the status and reason of the last
                // monitor with that id.
                statuses[monitor.Monitorid] = monitor.Status;
                reasons[monitor.Monitorid] = monitor.DownReason;
                anyDown = anyDown || monitor.Status == DOWN;
            }
            // The previous table is read before setNewHashTable overwrites it; reversing the two
            // calls would compare the answer with itself.
            Hashtable previous = util.getNewHashtable();
            util.setOldHashTable(previous);
            util.setNewHashTable(statuses);
            util.setNewHashTableDReason(reasons);
            // Set before the early return, so the tray icon also follows the very first answer.
            notifyIcon.Icon = anyDown ? Properties.Resources.DN_monitor_down : Properties.Resources.DN_monitor_up;
            // No previous answer means nothing to compare, so the first answer never raises the
            // popup.
            if (previous == null)
            {
                return;
            }

            List<string> downMonitors = new List<string>();
            foreach (Monitor monitor in cluster.getAllMonitorsList())
            {
                // A monitor absent from the previous answer reads as null, which becomes "" and
                // counts as newly down. For example, previous {a: "Up"} and now {a: "Down"} adds
                // one line, giving "1 monitor(s) down".
                if (monitor.Status == DOWN && Convert.ToString(previous[monitor.Monitorid]) != DOWN)
                {
                    downMonitors.Add(monitor.Name + " : " + monitor.DownReason);
                }
            }
            if (downMonitors.Count > 0)
            {
                NotificationForm popup = new NotificationForm();
                popup.DownMCount.Text = downMonitors.Count + " monitor(s) down";
                popup.DownTimeReason.Text = string.Join(Environment.NewLine, downMonitors.ToArray());
                popup.Show();
            }
        }

        public void Show_Balloon()
        {
            // The icon must be visible before the balloon can appear; the balloon requests a 3000
            // ms timeout.
            notifyIcon.Visible = true;
            notifyIcon.ShowBalloonTip(3000, "Evsavo DeskApp", "Connected. The status of your monitors is shown here.", ToolTipIcon.Info);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMonitors();
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            // Fetching on a new thread keeps the window responsive; FetchStatus then posts the
            // redraw back to the UI thread.
            new System.Threading.Thread(FetchStatus).Start();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Show undoes a Hide to the tray, Normal undoes a minimize, and Activate brings the
            // window to the front.
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void minimize_Click(object sender, EventArgs e)
        {
            // When the flag is set, the window leaves the taskbar and is reachable only through
            // the tray icon.
            if (GeneralUtil.getInstance().MinimizeToTray)
            {
                Hide();
            }
            else
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        private void close_Click(object sender, EventArgs e)
        {
            // The tray icon is hidden before exiting so it does not stay in the notification area
            // after the process ends.
            notifyIcon.Visible = false;
            Application.Exit();
        }

        private void update_pictureBox_Click(object sender, EventArgs e)
        {
            // Does nothing unless the update flag is set.
            if (AppIcon.UpdateAvail)
            {
                ExecuteAutoUpdate.ExecuteAutoUpdateEXE();
            }
        }

        /// <summary>
        /// Forgets the tokens; Program.Main then starts again at the login form.
        /// </summary>
        private void Logout_button_Click(object sender, EventArgs e)
        {
            GeneralUtil.getInstance().setLogOutClicked();
            notifyIcon.Visible = false;
            Application.Exit();
        }

        public void Feedback_Label_Click(object sender, EventArgs e)
        {
            Process GotoLinkProcess = new Process();
            try
            {
                // Shell execute lets the mailto target open in the default mail handler.
                GotoLinkProcess.StartInfo.UseShellExecute = true;
                GotoLinkProcess.StartInfo.FileName = "mailto:support@monitorapp.example";
                GotoLinkProcess.Start();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Evsavo DeskApp");
                AgentLog.Instance.CriticalError(exp.Message);
                // Any failure is shown to the user and logged twice, once with the message alone
                // and once with the inner exception's message, or "null" if there is none.
                AgentLog.Instance.CriticalErrorFormat("Exception occurred in Connection {0} - {1}", exp.Message, exp.InnerException != null ? exp.InnerException.Message : "null");
            }
        }

        private void apptop_MouseDown(object sender, MouseEventArgs e)
        {
            GeneralUtil.getInstance().drag = true;
            // Stores the cursor's offset from the window's corner in the shared singleton. For
            // example, a cursor at x 500 over a window at left 400 gives mousex 100.
            GeneralUtil.getInstance().mousex = System.Windows.Forms.Cursor.Position.X - this.Left;
            GeneralUtil.getInstance().mousey = System.Windows.Forms.Cursor.Position.Y - this.Top;
        }

        private void apptop_MouseMove(object sender, MouseEventArgs e)
        {
            if (GeneralUtil.getInstance().drag)
            {
                this.CausesValidation = false;
                // Keeps that offset: with the cursor moved to x 650, Left becomes 650 - 100 = 550.
                this.Left = System.Windows.Forms.Cursor.Position.X - GeneralUtil.getInstance().mousex;
                this.Top = System.Windows.Forms.Cursor.Position.Y - GeneralUtil.getInstance().mousey;
            }
        }

        private void apptop_MouseUp(object sender, MouseEventArgs e)
        {
            GeneralUtil.getInstance().drag = false;
            this.CausesValidation = true;
        }
    }
}
