using System;
using System.Collections.Generic;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Interface.RxList
{
    /// <summary>
    /// One load of a patient's Rx list: what to ask for (patient, filter, selection, load mode) and,
    /// once loaded, the pages of summaries and counts the server sent back.
    /// </summary>
    public class RxListLoadParameters
    {
        #region Enum

        /// <summary>
        /// How the loaded services join the list; the flags are combined (e.g. Clear | Append).
        /// </summary>
        [Flags]
        public enum LoadType
        {
            Clear = 1,
            Append = 2,
            AppendCollection = 4,
            AppendDis = 8,
            AppendHistory = 16,
            IncludeLastService = 32,
            RefillService = 64,
            Remove = 128,
            ReturnPrevious = 256,
            Update = 512
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A new load whose first call asks for numberOfRxFirstCall prescriptions.
        /// </summary>
        public RxListLoadParameters(int numberOfRxFirstCall)
        {
            NumberOfRxFirstCall = numberOfRxFirstCall;
            PrescriptionServiceSummaryCollection = new List<PrescriptionServiceSummaryDataContract>();
            PrescriptionTotalCountCollection = new List<PrescriptionCountDataContract>();
            PrescriptionCountCollection = new List<PrescriptionCountDataContract>();
            PrescriptionServiceSummaryCheckedCollection = new List<Guid>();
            PrescriptionIdentifierCustomCheckedCollection = new List<Guid>();
        }

        /// <summary>
        /// A copy of what source asks for; with copyResults the summaries and counts already loaded
        /// are copied too, else the copy starts with empty ones (for the next page).
        /// </summary>
        public RxListLoadParameters(RxListLoadParameters source, bool copyResults)
            : this(source.NumberOfRxFirstCall)
        {
            LoadingMode = source.LoadingMode;
            SelectionMode = source.SelectionMode;
            SelectedPatient = source.SelectedPatient;
            SelectedPrescription = source.SelectedPrescription;
            SelectedPrescriptionService = source.SelectedPrescriptionService;
            SelectedTransferService = source.SelectedTransferService;
            SelectedTransferIn = source.SelectedTransferIn;
            UniqueId = source.UniqueId;
            DefaultFilterList = source.DefaultFilterList;
            ShowHistory = source.ShowHistory;
            DisplayDeleteRx = source.DisplayDeleteRx;
            ShowPrescriptionFilter = source.ShowPrescriptionFilter;
            AutoSelectPatientPortalQuickRxSelection = source.AutoSelectPatientPortalQuickRxSelection;
            PrescriptionServiceSummaryCheckedCollection = source.PrescriptionServiceSummaryCheckedCollection;
            PrescriptionIdentifierCustomCheckedCollection = source.PrescriptionIdentifierCustomCheckedCollection;
            QueryPaginationInformation = source.QueryPaginationInformation;
            PageNumber = source.PageNumber;
            RxTotalCount = source.RxTotalCount;
            PrescriptionListCount = source.PrescriptionListCount;

            if (copyResults)
            {
                PrescriptionServiceSummaryCollection.AddRange(source.PrescriptionServiceSummaryCollection);
                PrescriptionTotalCountCollection.AddRange(source.PrescriptionTotalCountCollection);
                if (source.PrescriptionCountCollection != null)
                {
                    PrescriptionCountCollection.AddRange(source.PrescriptionCountCollection);
                }
            }
        }

        #endregion

        #region Properties

        public LoadType LoadingMode { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public Guid? SelectedPatient { get; set; }

        public Guid? SelectedPrescription { get; set; }

        public Guid? SelectedPrescriptionService { get; set; }

        public Guid? SelectedTransferService { get; set; }

        public Guid? SelectedTransferIn { get; set; }

        /// <summary>
        /// A prescription to drop from the list outright on a remove.
        /// </summary>
        public Guid? UniqueId { get; set; }

        /// <summary>
        /// Filter sent with the load; null loads without a filter.
        /// </summary>
        public PrescriptionFilterDataContract DefaultFilterList { get; set; }

        public bool ShowHistory { get; set; }

        public bool DisplayDeleteRx { get; set; }

        public bool ShowPrescriptionFilter { get; set; }

        public bool AutoSelectPatientPortalQuickRxSelection { get; set; }

        /// <summary>
        /// Number of prescriptions the first call loads; the second call loads the rest.
        /// </summary>
        public int NumberOfRxFirstCall { get; set; }

        /// <summary>
        /// Pages loaded so far.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Number of prescriptions the server holds for this load.
        /// </summary>
        public int RxTotalCount { get; set; }

        /// <summary>
        /// Number of prescriptions in the list once this load is shown.
        /// </summary>
        public int PrescriptionListCount { get; set; }

        public List<PrescriptionServiceSummaryDataContract> PrescriptionServiceSummaryCollection { get; set; }

        public List<PrescriptionCountDataContract> PrescriptionTotalCountCollection { get; set; }

        public List<PrescriptionCountDataContract> PrescriptionCountCollection { get; set; }

        public List<Guid> PrescriptionServiceSummaryCheckedCollection { get; set; }

        public List<Guid> PrescriptionIdentifierCustomCheckedCollection { get; set; }

        /// <summary>
        /// Where the DIS query goes on from (LoadType.AppendDis).
        /// </summary>
        public DisQueryPaginationInformation QueryPaginationInformation { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// True when nothing is left to load after this page: a later page, or a first call that
        /// already covered the total count.
        /// </summary>
        public bool IsLastPage()
        {
            return PageNumber > 1 || NumberOfRxFirstCall >= RxTotalCount;
        }

        #endregion
    }
}
