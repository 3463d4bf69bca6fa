/*
 * Runs the update window. The three command-line values become an AutoUpdateConfig with an
 * installer path in the temp folder, and a controller built around this view does the downloading
 * and installing. A click on the update picture starts the download. A successful download asks
 * the first running CaldeNex process to close its main window, then has the controller uninstall
 * and install. A failed download and either update outcome close the form, which ends
 * Application.Run.
 */
using CaldeNex.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AutoUpdate;



namespace CaldeNex
{
    public partial class DownloadClass : Form, IUpdateApplicationView
    {

        /// <summary>
        /// True between a mouse press and release on the top picture; only while it is set do mouse
        /// moves reposition the form.
        /// </summary>
        private bool drag = false;
        /// <summary>
        /// Cursor offset from the form's left and top edges, taken at the press, so the form keeps
        /// the same grip point while dragged.
        /// </summary>
        private int mousex = 0;
        private int mousey = 0;
        /// <summary>
        /// Starts as the expanded temp folder; MSIfilename appends the subfolder and the installer
        /// name to this same string.
        /// </summary>
        String filename = Environment.ExpandEnvironmentVariables("%TEMP%");
        /// <summary>
        /// Created in the constructor; its events drive every state change once the download has
        /// started.
        /// </summary>
        private UpdateApplicationController controller = null;

        public string Uri
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string ProductCode
        {
            get;
            set;
        }


        /// <summary>
        /// Expects the update source, the new version and the product code, in the order
        /// Program.Main passes its three arguments.
        /// </summary>
        public DownloadClass(String uriFrmEXE, String versionFrmEXE, String productcodeFrmEXE)
        {
            InitializeComponent();
            this.Visible = false;
            this.Uri = uriFrmEXE;
            this.Version = versionFrmEXE;
            this.ProductCode = productcodeFrmEXE;
            // Must run before the config is built, because the config is given filename exactly as
            // it stands at that moment.
            MSIfilename();
            Config = new AutoUpdateConfig(this.Uri, this.Version, filename, this.ProductCode);
           
            this.controller = UpdateApplicationController.CreateController(this);
            this.controller.DownloadProgress += new EventHandler<UpdateApplicationEventArgs>(this.controller_DownloadProgress);
            this.controller.DownloadSuccess += new EventHandler<UpdateApplicationEventArgs>(this.controller_DownloadSuccess);
            this.controller.DownloadFailed += new EventHandler<UpdateApplicationErrorEventArgs>(this.controller_DownloadFailed);
            this.controller.UpdateSuccess += new EventHandler<UpdateApplicationEventArgs>(controller_UpdateSuccess);
            this.controller.UpdateFailed += new EventHandler<UpdateApplicationErrorEventArgs>(controller_UpdateFailed);
        }

        public AutoUpdateConfig Config
        {
            get;
            private set;
        }



        private void controller_UpdateCompleted(object sender, UpdateApplicationEventArgs e)
        {
           Close();
        }

        private void controller_UpdateFailed(object sender, UpdateApplicationErrorEventArgs e)
        {
            Logger.AgentLog.Instance.CriticalError("Update Failed. Please try again later\t"+e.Error.Message);
            Close();
        }

        private void controller_UpdateSuccess(object sender, UpdateApplicationEventArgs e)
        {
            Logger.AgentLog.Instance.Debug("Update Success");
            this.updateLabel.Text = "Update Complete";
            Close();
        }

        private void controller_DownloadFailed(object sender, UpdateApplicationErrorEventArgs e)
        {
            Logger.AgentLog.Instance.CriticalError("Download Failed "+e.Error.Message);
            this.updateLabel.Text = "Update Failed. Please try again later";
            Close();
        }

        /// <summary>
        /// The install starts only here, after the controller reports that the installer has
        /// downloaded.
        /// </summary>
        private void controller_DownloadSuccess(object sender, UpdateApplicationEventArgs e)
        {
            Logger.AgentLog.Instance.Debug("Download Success");
            this.updateLabel.Text = "Update in progress. Please wait";
            UninstallAndInstall();
        }

