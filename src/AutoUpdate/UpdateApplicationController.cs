/*
 * Drives a self-update in two stages and reports each stage through events. DownloadNewVersion
 * starts an asynchronous download of the installer named in the view's config, and the WebClient
 * handlers raise DownloadProgress, then DownloadSuccess or DownloadFailed. UninstallAndInstall
 * then removes the installed product by its code and installs the downloaded file, raising
 * UpdateSuccess or UpdateFailed. The download must finish first, since the install step runs
 * msiexec on that file.
 */
using System;
using System.Net;
using System.ComponentModel;
using Logger;

namespace AutoUpdate
{
    public class UpdateApplicationController
    {
        public event EventHandler<UpdateApplicationEventArgs> DownloadProgress;
        public event EventHandler<UpdateApplicationEventArgs> DownloadSuccess;
        public event EventHandler<UpdateApplicationErrorEventArgs> DownloadFailed;
        public event EventHandler<UpdateApplicationEventArgs> UpdateSuccess;
        public event EventHandler<UpdateApplicationErrorEventArgs> UpdateFailed;

        private readonly IUpdateApplicationView view;
        private string installFolder = string.Empty;
        public UpdateApplicationController(IUpdateApplicationView view)
        {
            this.view = view;
        }
        /// <summary>
        /// Returns null rather than throwing when view is null, so callers must check the result.
        /// </summary>
        public static UpdateApplicationController CreateController(IUpdateApplicationView view)
        {
            if (view != null)
                return new UpdateApplicationController(view);
            else
                return null;
        }
        public void DownloadNewVersion()
        {
            try
            {
               
                AgentLog.Instance.Info("Download Initiated");

                WebClient wc = new WebClient();
                // Returns immediately; a relative FileName is resolved against the current
                // directory, and results arrive only through the handlers below.
                wc.DownloadFileAsync(new Uri(view.Config.Uri), view.Config.FileName);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Removing before adding keeps each handler attached once on this client.
                wc.DownloadProgressChanged -= wc_DownloadProgressChanged;
                wc.DownloadFileCompleted -= wc_DownloadFileCompleted;
                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadFileCompleted += wc_DownloadFileCompleted;
            }
            catch (Exception e)
            {
                // Catches synchronous failures only, such as a malformed Uri or a null config;
                // network errors surface in wc_DownloadFileCompleted.
                AgentLog.Instance.CriticalError("Exception while downloading the file " + e.Message);
                if (DownloadFailed != null)
                    DownloadFailed(this, new UpdateApplicationErrorEventArgs(e));
            }
        }

        /// <summary>
        /// Forwards each progress tick with empty event args, so subscribers learn that bytes
        /// arrived but not how many.
        /// </summary>
        public void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgress != null)
                DownloadProgress(this, new UpdateApplicationEventArgs());
        }

        /// <summary>
        /// Disposes the client first because each call to DownloadNewVersion creates its own;
        /// transfer errors arrive here in e.Error rather than as exceptions.
        /// </summary>
        public void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error == null)
            {
                if (DownloadSuccess != null)
                    DownloadSuccess(this, new UpdateApplicationEventArgs());
            }
            else
            {
                AgentLog.Instance.CriticalError(e.Error.Message);
                if (DownloadFailed != null)
                    DownloadFailed(this, new UpdateApplicationErrorEventArgs(e.Error));
            }
        }
        /// <summary>
        /// Does nothing and raises no event when FileName or ProductCode is null. Uninstall runs
        /// first; if it throws, installNewVersion is skipped and UpdateFailed fires.
        /// </summary>
        public void UninstallAndInstall()
        {
            try
            {
                if (this.view.Config.FileName != null && this.view.Config.ProductCode != null)
                {
                    AgentLog.Instance.Info("Uninstallation Initiated");
                    ExecuteProcess.StartProcess(this.view.Config.ProductCode, UpdateConstants.UNINSTALL);
                    installNewVersion();
                }
            }
            catch (Exception e)
            {
                AgentLog.Instance.CriticalError("Exception during uninstallation of previous version " + e.Message);
                if (UpdateFailed != null)
                    UpdateFailed(this, new UpdateApplicationErrorEventArgs(e));
            }
        }
        /// <summary>
        /// Catches its own failures, so UpdateFailed may come from here rather than from the
        /// caller's catch; UpdateSuccess fires whenever StartProcess returns without throwing.
        /// </summary>
        private void installNewVersion()
        {
            try
            {

                AgentLog.Instance.Info("Installation Initiated");
                ExecuteProcess.StartProcess(this.view.Config.FileName, UpdateConstants.INSTALL);
                if(UpdateSuccess!=null)
                    UpdateSuccess(this, new UpdateApplicationEventArgs());
            }
            catch (Exception e)
            {
                AgentLog.Instance.CriticalError("Exception during installation of updated version " + e.Message);
                if(UpdateFailed!=null)
                    UpdateFailed(this, new UpdateApplicationErrorEventArgs(e)); 
            }
        }
    }
    /// <summary>
    /// Carries the exception behind a failed download or update.
    /// </summary>
    public class UpdateApplicationErrorEventArgs : EventArgs
    {
        public UpdateApplicationErrorEventArgs(Exception e)
        {
            this.Error = e;
        }
        public Exception Error { get; private set; }
    }
    public class UpdateApplicationEventArgs : EventArgs
    {
        public UpdateApplicationEventArgs()
        {
        }
    }
    /// <summary>
    /// INSTALL and UNINSTALL must match the command words StartProcess compares against, or every
    /// request is logged as invalid.
    /// </summary>
    public class UpdateConstants
    {
        public const String UPDATEFAILEDTEXT = "Update Failed. Please try again later";
        public const String MSIEXEC_FILENAME = "msiexec.exe";
        public const String MSIEXEC_INSTALL = "/i";
        public const String MSIEXEC_UNINSTALL = "/x";
        public const String MSIEXEC_SILENT = "/qn";
        public static String UNINSTALL = "uninstall";
        public static String INSTALL = "install";
    }
}
