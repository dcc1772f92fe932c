/*
 * Builds two filtered lists of per-fill compliance rows from a list of compliance records, and
 * sets the zoom settings for two charts. ShowTherapeuticCompliance is the entry point: it fills
 * both lists and raises change notifications for them, then calls UpdateChartProperties.
 * UpdateChartProperties reads the combined list to size the zoom window and pick the major axis
 * step. TherapeuticComplianceItems is rebuilt from the other two lists on every read, so it needs
 * ShowTherapeuticCompliance to have run first.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    using Microsoft.Practices.Prism.ViewModel;
    using Unity;

    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Interface.Prescription;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;

    /// <summary>
    /// The converter is parameterised with both the concrete type and its interface.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<RxTherapeuticComplianceViewModel, IRxTherapeuticComplianceViewModel>))]
    public class RxTherapeuticComplianceViewModel : ContainerViewModel, IRxTherapeuticComplianceViewModel
    {
        private Size _zoomDifferenceBetweenDaysSupply;
        private double _horizontalZoomRangeStartDifferenceBetweenDaysSupply;
        private double _horizontalZoomRangeEndDifferenceBetweenDaysSupply;
        private double _majorStepDifferenceBetweenDaysSupply;

        private Size _zoomComparingDuration;
        private double _horizontalZoomRangeStartComparingDuration;
        private double _horizontalZoomRangeEndComparingDuration;

        /// <summary>
        /// Largest number of rows shown at once before the charts get zoomed in on the most recent
        /// ones.
        /// </summary>
        private const int MaxItem = 15;
        private string _medicationName;


        public RxTherapeuticComplianceViewModel() : base(typeof(RxTherapeuticComplianceViewModel).Name)
        {
        }

        /// <summary>
        /// Each record gets one resolved row view model, which is added to none, one or both lists.
        /// </summary>
        public void ShowTherapeuticCompliance(List<TherapeuticComplianceItemDataContract> items, string medicationName)
        {
            MedicationName = medicationName;
            EffectiveTherapeuticComplianceItems = new List<IRxTherapeuticComplianceItemViewModel>();
            AnticipatedTherapeuticComplianceItems = new List<IRxTherapeuticComplianceItemViewModel>();
            // Running count of records seen so far for each local calendar day, used to number
            // same-day rows in input order.
            var therapeuticComplianceItemsPerDay = new Dictionary<DateTime, short>();
            foreach (var therapeuticComplianceItem in items)
            {
                if (!therapeuticComplianceItemsPerDay.ContainsKey(therapeuticComplianceItem.ServiceDate.ToLocalTime().Date))
                    therapeuticComplianceItemsPerDay.Add(therapeuticComplianceItem.ServiceDate.ToLocalTime().Date, 0);
                therapeuticComplianceItemsPerDay[therapeuticComplianceItem.ServiceDate.ToLocalTime().Date]++;

                var viewModel = ViewModelFactory.ViewModelContainer.Resolve<IRxTherapeuticComplianceItemViewModel>();
                viewModel.TherapeuticComplianceItem = therapeuticComplianceItem;
                // The suffix is added only when the whole input has more than one record on that
                // day. With two fills on the same date, the first gets " (1)" and the second gets
                // " (2)", because the running counter has already been incremented for the current
                // record.
                if (items.Count(i => i.ServiceDate.ToLocalTime().Date == therapeuticComplianceItem.ServiceDate.ToLocalTime().Date) > 1)
                    viewModel.DateSuffix = " (" + therapeuticComplianceItemsPerDay[therapeuticComplianceItem.ServiceDate.ToLocalTime().Date] + ")";

                // The && binds tighter than the ||, so this reads (any renewable and (before most
                // recent or most recent)) or (not most recent or not renewable). When no record is
                // renewable, the last clause is true for every record, so every record not
                // anticipated today is counted as effective.
                if (items.Any(tci => tci.IsRenewable) && (therapeuticComplianceItem.IsServiceBeforeMostRecent || therapeuticComplianceItem.IsMostRecentService) ||
                    (!therapeuticComplianceItem.IsMostRecentService || !therapeuticComplianceItem.IsRenewable))
                {
                    if (!therapeuticComplianceItem.IsAnticipatedToday)
                    {
                        EffectiveTherapeuticComplianceItems.Add(viewModel);
                    }
                }

                // Anticipated rows exist only if some record is renewable. A record flagged as
                // before the most recent can land in both lists.
                if (items.Any(tci => tci.IsRenewable))
                {
                    if (therapeuticComplianceItem.IsServiceBeforeMostRecent)
                    {
                        AnticipatedTherapeuticComplianceItems.Add(viewModel);
                    }
                    else
                    {
                        if (therapeuticComplianceItem.IsAnticipatedToday)
                        {
                            AnticipatedTherapeuticComplianceItems.Add(viewModel);
                        }
                    }
                }
            }
            // The two lists are plain auto-properties with no notification of their own, so the
            // view learns of the new lists only through these explicit raises.
            RaisePropertyChanged(() => EffectiveTherapeuticComplianceItems);
            RaisePropertyChanged(() => AnticipatedTherapeuticComplianceItems);
            RaisePropertyChanged(() => TherapeuticComplianceItems);
            UpdateChartProperties();
        }

        public Size ZoomDifferenceBetweenDaysSupply
        {
            get
            {
                return _zoomDifferenceBetweenDaysSupply;
            }
            set
            {
                _zoomDifferenceBetweenDaysSupply = value;
                RaisePropertyChanged(() => ZoomDifferenceBetweenDaysSupply);
            }
        }

        public double HorizontalZoomRangeStartDifferenceBetweenDaysSupply
        {
            get
            {
                return _horizontalZoomRangeStartDifferenceBetweenDaysSupply;
            }
            set
            {
                _horizontalZoomRangeStartDifferenceBetweenDaysSupply = value;
                RaisePropertyChanged(() => HorizontalZoomRangeStartDifferenceBetweenDaysSupply);
            }
        }

        public double HorizontalZoomRangeEndDifferenceBetweenDaysSupply
        {
            get
            {
                return _horizontalZoomRangeEndDifferenceBetweenDaysSupply;
            }
            set
            {
                _horizontalZoomRangeEndDifferenceBetweenDaysSupply = value;
                RaisePropertyChanged(() => HorizontalZoomRangeEndDifferenceBetweenDaysSupply);
            }
        }

        public double MajorStepDifferenceBetweenDaysSupply
        {
            get
            {
                return _majorStepDifferenceBetweenDaysSupply;
            }
            set
            {
                _majorStepDifferenceBetweenDaysSupply = value;
                RaisePropertyChanged(() => MajorStepDifferenceBetweenDaysSupply);
            }
        }

        public Size ZoomComparingDuration
        {
            get
            {
                return _zoomComparingDuration;
            }
            set
            {
                _zoomComparingDuration = value;
                RaisePropertyChanged(() => ZoomComparingDuration);
            }
        }

        public double HorizontalZoomRangeStartComparingDuration
        {
            get
            {
                return _horizontalZoomRangeStartComparingDuration;
            }
            set
            {
                _horizontalZoomRangeStartComparingDuration = value;
                RaisePropertyChanged(() => HorizontalZoomRangeStartComparingDuration);
            }
        }

        public double HorizontalZoomRangeEndComparingDuration
        {
            get
            {
                return _horizontalZoomRangeEndComparingDuration;
            }
            set
            {
                _horizontalZoomRangeEndComparingDuration = value;
                RaisePropertyChanged(() => HorizontalZoomRangeEndComparingDuration);
            }
        }

        /// <summary>
        /// Example with 40 rows: the zoom factor is ceil(40/15) = 3, and the range start is 1 -
        /// 15/40 = 0.625. The visible window then covers the last 15 of the 40 rows. With 15 rows
        /// or fewer, the whole axis from 0 to 1 is shown unzoomed.
        /// </summary>
        private void UpdateChartProperties()
        {
            // The combined list is rebuilt by this read, so the count excludes rows that appear in
            // both lists twice.
            int numberOfItems = TherapeuticComplianceItems.Count;
            
            if (numberOfItems > MaxItem)
            {
                var zoomScale = (int)Math.Ceiling(numberOfItems / (double)MaxItem);
                ZoomComparingDuration = new Size(zoomScale, 1);
                HorizontalZoomRangeStartComparingDuration = 1 - 1.0 / numberOfItems * MaxItem;
                HorizontalZoomRangeEndComparingDuration = 1;

                ZoomDifferenceBetweenDaysSupply = new Size(zoomScale, 1);
                HorizontalZoomRangeStartDifferenceBetweenDaysSupply = 1 - 1.0 / numberOfItems * MaxItem;
                HorizontalZoomRangeEndDifferenceBetweenDaysSupply = 1;
            }
            else
            {
                ZoomComparingDuration = new Size(1, 1);
                HorizontalZoomRangeStartComparingDuration = 0;
                HorizontalZoomRangeEndComparingDuration = 1;

                ZoomDifferenceBetweenDaysSupply = new Size(1, 1);
                HorizontalZoomRangeStartDifferenceBetweenDaysSupply = 0;
                HorizontalZoomRangeEndDifferenceBetweenDaysSupply = 1;
            }

            // A step of 5 is used when every difference is zero, which includes an empty list.
            // Otherwise the step is set to 0.
            MajorStepDifferenceBetweenDaysSupply = 
                TherapeuticComplianceItems.All(i => i.DaysSupplyDifference == 0) ? 
                    5 : 
                    0;
        }

        public List<IRxTherapeuticComplianceItemViewModel> EffectiveTherapeuticComplianceItems { get; set; }

        public List<IRxTherapeuticComplianceItemViewModel> AnticipatedTherapeuticComplianceItems { get; set; }

        /// <summary>
        /// Union keeps effective rows first and drops any anticipated row the default equality
        /// comparer finds already present. It throws if either list is still null.
        /// </summary>
        public List<IRxTherapeuticComplianceItemViewModel> TherapeuticComplianceItems => EffectiveTherapeuticComplianceItems.Union(AnticipatedTherapeuticComplianceItems).ToList();

        public string MedicationName
        {
            get
            {
                return _medicationName;
            }
            set
            {
                _medicationName = value;
                RaisePropertyChanged(() => MedicationName);
            }
        }
    }
}
