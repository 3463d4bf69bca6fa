/*
 * Holds a data-centre code, two accounts URLs and a display name, all fixed at construction.
 * ToString returns FriendlyName, so a control that lists the object by its text shows the friendly
 * name.
 */
namespace CaldeNex
{
    /// <summary>
    /// Config for the data center.
    /// </summary>
    public class DataCentreConfig
    {
        public string DC { get; private set; }
        public string AccountsURL { get; private set; }
        public string FriendlyName { get; private set; }
        public string AccountsSignInURL { get; private set; }

        public DataCentreConfig(string dc, string accountsurl, string friendlyname, string accountssigninurl)
        {
            this.DC = dc;
            this.AccountsURL = accountsurl;
            this.FriendlyName = friendlyname;
            this.AccountsSignInURL = accountssigninurl;
        }

        public override string ToString()
        {
            return this.FriendlyName;
        }
    }
}
