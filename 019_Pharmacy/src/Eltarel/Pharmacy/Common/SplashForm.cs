/*
 * Splash window; a given image becomes its background and sets its size, and with no image the
 * designed look is kept.
 */
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Drawing;

namespace Eltarel.Pharmacy.Common
{
    public partial class SplashForm
    {

        public SplashForm()
        {
            InitializeComponent();

        }

        public SplashForm
           (Image image)
        {
            InitializeComponent();
            if ((image != null))
            {
                this.BackgroundImage = image;
                Size = image.Size;
            }

        }
    }
}
