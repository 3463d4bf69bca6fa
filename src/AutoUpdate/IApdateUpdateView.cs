namespace AutoUpdate
{
    public interface IApdateUpdateView 
    {
        void DownloadNew();
        void UninstallAndInstall();
        AutoUpdateConfig Config{get;}
    }
}
