/*
 * Builds one key by joining two application settings when the service is constructed;
 * string.Concat treats a null setting as empty.
 */
namespace Eltarel.Pharmacy.Common
{
    using Microsoft.Win32;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.VisualBasic;
    using System.Xml.Serialization;

    public class MyService
    {

        string customKey;

        public MyService()
        {
            customKey = (string.Concat(My.MySettings.Default.MyFirstKey, My.MySettings.Default.MySecondKey));
        }
    }
}
