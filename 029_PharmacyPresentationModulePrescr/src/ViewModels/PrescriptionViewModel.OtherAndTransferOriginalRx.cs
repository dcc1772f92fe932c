/*
 * Exposes the prescription's "Other" section and part of its transferred original-prescription
 * information as bindable view-model properties. Each leaf value lives in its own backing field.
 * Wrapper properties such as Other, OtherStakeholders or OtherScannedImages build a fresh data
 * contract from those fields on every read, and on write they split an incoming contract back into
 * the fields. Enabled and visible flags form chains: a child is true only while its parent is
 * true, so each parent's Raise method also raises its children. Public setters open a
 * PropertyContext and record the changed property name, while the Ip setters write the same fields
 * through PropertyContext.GetSafeContext. Side-effect hooks on transfer fields run only when no
 * bulk assignment flag is set.
 */
using System;
using EO.WebBrowser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Report;
using Infrastructure.DataContract.Session;
using Infrastructure.WPF;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Ixbenia.Data;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.ServiceModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Practices.Unity.InterceptionExtension;
using CommonServiceLocator;
using EO.Extensions;
using Telerik.Windows.Controls;
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, INavigationService, IPrescriptionViewModel, IDashboardEventProvider
    {
        /// <summary>
        ///     Gets/sets the value the OtherDispensingOptions context.
        /// </summary>
        /// <value>The OtherDispensingOptions context.</value>
        public RxDispensingOptions OtherDispensingOptions
        {
            // Builds a new RxDispensingOptions on every read from the flat
            // OtherDispensingOptionsPharmacyDispensingOptions value. Replacing a member on the
            // returned object does not change the view model; assign the whole object or the flat
            // property instead.
            get
            {
                return new RxDispensingOptions
                       {
                           PharmacyDispensingOptions = OtherDispensingOptionsPharmacyDispensingOptions
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // A null assignment is replaced by an empty RxDispensingOptions, so the flat
                // property is then set from that empty instance rather than the setter throwing.
                if (value == null)
                {
                    value = new RxDispensingOptions();
                }

                // Marks the flat write below as part of a whole-object assignment. The flag is set
                // before the context opens and cleared as the last step inside it, so it is only
                // true while the nested setter runs.
                _isOtherDispensingOptionsChanging = true;
                // The nested flat setter opens its own PropertyContext while this outer one is
                // current, so the section's change is registered inside this wrapper's context.
                using (new PropertyContext(this))
                {
                    OtherDispensingOptionsPharmacyDispensingOptions = value.PharmacyDispensingOptions;

                    _isOtherDispensingOptionsChanging = false;
                }
            }
        }

#region IsChangedEntities
        /// <summary>
        ///     Gets/sets IsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled context.
        /// </summary>
        /// <value>The PharmacyCompliancePacksEnabled context.</value>
        public bool IsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled
        {
            // True only when this flag and IsOtherPharmacyCompliancePacksEnabled are both true.
            // That parent in turn needs IsOtherEnabled, which needs
            // IsPrescriptionDataContextEnabled. Example: with _isotherEnabled false, this returns
            // false even while its own field is true, and its stored value is kept for when the
            // ancestors are enabled again.
            get
            {
                return _isotherPharmacyCompliancePacksPharmacyCompliancePacksEnabled && IsOtherPharmacyCompliancePacksEnabled;
            }
            set
            {
                // Setting the value it already holds returns before any notification, so repeated
                // writes from bindings raise nothing.
                if (_isotherPharmacyCompliancePacksPharmacyCompliancePacksEnabled == value)
                {
                    return;
                }

                _isotherPharmacyCompliancePacksPharmacyCompliancePacksEnabled = value;
                // Only the backing field is compared and stored; the ancestor flags are read at
                // get time, so they play no part in this setter.
                RaiseIsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled()
        {
            // Called from this property's own setter and from
            // RaiseIsOtherPharmacyCompliancePacksEnabled, because the getter's result also changes
            // when the parent flag changes.
            RaisePropertyChanged("IsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled");
        }

        /// <summary>
        ///     Gets/sets the value the OtherPharmacyCompliancePacksPharmacyCompliancePacks context.
        /// </summary>
        /// <value>The OtherPharmacyCompliancePacksPharmacyCompliancePacks context.</value>
        public PharmacyCompliancePackDataContract[] OtherPharmacyCompliancePacksPharmacyCompliancePacks
        {
            get
            {
                // Returns the stored array instance itself, so the caller and the view model share
                // the same array object.
                return _otherPharmacyCompliancePacksPharmacyCompliancePacks;
            }

            [NotifyWhenDirty]
            set
            {
                // Arrays are compared by reference. Assigning the same instance again is a no-op
                // even if its elements were altered in place, while a new array with equal
                // elements counts as a change and is stored.
                if (value == _otherPharmacyCompliancePacksPharmacyCompliancePacks)
                {
                    return;
                }

                // The property name is registered as a string literal before the field is written,
                // so the literal has to be kept in step with the property name if either is
                // renamed.
                using (new PropertyContext(this))
                {
                    PropertyContext.Current.Add("OtherPharmacyCompliancePacksPharmacyCompliancePacks");

                    _otherPharmacyCompliancePacksPharmacyCompliancePacks = value;
                }
            }
        }

        /// <summary>
        ///     Internally sets the OtherPharmacyCompliancePacksPharmacyCompliancePacks context.
        /// </summary>
        /// <value>The OtherPharmacyCompliancePacksPharmacyCompliancePacks context.</value>
        protected PharmacyCompliancePackDataContract[] IpOtherPharmacyCompliancePacksPharmacyCompliancePacks
        {
            // Internal write path for the same field. It has no NotifyWhenDirty attribute and runs
            // no hook, but it still registers the property name in a PropertyContext.
            set
            {
                if (value == _otherPharmacyCompliancePacksPharmacyCompliancePacks)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // GetSafeContext hands back a context through lPropertyContext and reports in
                // lDispose whether this setter has to dispose it.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext);
                lPropertyContext.Add("OtherPharmacyCompliancePacksPharmacyCompliancePacks");
                _otherPharmacyCompliancePacksPharmacyCompliancePacks = value;
                // Disposes only when GetSafeContext returned true, leaving any other context to
                // the code that opened it.
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherPharmacyCompliancePacksEnabled context.
        /// </summary>
        /// <value>The PharmacyCompliancePacksEnabled context.</value>
        public bool IsOtherPharmacyCompliancePacksEnabled
        {
            get
            {
                // True only when this section flag and IsOtherEnabled are both true, so it also
                // follows IsPrescriptionDataContextEnabled through IsOtherEnabled.
                return _isotherPharmacyCompliancePacksEnabled && IsOtherEnabled;
            }
            set
            {
                if (_isotherPharmacyCompliancePacksEnabled == value)
                {
                    return;
                }

                _isotherPharmacyCompliancePacksEnabled = value;
                // The Raise method called here also refreshes the dependent field-level flag of
                // this section.
                RaiseIsOtherPharmacyCompliancePacksEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPharmacyCompliancePacksEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherPharmacyCompliancePacksEnabled()
        {
            // Raises this section's flag first and then the PharmacyCompliancePacks field flag,
            // whose getter reads this one. A new nested flag under this section must be chained
            // here as well, or its bound control keeps a stale enabled state.
            RaisePropertyChanged("IsOtherPharmacyCompliancePacksEnabled");
            RaiseIsOtherPharmacyCompliancePacksPharmacyCompliancePacksEnabled();
        }

        /// <summary>
        ///     Gets/sets IsOtherPharmacyCompliancePacksVisible context.
        /// </summary>
        /// <value>The PharmacyCompliancePacksVisible context.</value>
        public bool IsOtherPharmacyCompliancePacksVisible
        {
            get
            {
                // True only when this flag and IsOtherVisible are both true. No field-level
                // visible flag hangs under this section, so its Raise method notifies only this
                // property.
                return _isotherPharmacyCompliancePacksVisible && IsOtherVisible;
            }
            set
            {
                if (_isotherPharmacyCompliancePacksVisible == value)
                {
                    return;
                }

                _isotherPharmacyCompliancePacksVisible = value;
                RaiseIsOtherPharmacyCompliancePacksVisible();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPharmacyCompliancePacksVisible property changed event.
        /// </summary>
        private void RaiseIsOtherPharmacyCompliancePacksVisible()
        {
            RaisePropertyChanged("IsOtherPharmacyCompliancePacksVisible");
        }

        /// <summary>
        ///     Gets/sets the value the OtherPharmacyCompliancePacks context.
        /// </summary>
        /// <value>The OtherPharmacyCompliancePacks context.</value>
        public JalleNixCompliancePacks OtherPharmacyCompliancePacks
        {
            get
            {
                // Wraps the flat array into a new JalleNixCompliancePacks on each read. The array
                // inside is the same instance held by the view model, not a copy.
                return new JalleNixCompliancePacks
                       {
                           PharmacyCompliancePacks = OtherPharmacyCompliancePacksPharmacyCompliancePacks
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // Null becomes an empty JalleNixCompliancePacks, so the flat array is set from
                // that instance's PharmacyCompliancePacks.
                if (value == null)
                {
                    value = new JalleNixCompliancePacks();
                }

                // Set before and cleared inside the outer context, around the single flat
                // assignment, the same way as the other section wrappers.
                _isOtherPharmacyCompliancePacksChanging = true;
                using (new PropertyContext(this))
                {
                    OtherPharmacyCompliancePacksPharmacyCompliancePacks = value.PharmacyCompliancePacks;

                    _isOtherPharmacyCompliancePacksChanging = false;
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherStakeholdersStakeholdersEnabled context.
        /// </summary>
        /// <value>The StakeholdersEnabled context.</value>
        public bool IsOtherStakeholdersStakeholdersEnabled
        {
            get
            {
                // True only when this flag and IsOtherStakeholdersEnabled are both true, so it
                // also depends on IsOtherEnabled and IsPrescriptionDataContextEnabled.
                return _isotherStakeholdersStakeholdersEnabled && IsOtherStakeholdersEnabled;
            }
            set
            {
                if (_isotherStakeholdersStakeholdersEnabled == value)
                {
                    return;
                }

                _isotherStakeholdersStakeholdersEnabled = value;
                RaiseIsOtherStakeholdersStakeholdersEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherStakeholdersStakeholdersEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherStakeholdersStakeholdersEnabled()
        {
            // Called from this setter and from RaiseIsOtherStakeholdersEnabled, since the parent
            // flag also decides this getter's result.
            RaisePropertyChanged("IsOtherStakeholdersStakeholdersEnabled");
        }

        /// <summary>
        ///     Gets/sets the value the OtherStakeholdersStakeholders context.
        /// </summary>
        /// <value>The OtherStakeholdersStakeholders context.</value>
        public PrescriptionServiceSignatureDataContract[] OtherStakeholdersStakeholders
        {
            get
            {
                // Returns the stored signature array instance itself; no copy is made.
                return _otherStakeholdersStakeholders;
            }

            [NotifyWhenDirty]
            set
            {
                // Reference comparison, as for the compliance-pack array: only a different array
                // instance passes this check.
                if (value == _otherStakeholdersStakeholders)
                {
                    return;
                }

                using (new PropertyContext(this))
                {
                    // Registers the name inside the context before the field is written.
                    PropertyContext.Current.Add("OtherStakeholdersStakeholders");

                    _otherStakeholdersStakeholders = value;
                }
            }
        }

        /// <summary>
        ///     Internally sets the OtherStakeholdersStakeholders context.
        /// </summary>
        /// <value>The OtherStakeholdersStakeholders context.</value>
        protected PrescriptionServiceSignatureDataContract[] IpOtherStakeholdersStakeholders
        {
            set
            {
                // Same reference check as the public setter. This path skips the NotifyWhenDirty
                // attribute on the public accessor.
                if (value == _otherStakeholdersStakeholders)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // The context comes from GetSafeContext; the returned flag decides disposal below.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext);
                lPropertyContext.Add("OtherStakeholdersStakeholders");
                _otherStakeholdersStakeholders = value;
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherStakeholdersEnabled context.
        /// </summary>
        /// <value>The StakeholdersEnabled context.</value>
        public bool IsOtherStakeholdersEnabled
        {
            get
            {
                // True only when this flag and IsOtherEnabled are both true.
                return _isotherStakeholdersEnabled && IsOtherEnabled;
            }
            set
            {
                if (_isotherStakeholdersEnabled == value)
                {
                    return;
                }

                _isotherStakeholdersEnabled = value;
                RaiseIsOtherStakeholdersEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherStakeholdersEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherStakeholdersEnabled()
        {
            // Fans out to both dependents of this section: the grid-items flag (declared elsewhere
            // in the class) and the Stakeholders field flag. Both are raised even when only the
            // parent changed, because their getters read this flag.
            RaisePropertyChanged("IsOtherStakeholdersEnabled");
            RaiseIsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled();
            RaiseIsOtherStakeholdersStakeholdersEnabled();
        }

        /// <summary>
        ///     Gets/sets IsOtherStakeholdersVisible context.
        /// </summary>
        /// <value>The StakeholdersVisible context.</value>
        public bool IsOtherStakeholdersVisible
        {
            get
            {
                // Section visibility also requires IsOtherVisible, and through it
                // IsPrescriptionDataContextVisible.
                return _isotherStakeholdersVisible && IsOtherVisible;
            }
            set
            {
                if (_isotherStakeholdersVisible == value)
                {
                    return;
                }

                _isotherStakeholdersVisible = value;
                RaiseIsOtherStakeholdersVisible();
            }
        }

        /// <summary>
        ///     Raises the IsOtherStakeholdersVisible property changed event.
        /// </summary>
        private void RaiseIsOtherStakeholdersVisible()
        {
            RaisePropertyChanged("IsOtherStakeholdersVisible");
        }

        /// <summary>
        ///     Gets/sets the value the OtherStakeholders context.
        /// </summary>
        /// <value>The OtherStakeholders context.</value>
        public RxStakeholders OtherStakeholders
        {
            get
            {
                // Builds a new RxStakeholders on each read, holding the shared
                // OtherStakeholdersStakeholders array.
                return new RxStakeholders
                       {
                           Stakeholders = OtherStakeholdersStakeholders
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // A null RxStakeholders is treated as an empty one, so the flat array takes that
                // empty instance's Stakeholders value.
                if (value == null)
                {
                    value = new RxStakeholders();
                }

                // The section flag brackets only the flat assignment and is cleared before the
                // outer context is disposed.
                _isOtherStakeholdersChanging = true;
                using (new PropertyContext(this))
                {
                    OtherStakeholdersStakeholders = value.Stakeholders;

                    _isOtherStakeholdersChanging = false;
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherScannedImagesTotalImagesEnabled context.
        /// </summary>
        /// <value>The TotalImagesEnabled context.</value>
        public bool IsOtherScannedImagesTotalImagesEnabled
        {
            get
            {
                // True only when this flag and IsOtherScannedImagesEnabled are both true.
                return _isotherScannedImagesTotalImagesEnabled && IsOtherScannedImagesEnabled;
            }
            set
            {
                if (_isotherScannedImagesTotalImagesEnabled == value)
                {
                    return;
                }

                _isotherScannedImagesTotalImagesEnabled = value;
                RaiseIsOtherScannedImagesTotalImagesEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherScannedImagesTotalImagesEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherScannedImagesTotalImagesEnabled()
        {
            // Also raised from RaiseIsOtherScannedImagesEnabled, because the parent flag is part
            // of this getter.
            RaisePropertyChanged("IsOtherScannedImagesTotalImagesEnabled");
        }

        /// <summary>
        ///     Gets/sets the value the OtherScannedImagesTotalImages context.
        /// </summary>
        /// <value>The OtherScannedImagesTotalImages context.</value>
        public int OtherScannedImagesTotalImages
        {
            get
            {
                return _otherScannedImagesTotalImages;
            }

            [NotifyWhenDirty]
            set
            {
                // An int is compared by value, so assigning the current count again is a no-op.
                if (value == _otherScannedImagesTotalImages)
                {
                    return;
                }

                // Unlike the array properties in this file, this context is created with
                // ContextViewModelEvent.PropertyChanged. The Ip setter passes the same event to
                // GetSafeContext, and both paths should be changed together.
                using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
                {
                    PropertyContext.Current.Add("OtherScannedImagesTotalImages");

                    _otherScannedImagesTotalImages = value;
                }
            }
        }

        /// <summary>
        ///     Internally sets the OtherScannedImagesTotalImages context.
        /// </summary>
        /// <value>The OtherScannedImagesTotalImages context.</value>
        protected int IpOtherScannedImagesTotalImages
        {
            set
            {
                // The equality guard matches the public setter, so an unchanged count registers
                // nothing.
                if (value == _otherScannedImagesTotalImages)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // Passes ContextViewModelEvent.PropertyChanged so this internal path gets the same
                // kind of context as the public setter.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext, ContextViewModelEvent.PropertyChanged);
                lPropertyContext.Add("OtherScannedImagesTotalImages");
                _otherScannedImagesTotalImages = value;
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherScannedImagesEnabled context.
        /// </summary>
        /// <value>The ScannedImagesEnabled context.</value>
        public bool IsOtherScannedImagesEnabled
        {
            get
            {
                // The scanned-images section is enabled only while its own flag and IsOtherEnabled
                // are both true.
                return _isotherScannedImagesEnabled && IsOtherEnabled;
            }
            set
            {
                if (_isotherScannedImagesEnabled == value)
                {
                    return;
                }

                _isotherScannedImagesEnabled = value;
                RaiseIsOtherScannedImagesEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherScannedImagesEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherScannedImagesEnabled()
        {
            // Refreshes the TotalImages flag after this one, since that getter reads
            // IsOtherScannedImagesEnabled.
            RaisePropertyChanged("IsOtherScannedImagesEnabled");
            RaiseIsOtherScannedImagesTotalImagesEnabled();
        }

        /// <summary>
        ///     Gets/sets IsOtherScannedImagesVisible context.
        /// </summary>
        /// <value>The ScannedImagesVisible context.</value>
        public bool IsOtherScannedImagesVisible
        {
            get
            {
                // Visible only while its own flag and IsOtherVisible are both true.
                return _isotherScannedImagesVisible && IsOtherVisible;
            }
            set
            {
                if (_isotherScannedImagesVisible == value)
                {
                    return;
                }

                _isotherScannedImagesVisible = value;
                RaiseIsOtherScannedImagesVisible();
            }
        }

        /// <summary>
        ///     Raises the IsOtherScannedImagesVisible property changed event.
        /// </summary>
        private void RaiseIsOtherScannedImagesVisible()
        {
            RaisePropertyChanged("IsOtherScannedImagesVisible");
        }

        /// <summary>
        ///     Gets/sets the value the OtherScannedImages context.
        /// </summary>
        /// <value>The OtherScannedImages context.</value>
        public RxScannedImages OtherScannedImages
        {
            get
            {
                // Creates a new RxScannedImages on each read, carrying only the TotalImages count.
                return new RxScannedImages
                       {
                           TotalImages = OtherScannedImagesTotalImages
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // Null becomes an empty RxScannedImages, so OtherScannedImagesTotalImages is set
                // from that instance's TotalImages.
                if (value == null)
                {
                    value = new RxScannedImages();
                }

                // Brackets the single count assignment, like the other section wrappers. The
                // count's own setter then opens its context with the PropertyChanged event while
                // this outer context is current.
                _isOtherScannedImagesChanging = true;
                using (new PropertyContext(this))
                {
                    OtherScannedImagesTotalImages = value.TotalImages;

                    _isOtherScannedImagesChanging = false;
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled context.
        /// </summary>
        /// <value>The PrescriptionServiceDurResultsEnabled context.</value>
        public bool IsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled
        {
            get
            {
                // True only when this flag and IsOtherPrescriptionServiceDurResultsEnabled are
                // both true, so it also follows IsOtherEnabled.
                return _isotherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled && IsOtherPrescriptionServiceDurResultsEnabled;
            }
            set
            {
                if (_isotherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled == value)
                {
                    return;
                }

                _isotherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled = value;
                RaiseIsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled()
        {
            // Called by its own setter and by the section's Raise method, because the parent flag
            // feeds this getter.
            RaisePropertyChanged("IsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled");
        }

        /// <summary>
        ///     Gets/sets the value the OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults context.
        /// </summary>
        /// <value>The OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults context.</value>
        public PrescriptionServiceDurResultDataContract[] OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults
        {
            get
            {
                // Hands out the stored result array itself rather than a copy.
                return _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults;
            }

            [NotifyWhenDirty]
            set
            {
                // Compared by reference; a new array with equal elements is still stored as a
                // change.
                if (value == _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults)
                {
                    return;
                }

                using (new PropertyContext(this))
                {
                    // The name recorded here is the property's own name.
                    PropertyContext.Current.Add("OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults");

                    _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults = value;
                }
            }
        }

        /// <summary>
        ///     Internally sets the OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults context.
        /// </summary>
        /// <value>The OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults context.</value>
        protected PrescriptionServiceDurResultDataContract[] IpOtherPrescriptionServiceDurResultsPrescriptionServiceDurResults
        {
            set
            {
                // Internal counterpart of the public setter with the same reference check.
                if (value == _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // Disposal of the obtained context is left to the lDispose result, as in the other
                // Ip setters.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext);
                lPropertyContext.Add("OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults");
                _otherPrescriptionServiceDurResultsPrescriptionServiceDurResults = value;
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherPrescriptionServiceDurResultsEnabled context.
        /// </summary>
        /// <value>The PrescriptionServiceDurResultsEnabled context.</value>
        public bool IsOtherPrescriptionServiceDurResultsEnabled
        {
            get
            {
                // The DUR results section is enabled only while its own flag and IsOtherEnabled
                // are both true.
                return _isotherPrescriptionServiceDurResultsEnabled && IsOtherEnabled;
            }
            set
            {
                if (_isotherPrescriptionServiceDurResultsEnabled == value)
                {
                    return;
                }

                _isotherPrescriptionServiceDurResultsEnabled = value;
                RaiseIsOtherPrescriptionServiceDurResultsEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPrescriptionServiceDurResultsEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherPrescriptionServiceDurResultsEnabled()
        {
            // Raises the section flag and then its single field-level flag, which depends on it.
            RaisePropertyChanged("IsOtherPrescriptionServiceDurResultsEnabled");
            RaiseIsOtherPrescriptionServiceDurResultsPrescriptionServiceDurResultsEnabled();
        }

        /// <summary>
        ///     Gets/sets IsOtherPrescriptionServiceDurResultsVisible context.
        /// </summary>
        /// <value>The PrescriptionServiceDurResultsVisible context.</value>
        public bool IsOtherPrescriptionServiceDurResultsVisible
        {
            get
            {
                // Visible only while its own flag and IsOtherVisible are both true.
                return _isotherPrescriptionServiceDurResultsVisible && IsOtherVisible;
            }
            set
            {
                if (_isotherPrescriptionServiceDurResultsVisible == value)
                {
                    return;
                }

                _isotherPrescriptionServiceDurResultsVisible = value;
                RaiseIsOtherPrescriptionServiceDurResultsVisible();
            }
        }

        /// <summary>
        ///     Raises the IsOtherPrescriptionServiceDurResultsVisible property changed event.
        /// </summary>
        private void RaiseIsOtherPrescriptionServiceDurResultsVisible()
        {
            RaisePropertyChanged("IsOtherPrescriptionServiceDurResultsVisible");
        }

        /// <summary>
        ///     Gets/sets the value the OtherPrescriptionServiceDurResults context.
        /// </summary>
        /// <value>The OtherPrescriptionServiceDurResults context.</value>
        public RxPrescriptionServiceDurResults OtherPrescriptionServiceDurResults
        {
            get
            {
                // Builds a new RxPrescriptionServiceDurResults on each read around the shared
                // result array.
                return new RxPrescriptionServiceDurResults
                       {
                           PrescriptionServiceDurResults = OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // Null is replaced by an empty RxPrescriptionServiceDurResults before its array is
                // copied into the flat property.
                if (value == null)
                {
                    value = new RxPrescriptionServiceDurResults();
                }

                // Marks the nested array write as part of a whole-section assignment, and clears
                // the mark before the outer context ends.
                _isOtherPrescriptionServiceDurResultsChanging = true;
                using (new PropertyContext(this))
                {
                    OtherPrescriptionServiceDurResultsPrescriptionServiceDurResults = value.PrescriptionServiceDurResults;

                    _isOtherPrescriptionServiceDurResultsChanging = false;
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsOtherEnabled context.
        /// </summary>
        /// <value>The Enabled context.</value>
        public bool IsOtherEnabled
        {
            get
            {
                // The root of this file's enabled chain under IsPrescriptionDataContextEnabled.
                // Every Other section flag ANDs with this value, and each field flag ANDs with its
                // section flag.
                return _isotherEnabled && IsPrescriptionDataContextEnabled;
            }
            set
            {
                if (_isotherEnabled == value)
                {
                    return;
                }

                _isotherEnabled = value;
                // The Raise method notifies this flag and then every section that depends on it.
                RaiseIsOtherEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsOtherEnabled property changed event.
        /// </summary>
        private void RaiseIsOtherEnabled()
        {
            // Raises this flag and then the nine section flags in order, and each of those raises
            // its own field flags. Example: switching IsOtherEnabled to false notifies
            // IsOtherStakeholdersEnabled, IsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled
            // and IsOtherStakeholdersStakeholdersEnabled, so bound controls re-read values that
            // have now become false. Sections added to Other must be added to this list.
            RaisePropertyChanged("IsOtherEnabled");
            RaiseIsOtherDetailEnabled();
            RaiseIsOtherSpecialConsiderationsEnabled();
            RaiseIsOtherPrescriptionServiceClaimStatusEnabled();
            RaiseIsOtherPrescriptionServiceClaimResultEnabled();
            RaiseIsOtherDispensingOptionsEnabled();
            RaiseIsOtherPharmacyCompliancePacksEnabled();
            RaiseIsOtherStakeholdersEnabled();
            RaiseIsOtherScannedImagesEnabled();
            RaiseIsOtherPrescriptionServiceDurResultsEnabled();
        }

        /// <summary>
        ///     Gets/sets IsOtherVisible context.
        /// </summary>
        /// <value>The Visible context.</value>
        public bool IsOtherVisible
        {
            get
            {
                // Root of this file's visibility chain under IsPrescriptionDataContextVisible;
                // each section visibility flag ANDs with it.
                return _isotherVisible && IsPrescriptionDataContextVisible;
            }
            set
            {
                if (_isotherVisible == value)
                {
                    return;
                }

                _isotherVisible = value;
                RaiseIsOtherVisible();
            }
        }

        /// <summary>
        ///     Raises the IsOtherVisible property changed event.
        /// </summary>
        private void RaiseIsOtherVisible()
        {
            // Raises this flag and then the visibility of all nine sections, which mirrors the
            // sections listed in RaiseIsOtherEnabled.
            RaisePropertyChanged("IsOtherVisible");
            RaiseIsOtherDetailVisible();
            RaiseIsOtherSpecialConsiderationsVisible();
            RaiseIsOtherPrescriptionServiceClaimStatusVisible();
            RaiseIsOtherPrescriptionServiceClaimResultVisible();
            RaiseIsOtherDispensingOptionsVisible();
            RaiseIsOtherPharmacyCompliancePacksVisible();
            RaiseIsOtherStakeholdersVisible();
            RaiseIsOtherScannedImagesVisible();
            RaiseIsOtherPrescriptionServiceDurResultsVisible();
        }

        /// <summary>
        ///     Gets/sets the value the Other context.
        /// </summary>
        /// <value>The Other context.</value>
        public RxOtherDetailDataContext Other
        {
            get
            {
                // Composes the whole Other section from the nine section wrappers. Each member is
                // freshly built by its own getter, so every read allocates a new object graph over
                // the shared flat fields.
                return new RxOtherDetailDataContext
                       {
                           Detail = OtherDetail,
                           SpecialConsiderations = OtherSpecialConsiderations,
                           PrescriptionServiceClaimStatus = OtherPrescriptionServiceClaimStatus,
                           PrescriptionServiceClaimResult = OtherPrescriptionServiceClaimResult,
                           DispensingOptions = OtherDispensingOptions,
                           PharmacyCompliancePacks = OtherPharmacyCompliancePacks,
                           Stakeholders = OtherStakeholders,
                           ScannedImages = OtherScannedImages,
                           PrescriptionServiceDurResults = OtherPrescriptionServiceDurResults
                       };
            }

            [NotifyWhenDirty]
            set
            {
                // A null assignment is replaced by an empty RxOtherDetailDataContext, so every
                // section is then set from that instance's members.
                if (value == null)
                {
                    value = new RxOtherDetailDataContext();
                }

                // _isOtherChanging is true for all nine section writes. Each section setter also
                // sets its own flag, so during this block both the outer flag and the current
                // section's flag are set.
                _isOtherChanging = true;
                using (new PropertyContext(this))
                {
                    // Sections are assigned in a fixed order inside one outer PropertyContext,
                    // starting with Detail. The wrapper setters shown here turn a null section
                    // into an empty one, so their flat fields are set from that empty instance.
                    OtherDetail = value.Detail;
                    OtherSpecialConsiderations = value.SpecialConsiderations;
                    OtherPrescriptionServiceClaimStatus = value.PrescriptionServiceClaimStatus;
                    OtherPrescriptionServiceClaimResult = value.PrescriptionServiceClaimResult;
                    OtherDispensingOptions = value.DispensingOptions;
                    OtherPharmacyCompliancePacks = value.PharmacyCompliancePacks;
                    OtherStakeholders = value.Stakeholders;
                    OtherScannedImages = value.ScannedImages;
                    OtherPrescriptionServiceDurResults = value.PrescriptionServiceDurResults;

                    // Cleared inside the using block, after the last section is written.
                    _isOtherChanging = false;
                }
            }
        }

        /// <summary>
        ///     Transfers the original rx information never filled changed.
        /// </summary>
        private void TransferOriginalRxInformationNeverFilledChanged()
        {
            // Acts only when the flag is true. Example: NeverFilled = true sets both service dates
            // to null through their Ip setters, while false or null leaves any existing dates in
            // place.
            if (TransferOriginalRxInformationNeverFilled != null)
            {
                if (TransferOriginalRxInformationNeverFilled == true)
                {
                    // The Ip setters are used to clear the dates, not the public ones, so this
                    // internal change does not pass through the NotifyWhenDirty accessors.
                    IpTransferOriginalRxInformationFirstServiceDate = null;
                    IpTransferOriginalRxInformationLastServiceDate = null;
                }
            }
        }

        /// <summary>
        ///     Gets/sets IsTransferOriginalRxInformationNeverFilledEnabled context.
        /// </summary>
        /// <value>The NeverFilledEnabled context.</value>
        public bool IsTransferOriginalRxInformationNeverFilledEnabled
        {
            get
            {
                // Enabled only while this flag and IsTransferOriginalRxInformationEnabled are both
                // true.
                return _istransferOriginalRxInformationNeverFilledEnabled && IsTransferOriginalRxInformationEnabled;
            }
            set
            {
                if (_istransferOriginalRxInformationNeverFilledEnabled == value)
                {
                    return;
                }

                _istransferOriginalRxInformationNeverFilledEnabled = value;
                RaiseIsTransferOriginalRxInformationNeverFilledEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsTransferOriginalRxInformationNeverFilledEnabled property changed event.
        /// </summary>
        private void RaiseIsTransferOriginalRxInformationNeverFilledEnabled()
        {
            // Raised only by this property's own setter here; the dependency on
            // IsTransferOriginalRxInformationEnabled is read in the getter.
            RaisePropertyChanged("IsTransferOriginalRxInformationNeverFilledEnabled");
        }

        /// <summary>
        ///     Gets/sets the value the TransferOriginalRxInformationNeverFilled context.
        /// </summary>
        /// <value>The TransferOriginalRxInformationNeverFilled context.</value>
        public bool? TransferOriginalRxInformationNeverFilled
        {
            get
            {
                // Returns the three-state value; null means no answer has been given and is kept
                // apart from false.
                return _transferOriginalRxInformationNeverFilled;
            }

            [NotifyWhenDirty]
            set
            {
                // Nullable comparison treats null == null as equal, so re-setting null is a no-op,
                // while changing null to false counts as a change.
                if (value == _transferOriginalRxInformationNeverFilled)
                {
                    return;
                }

                using (new PropertyContext(this))
                {
                    // The name is registered in the context before the field and any hook run, so
                    // the hook's own writes happen inside the same context.
                    PropertyContext.Current.Add("TransferOriginalRxInformationNeverFilled");

                    _transferOriginalRxInformationNeverFilled = value;

                    // The hook is skipped while the whole prescription, the Transfer group or the
                    // original-Rx group is being assigned. Example: loading a stored transfer with
                    // NeverFilled true and existing service dates keeps those dates, while a user
                    // setting it to true clears them.
                    if (!_isPrescriptionDataContextChanging && !_isTransferChanging && !_isTransferOriginalRxInformationChanging)
                    {
                        TransferOriginalRxInformationNeverFilledChanged();
                    }
                }
            }
        }

        /// <summary>
        ///     Internally sets the TransferOriginalRxInformationNeverFilled context.
        /// </summary>
        /// <value>The TransferOriginalRxInformationNeverFilled context.</value>
        protected bool? IpTransferOriginalRxInformationNeverFilled
        {
            set
            {
                // Internal write path; it never calls
                // TransferOriginalRxInformationNeverFilledChanged, so setting the flag this way
                // never clears the service dates.
                if (value == _transferOriginalRxInformationNeverFilled)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // The returned lDispose decides below whether this setter closes the context
                // itself.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext);
                lPropertyContext.Add("TransferOriginalRxInformationNeverFilled");
                _transferOriginalRxInformationNeverFilled = value;
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Transfers the original rx information original written date changed.
        /// </summary>
        private void TransferOriginalRxInformationOriginalWrittenDateChanged()
        {
            // Copies the transferred original written date into the detail identification written
            // date through its Ip setter, so the detail field follows the transfer date.
            IpDetailIdentificationWrittenDate = TransferOriginalRxInformationOriginalWrittenDate;
            // Raises a change for DetailQuantitiesNumberRefillsDetail, whose value is defined
            // elsewhere in the class, so its bindings re-read it once the written date has been
            // copied.
            RaisePropertyChanged(() => DetailQuantitiesNumberRefillsDetail);
        }

        /// <summary>
        ///     Gets/sets IsTransferOriginalRxInformationOriginalWrittenDateEnabled context.
        /// </summary>
        /// <value>The OriginalWrittenDateEnabled context.</value>
        public bool IsTransferOriginalRxInformationOriginalWrittenDateEnabled
        {
            get
            {
                // Enabled only while this flag and IsTransferOriginalRxInformationEnabled are both
                // true.
                return _istransferOriginalRxInformationOriginalWrittenDateEnabled && IsTransferOriginalRxInformationEnabled;
            }
            set
            {
                if (_istransferOriginalRxInformationOriginalWrittenDateEnabled == value)
                {
                    return;
                }

                _istransferOriginalRxInformationOriginalWrittenDateEnabled = value;
                RaiseIsTransferOriginalRxInformationOriginalWrittenDateEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsTransferOriginalRxInformationOriginalWrittenDateEnabled property changed event.
        /// </summary>
        private void RaiseIsTransferOriginalRxInformationOriginalWrittenDateEnabled()
        {
            // Raised only from the setter above in this file.
            RaisePropertyChanged("IsTransferOriginalRxInformationOriginalWrittenDateEnabled");
        }

        /// <summary>
        ///     Gets/sets IsTransferOriginalRxInformationOriginalWrittenDateMandatory context.
        /// </summary>
        /// <value>The OriginalWrittenDateMandatory context.</value>
        public bool IsTransferOriginalRxInformationOriginalWrittenDateMandatory
        {
            get
            {
                // Mandatory only while this flag and IsRequiredFieldVisible are both true. Unlike
                // the enabled flags, it is not chained to IsTransferOriginalRxInformationEnabled.
                return _istransferOriginalRxInformationOriginalWrittenDateMandatory && IsRequiredFieldVisible;
            }
            set
            {
                if (_istransferOriginalRxInformationOriginalWrittenDateMandatory == value)
                {
                    return;
                }

                _istransferOriginalRxInformationOriginalWrittenDateMandatory = value;
                // Raises directly without a Raise helper, so no other property is notified when
                // this flag changes.
                RaisePropertyChanged("IsTransferOriginalRxInformationOriginalWrittenDateMandatory");
            }
        }

        /// <summary>
        ///     Gets/sets the value the TransferOriginalRxInformationOriginalWrittenDate context.
        /// </summary>
        /// <value>The TransferOriginalRxInformationOriginalWrittenDate context.</value>
        [DataContractAssociation(typeof(RxTransferOriginalRxInformation), "OriginalWrittenDate")]
        public DateTime TransferOriginalRxInformationOriginalWrittenDate
        {
            get
            {
                // Plain DateTime, so the field always holds a date; an unset value is
                // default(DateTime), not null.
                return _transferOriginalRxInformationOriginalWrittenDate;
            }

            [NotifyWhenDirty]
            set
            {
                // DateTime is compared by value, so assigning an equal date again is a no-op and
                // the hook does not run.
                if (value == _transferOriginalRxInformationOriginalWrittenDate)
                {
                    return;
                }

                using (new PropertyContext(this))
                {
                    // Registered before the field is written and before the hook, so the hook's
                    // write to the detail date falls inside this same context.
                    PropertyContext.Current.Add("TransferOriginalRxInformationOriginalWrittenDate");

                    _transferOriginalRxInformationOriginalWrittenDate = value;

                    // Skipped during bulk assignment of the prescription, the Transfer group or
                    // the original-Rx group, so loading stored data does not overwrite the detail
                    // identification written date.
                    if (!_isPrescriptionDataContextChanging && !_isTransferChanging && !_isTransferOriginalRxInformationChanging)
                    {
                        TransferOriginalRxInformationOriginalWrittenDateChanged();
                    }
                }
            }
        }

        /// <summary>
        ///     Internally sets the TransferOriginalRxInformationOriginalWrittenDate context.
        /// </summary>
        /// <value>The TransferOriginalRxInformationOriginalWrittenDate context.</value>
        protected DateTime IpTransferOriginalRxInformationOriginalWrittenDate
        {
            set
            {
                // Internal path; unlike the public setter it does not copy the date into the
                // detail identification written date.
                if (value == _transferOriginalRxInformationOriginalWrittenDate)
                {
                    return;
                }

                PropertyContext lPropertyContext;
                // The context comes from GetSafeContext; the lDispose flag returned with it
                // controls disposal.
                var lDispose = PropertyContext.GetSafeContext(this, out lPropertyContext);
                lPropertyContext.Add("TransferOriginalRxInformationOriginalWrittenDate");
                _transferOriginalRxInformationOriginalWrittenDate = value;
                if (lDispose)
                {
                    lPropertyContext.Dispose();
                }
            }
        }

        /// <summary>
        ///     Gets/sets the TransferOriginalRxInformationFirstServiceDate context.
        /// </summary>
        [DataContractAssociation(typeof(RxTransferOriginalRxInformation), "FirstServiceDate")]
        public DateTime? TransferOriginalRxInformationFirstServiceDate
        {
            // Reads the backing field directly. Null means no first service date, the state
            // TransferOriginalRxInformationNeverFilledChanged sets when the prescription is marked
            // never filled.
            get { return _transferOriginalRxInformationFirstServiceDate; }
            // The public setter only forwards to IpTransferOriginalRxInformationFirstServiceDate,
            // so public and internal writes share one implementation; the public accessor adds the
            // NotifyWhenDirty attribute.
            [NotifyWhenDirty]
            set { IpTransferOriginalRxInformationFirstServiceDate = value; }
        }

        /// <summary>
        ///     Gets/sets the TransferOriginalRxInformationLastServiceDate context.
        /// </summary>
        [DataContractAssociation(typeof(RxTransferOriginalRxInformation), "LastServiceDate")]
        public DateTime? TransferOriginalRxInformationLastServiceDate
        {
            // Null means no last service date; it is cleared together with the first service date
            // when NeverFilled becomes true.
            get { return _transferOriginalRxInformationLastServiceDate; }
            // Forwards to IpTransferOriginalRxInformationLastServiceDate, the same setter that
            // TransferOriginalRxInformationNeverFilledChanged uses to clear the date.
            [NotifyWhenDirty]
            set { IpTransferOriginalRxInformationLastServiceDate = value; }
        }

        /// <summary>
        ///     Gets/sets IsTransferOriginalRxInformationFirstServiceDateEnabled context.
        /// </summary>
        /// <value>The FirstServiceDateEnabled context.</value>
        public bool IsTransferOriginalRxInformationFirstServiceDateEnabled
        {
            get
            {
                // Enabled only while this flag and IsTransferOriginalRxInformationEnabled are both
                // true.
                return _istransferOriginalRxInformationFirstServiceDateEnabled && IsTransferOriginalRxInformationEnabled;
            }
            set
            {
                if (_istransferOriginalRxInformationFirstServiceDateEnabled == value)
                {
                    return;
                }

                _istransferOriginalRxInformationFirstServiceDateEnabled = value;
                // Only this property's own name is raised, since no other flag in this file
                // depends on it.
                RaiseIsTransferOriginalRxInformationFirstServiceDateEnabled();
            }
        }

        /// <summary>
        ///     Raises the IsTransferOriginalRxInformationFirstServiceDateEnabled property changed event.
        /// </summary>
        private void RaiseIsTransferOriginalRxInformationFirstServiceDateEnabled()
        {
            RaisePropertyChanged("IsTransferOriginalRxInformationFirstServiceDateEnabled");
        }
#endregion
    }
}
