/*
 * Lets the controller read update settings from a view that also exposes both update steps.
 */
namespace AutoUpdate
{
    public interface IUpdateApplicationView 
    {
        void DownloadNew();
        void UninstallAndInstall();
        AutoUpdateConfig Config{get;}
    }
}
