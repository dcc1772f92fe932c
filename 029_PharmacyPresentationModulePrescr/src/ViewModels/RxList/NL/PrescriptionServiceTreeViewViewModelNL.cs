using System;
using System.Collections.Generic;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Comparer;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Converter;
using Infrastructure.DataContract.Enum;


namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList.NL
{
    /// <summary>
    /// Holds the state of the PrescriptionServiceTreeViewViewModel  .
    /// </summary>
    public class PrescriptionServiceTreeViewViewModelNL : PrescriptionServiceTreeViewViewModel
    {
        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionServiceTreeViewViewModel"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="cdmDataHandler">The cdm data handler.</param>
        /// <param name="disDataHandler">The dis data handler.</param>
        /// <param name="prescriptionServiceSummaryHelperFunc">The prescription service summary helper function.</param>
        public PrescriptionServiceTreeViewViewModelNL(Func<IPrescriptionServiceTreeViewController> controller,
            Func<ICdmDataHandler> cdmDataHandler,
            Func<IDisDataHandler> disDataHandler,
            Func<IDisPrescriptionHelper> disPrescriptionHelperFactory,
            Func<IPrescriptionServiceSummaryHelper> prescriptionServiceSummaryHelperFunc,
            IViewportManager viewportManager)
            : base(controller, cdmDataHandler, disDataHandler, disPrescriptionHelperFactory, prescriptionServiceSummaryHelperFunc, viewportManager)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Sorts the prescriptions.
        /// </summary>
        /// <param name="rxListTab">The rx list tab.</param>
        /// <param name="rxItems">The rx items.</param>
        /// <returns></returns>
        protected override IEnumerable<ServiceTreeItemViewModel> SortPrescriptions(RxListTab rxListTab, List<LastServiceTreeItemViewModel> rxItems)
        {
            // Only the prescription summary tab is re-sorted here; every other tab keeps the order
            // in which the items arrived.
            if (rxListTab == RxListTab.Dis)
            {
                // The summary tab is always sorted by date ascending, and the user's sort choice
                // is not read here.
                PrescriptionServiceSummaryBaseComparer comparer = new SortOptionsConverter().ConvertToComparer(SortingOptions.DispenseDateAscending);

                // This sorts the caller's list in place and returns that same list, so the caller
                // sees its own list reordered.
                rxItems.Sort(new ServiceTreeItemViewModelComparer(comparer));
            }
            return rxItems;
        }

        /// <summary>
        /// Creates disprescription treeitem.
        /// </summary>
        /// <returns></returns>
        protected override LastServiceTreeItemViewModel CreateDisPrescriptionServiceTreeItem()
        {
            // This override makes DIS rows in the NL tree use the NL item, which always shows the
            // service date.
            return new DisPrescriptionServiceTreeItemViewModelNL(CdmDataHandler);
        }
        #endregion
    }
}
