/*
 * Holds the settings for one update, set once in the constructor: download address, version
 * string, local file name for the installer, and the installed product's code.
 */
using System;

namespace AutoUpdate
{
    public class AutoUpdateConfig
    {
        public AutoUpdateConfig(string uri,string appVersion,string fileName,string productCode)
        {
            this.Uri = uri;
            this.Version = appVersion;
            this.FileName = fileName;
            this.ProductCode = productCode;
        }
        public string Uri { get; private set; }
        public string Version { get; private set; }
        public string FileName { get; private set; }
        public string ProductCode { get; private set; }
    }
}
