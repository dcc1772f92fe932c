/*
 * List entry standing for a new work order. Its Description is a resource string, and selecting it
 * in the selection view model starts work order creation.
 */
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    public class OpenWorkOrderEmptyViewModel : OpenWorkOrderBaseViewModel
    {
        #region Ctors

        public OpenWorkOrderEmptyViewModel()
        {
        }

        #endregion

        #region Properties

        public override string Description
        {
            get { return Resources.OpenWorkOrderViewModel.WorkOrderNew; }
        }

        #endregion
    }
}