        private void controller_DownloadProgress(object sender, UpdateApplicationEventArgs e)
        {

        }
        /// <summary>
        /// Builds the installer path under the temp folder. With %TEMP% as C:\Temp, filename
        /// becomes C:\Temp\CaldeNex\CaldeNex.msi. If that folder already exists, any installer file
        /// in it is deleted first, so the download starts from nothing. If the folder is missing,
        /// it is created.
        /// </summary>
        void MSIfilename()
        {
            try
            {
                filename += "\\CaldeNex";
                if (System.IO.Directory.Exists(filename))
                {
                   
                        filename += "\\CaldeNex.msi";
                        if (System.IO.File.Exists(filename))
                            System.IO.File.Delete(filename);
                    
                    
                }
                else
                {
                    System.IO.Directory.CreateDirectory(filename);
                    filename += "\\CaldeNex.msi";
                }
            }
            catch (Exception e)
            {
                // On an error, filename keeps only the parts appended before the failure, and the
                // constructor still builds the config with that path.
                MessageBox.Show("Update Failed. Please try again later", "Evsavo DeskApp");
                Logger.AgentLog.Instance.CriticalError("Exception in file handling "+e.Message);
            }
        }

        public void DownloadNew()
        { 
            try
            {    
                this.updateLabel.Text = "Starting Update";
                this.label1.Text = "Please wait until update is complete";
                // A disabled picture raises no clicks, so a second download cannot be started
                // while one is running.
                this.updateNow_button.Enabled=false;
                this.controller.DownloadNewVersion();
            }
            catch (Exception e)
            {
                // Exceptions from starting the download are shown and logged, and the form stays
                // open.
                MessageBox.Show(e.Message);
                Logger.AgentLog.Instance.CriticalError("Exception while download"+e.StackTrace);
            }
        }
        private void updateNow_button_Click(object sender, EventArgs e)
        {
            this.updateNow_button.Image = Resources.updatenow_mpress;
            DownloadNew();
        }
        public void UninstallAndInstall()
        {
            this.updateLabel.Text = "uninstalling existing version";
            // Only the first process found is asked to close its main window. The request does not
            // wait for that process to exit before the controller goes on.
            Process[] proc = Process.GetProcessesByName("CaldeNex");
            if (proc.Length > 0)
            {
                proc[0].CloseMainWindow();
            }
            this.controller.UninstallAndInstall();
        }
      
        private void DownloadClass_Load(object sender, EventArgs e)
        {
             
            // The form is shown only when IsPrevInstance returns false, which it always does after
            // asking any other updater window to close.
            if (!Program.IsPrevInstance())
            {
                this.updateLabel.Text = "New version (" + this.Version + ") is available now";
                this.Show();
                this.WindowState = FormWindowState.Normal;
              
            }
          

        }

        private void mainFormPB_MouseDown(object sender, MouseEventArgs e)
        {
            this.drag = true;
            // With the cursor at X 500 and the form's Left at 400, this stores 100, so moving the
            // cursor to 600 puts Left at 500.
            this.mousex = Cursor.Position.X - this.Left;
            this.mousey = Cursor.Position.Y - this.Top;
        }

        private void mainFormPB_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.drag)
            {
                this.CausesValidation = false;
                this.Left = Cursor.Position.X - mousex;
                this.Top = Cursor.Position.Y - mousey;
                

            }
            
        }

        private void mainFormPB_MouseUp(object sender, MouseEventArgs e)
        {
            this.drag = false;
            this.CausesValidation = true;
        }

        /// <summary>
        /// Mouse move and hover both show the hover image. Leaving restores the normal image, and a
        /// click swaps in the pressed image.
        /// </summary>
        private void updateNow_button_MouseMove(object sender, MouseEventArgs e)
        {
            updateNow_button.Image = Resources.updatenow_mover;
        }

        private void updateNow_button_MouseLeave(object sender, EventArgs e)
        {
            updateNow_button.Image = Resources.updatenow_btn;
        }

        private void updateNow_button_MouseHover(object sender, EventArgs e)
        {
            updateNow_button.Image = Resources.updatenow_mover;
        }
    }
}
