/*
 * Holds the fixed string that SPSoapExtension compares with each incoming SPSecuritySoap
 * ValidString.
 */
namespace ZenbeNia.Web.SoapExtension
{
    public class SoapValid
    {
        public const string ValidString = "<VALID_STRING>";
    }
}
