/*
 * Presents one task item of an original work order as read-only display strings plus a view-only
 * list of its attached files. The constructor stores the task item, then reads
 * AttachedImagesEditorControlViewModel, which resolves the lazy editor with this object passed as
 * its "parent" parameter. It then turns off manual adding and preview on the editor and loads the
 * task's files into it. Every display property is recomputed from the stored task item on each
 * read, and nothing is cached. The parent-interface members report the editor as disabled and
 * ignore add and delete requests.
 */
using Infrastructure.DataContract.Helper;
using Pharmacy.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Collections.Generic;
using Pharmacy.Presentation.ViewModel.Resources;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container;
using System;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using System.Globalization;

namespace Pharmacy.Presentation.ViewModel
{
    public class OriginalWorkOrderItemViewModel : ContainerViewModel, IAttachedImagesEditorControlViewModelParent
    {
        private readonly Lazy<IAttachedImagesEditorControlViewModel> _attachedImagesEditorControlViewModel;
        public IAttachedImagesEditorControlViewModel AttachedImagesEditorControlViewModel { get { return _attachedImagesEditorControlViewModel.Value; } }

        private TaskItemDataContract _taskItem;

        public OriginalWorkOrderItemViewModel(TaskItemDataContract taskItem) : base(typeof(OriginalWorkOrderItemViewModel).Name)
        {
            // Supplies this instance to the resolved editor as the constructor parameter named
            // "parent".
            _attachedImagesEditorControlViewModel = GetViewModelFactory<IAttachedImagesEditorControlViewModel>(true, new ParameterOverride("parent", this));
            // Must be assigned before the LoadImage call below, which reads the task's Files.
            _taskItem = taskItem;
            AttachedImagesEditorControlViewModel.DisableManualAdding();
            AttachedImagesEditorControlViewModel.DisablePreview();
            AttachedImagesEditorControlViewModel.LoadImage(null, _taskItem.Files);
        }

        public string PatientName { get { return _taskItem.PatientFullName; } }

        public string TaskItemType { get { return _taskItem.Type.GetLocalizedText(); } }

        /// <summary>
        /// Yields an empty string, not null, when the task has no Rx number.
        /// </summary>
        public string RxNumber
        {
            get
            {
                if (_taskItem.PrescriptionRxNumber.HasValue)
                {
                    // Only a present Rx number is formatted, through RxNumber.To8DigitsString.
                    return new RxNumber(_taskItem.PrescriptionRxNumber.Value).To8DigitsString();
                }
                return string.Empty;
            }
        }

        public string WrittenDate
        {
            get
            {
                if (_taskItem.PrescriptionWrittenDate.HasValue)
                {
                    // Formatted with the current UI culture, so the same date can render
                    // differently per user locale.
                    return DateTimeFormatter.GetLocalizedDate(_taskItem.PrescriptionWrittenDate.Value, CultureInfo.CurrentCulture, null);
                }
                return string.Empty;
            }
        }

        public string ProductName
        {
            get
            {
                // A blank product name gives an empty string even when strength or form are set.
                // Otherwise the three parts are joined with single spaces, and a null part becomes
                // empty; for example "A", null, "Tab" gives "A  Tab".
                if (!string.IsNullOrWhiteSpace(_taskItem.PrescriptionProductName))
                {
                    return string.Format("{0} {1} {2}", _taskItem.PrescriptionProductName, _taskItem.PrescriptionMedicationStrength, _taskItem.PrescriptionMedicationForm);
                }

                return string.Empty;
            }
        }

        public string PatientNote
        {
            get { return _taskItem.Comment; }
        }

        public Guid? PatientUniqueId
        {
            get { return _taskItem.PatientUniqueId; }
        }

        /// <summary>
        /// Because this returns false and the two handlers below do nothing, the editor can only
        /// show the files loaded in the constructor.
        /// </summary>
        public bool IsAttachedImagesEditorEnabled { get { return false; } }
        public void AddImageCommandExecute(List<FileInfoDataContract> newImages) { }
        public void DeleteImageCommandExecute(RxDataEntryRequestImage image) { }
    }
}
