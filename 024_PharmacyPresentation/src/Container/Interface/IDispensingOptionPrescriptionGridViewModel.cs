/*
 * Extends the dispensing-option grid for use inside a prescription. It adds a collection view over
 * the rows, the bound row collection, editor and edit toggles, note, create and delete commands,
 * and a link back to the prescription view model.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
namespace Pharmacy.Presentation.Container.Interface
{
    public interface IDispensingOptionPrescriptionGridViewModel : IDispensingOptionGridViewModel
    {
        ICollectionView Items { get; set; }
        bool IsEditionEnabled { get; set; }

        void OnLanguageChange(CultureInfo culture);

        ICommand ShowNoteCommand { get; }
        ICommand CreateItem { get; }

        /// <summary>
        /// Typed as Prism DelegateCommand rather than ICommand, so holders can call
        /// RaiseCanExecuteChanged on it directly.
        /// </summary>
        DelegateCommand DeleteItemCommand { get; }

        bool IsShowEditor { get; set; }

        ObservableConcurrentCollection<IDispensingOptionGridViewItemModel> Binding { get; set; }

        IPrescriptionViewModel PrescriptionViewModel { get; set; }
    }
}
