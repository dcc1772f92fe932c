/*
 * Holds licence key strings for two libraries as writable public static fields.
 */
namespace Infrastructure.Common.Constant
{
     public static class LicenceKeys
    {
         public static string Winnovative = "YOUR_WINNOVATIVE_LICENSE_KEY";
         public static string EoWebBrowser = "YOUR_EO_WEBBROWSER_LICENSE_KEY";
    }
}
