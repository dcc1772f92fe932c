using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class ERarTreeItemViewModel
    {
        /// <summary>
        /// The eRAR read by DisplayCommand is handed on to be shown in the detail panel.
        /// </summary>
        private void DisplayERarCallBack(TorsaTroGetERarResponseDataContract eRar)
        {
            if (eRar == null)
            {
                return;
            }

            Raise(new TorsaTroViewModelEvent.ShowERarDetailEvent(this, new ShowERarDetailArgument { IsOpen = true, ERarDetail = eRar }));
        }
    }
}
