using Pharmacy.DataContract.LabTest.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// DataTemplate selector for <see cref="PatientLabTestEditorRangeListViewItemModel"/>.
    /// </summary>
    /// <remarks>
    /// This is used by <see cref="PatientLabTestEditorView"/> to provide a special tamplate to display the result range,
    /// and the "Flag" field, when the item corresponds to a range instead of a value.
    /// </remarks>
    public class LabResultRangeTemplateSelector
        : DataTemplateSelector
    {
        #region Properties

        /// <summary>
        /// The <see cref="DataTemplate"/> to use for "Result" ranges, that is ranges that are computed
        /// after an order of the given type are executed.
        /// </summary>
        public DataTemplate ResultRangeTemplate { get; set; }

        /// <summary>
        /// The default <see cref="DataTemplate"/> to use.
        /// </summary>
        public DataTemplate DefaultRangeTemplate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Items that are not PatientLabTestEditorRangeListViewItemModel fall back to the base
        /// selector, which yields no template of its own; only range items get one of the two
        /// templates below.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            PatientLabTestEditorRangeListViewItemModel listViewItem = item as PatientLabTestEditorRangeListViewItemModel;
            if (listViewItem == null)
                return base.SelectTemplate(item, container);

            // LabReferenceRange is read without a null check, so a range item must always carry a
            // reference range.
            LabReferenceRangeLevel level = listViewItem.LabReferenceRange.Level;
            switch (level)
            {
                // Only the Result level gets the special range/Flag template; every other level,
                // including any added later to the enum, falls to DefaultRangeTemplate.
                case LabReferenceRangeLevel.Result:
                    return ResultRangeTemplate;
                default:
                    return DefaultRangeTemplate;
            }
        }

        #endregion
    }
}
