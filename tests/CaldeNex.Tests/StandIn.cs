using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DesktopNotifier;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaldeNex.Tests
{
    /// <summary>
    /// What the tests share: sign-in at the stand-in services (stubs/setup.sh starts them), waiting
    /// with the message loop running, and closing the message boxes the code shows.
    /// </summary>
    static class StandIn
    {
        public static string BinDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Signs in as the device-code dialog does: a code, its approval at the address the dialog
        /// shows, the poll, and the tokens stored as Dg_Authenticated stores them.
        /// </summary>
        public static void SignIn()
        {
            Properties.Settings.Default["accountsurl"] = "accounts.signin.example";
            Properties.Settings.Default["dc"] = "us";
            if (OAuthService.RefreshAuthentication())
            {
                return;
            }
            using (OAuthService service = new OAuthService())
            {
                InitResponse init = service.Authenticate().init[0];
                new WebClient().DownloadString(init.verification_url + "?code=" + init.user_code);
                Assert.Equal(200, service.FetchData(init.device_code).status_code);
                GeneralUtil.getInstance().SetOauthClientId(OAuthService.ClientID);
                GeneralUtil.getInstance().SetOauthClientSecret(OAuthService.ClientSecret);
                GeneralUtil.getInstance().SetOauthRefreshToken(OAuthService.RefreshToken);
            }
            Assert.True(OAuthService.RefreshAuthentication());
        }

        /// <summary>
        /// Forgets the access token held in memory, so the next call has to refresh.
        /// </summary>
        public static void ForgetAccessToken()
        {
            typeof(OAuthService).GetProperty("AccessToken").SetValue(null, "");
            typeof(OAuthService).GetField("expiryDate", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Now);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Runs the action on this thread and closes every message box it shows; returns their
        /// texts.
        /// </summary>
        public static List<string> ClosingMessageBoxes(Action action)
        {
            // A quit that Application.Exit posted to this thread would end the next box at once.
            Application.DoEvents();
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)Field(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return texts;
        }
    }
}
