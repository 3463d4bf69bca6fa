/*
 * Shared string constants for the updater: an installer path fragment, a failure message and a
 * braced product code.
 */
namespace CaldeNex
{
    public class AutoUpdateConstants
    {
        public const string MSIFILENAME = "\\CaldeNex";
        public const string UPDATEFAILEDTEXT = "Update Failed. Please try again later";
        public const string MSIEXEC_PRODUCT_CODE = "{71572514-C7E7-4E66-9F19-BE0400AEA028}";
    }
}
