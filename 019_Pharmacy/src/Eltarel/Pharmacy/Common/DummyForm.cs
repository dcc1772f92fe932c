using System.Windows.Forms;

namespace Eltarel.Pharmacy.Common
{
    partial class DummyForm : Form
    {
        /// <summary>
        /// Form with only its designer layout and no behaviour of its own.
        /// </summary>
        public DummyForm()
        {

            //This call is required by the designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call.

        }
    }
}
