/*
 * Builds a tree row for one scheduled transaction by copying its fields into bindable properties
 * and composing a bilingual display text from an operation name plus a target description. An
 * operation name is produced only when the operation's enum name starts with "Dis", and the prefix
 * is stripped before the rest goes to DisResponseUtil. A null transaction yields a "Loading" text
 * and leaves every other property unset. Checking the row raises ItemChecked after the base
 * handling, and a language change re-raises the text properties.
 */
using System.Globalization;
using Infrastructure.Client;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModel;
using Resources = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.TransactionDetailTreeItemViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class TransactionDetailTreeItemViewModel : TreeItemViewModel, ITransactionDetailTreeItemViewModel
    {
        #region Member Variables

        /// <summary>
        /// Compared against Operation.ToString() with StartsWith(string), which uses
        /// culture-sensitive comparison.
        /// </summary>
        private const string DisMessagePrefix = "Dis";
        private string _date;
        private string _serviceDate;
        private string _productName;
        private string _productIdentifier;
        private long _rxNumber;
        private string _healthProfessional;

        #endregion

        #region Constructors

        public TransactionDetailTreeItemViewModel(ScheduledTransactionDataContract scheduledTransaction) : base(typeof(TransactionDetailTreeItemViewModel).Name)
        {
            Transaction = scheduledTransaction;
            // GetDisplayText also sets TargetOperation, TargetDescription and the presentation
            // properties as side effects, so they are filled only by this call.
            DisplayText = GetDisplayText(scheduledTransaction);
        }

        #endregion

        #region Properties

        public ScheduledTransactionDataContract Transaction { get; private set; }

        public StringDataContract DisplayText { get; private set; }

        public StringDataContract TargetOperation { get; private set; }

        public StringDataContract TargetDescription { get; private set; }

        #endregion

        #region Methods

        protected StringDataContract GetDisplayText(ScheduledTransactionDataContract scheduledTransaction)
        {
            if (scheduledTransaction == null)
            {
                // English and French come from the same "Loading" resource, and the early return
                // leaves the other properties at their defaults.
                return new StringDataContract(Resources.TransactionDetailTreeItemViewModel.ResourceManager.GetString("Loading", LanguageHelper.CultureConstant.CiEn), Resources.TransactionDetailTreeItemViewModel.ResourceManager.GetString("Loading", LanguageHelper.CultureConstant.CiFr));
            }

            StringDataContract operationName = GetOperationName(scheduledTransaction);

            //TargetOperation for Invoice Transaction is empty if there is no information back from DIS for the transaction 
            TargetOperation = new StringDataContract(operationName.English, operationName.French);
            // A null description falls back to the "UnavailableData" resource in both languages.
            TargetDescription = scheduledTransaction.TargetDescription ?? new StringDataContract(Resources.TransactionDetailTreeItemViewModel.ResourceManager.GetString("UnavailableData", LanguageHelper.CultureConstant.CiEn), Resources.TransactionDetailTreeItemViewModel.ResourceManager.GetString("UnavailableData", LanguageHelper.CultureConstant.CiFr));
            // "d" is the short date pattern of the current culture at construction, and a missing
            // service date becomes an empty string.
            ServiceDate = scheduledTransaction.ServiceDate == null ? string.Empty : scheduledTransaction.ServiceDate.Value.ToString("d");
            Date = scheduledTransaction.ScheduledOn.ToString("d");
            ProductName = scheduledTransaction.ProductName;
            ProductIdentifier = scheduledTransaction.ProductIdentifier;
            RxNumber = scheduledTransaction.RxNumber;
            HealthProfessional = scheduledTransaction.HealthProfessional;

            // The two parts are joined with no separator, so an empty operation name leaves just
            // the description.
            return new StringDataContract(TargetOperation.English + TargetDescription.English, TargetOperation.French + TargetDescription.French);
        }

        /// <summary>
        /// Update displayed text on language change
        /// </summary>
        /// <param name="culture"></param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Only notifications are raised and nothing is recomputed. Date, ServiceDate, RxNumber
            // and HealthProfessional are not re-raised.
            RaisePropertyChanged(() => DisplayText);
            RaisePropertyChanged(() => TargetOperation);
            RaisePropertyChanged(() => TargetDescription);
            RaisePropertyChanged(() => ProductName);
            RaisePropertyChanged(() => ProductIdentifier);
        }

        private static StringDataContract GetOperationName(ScheduledTransactionDataContract scheduledTransaction)
        {
            // The enum member's name, not its numeric value.
            string operationString = scheduledTransaction.Operation.ToString();

            if (!operationString.StartsWith(DisMessagePrefix))
            {
                // Any operation outside the DIS set gets an empty name, built with the
                // single-argument constructor.
                return new StringDataContract(string.Empty);
            }
            
            // Drops the three-character prefix, so a ten-character name starting with "Dis" passes
            // its last seven characters.
            return DisResponseUtil.GenerateGlobalString(operationString.Substring(DisMessagePrefix.Length, operationString.Length - DisMessagePrefix.Length));
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the row is checked or unchecked.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ItemChecked;

        protected override void OnChecked(bool automaticSelection)
        {
            base.OnChecked(automaticSelection);
            // Raised after the base handling, and the null-conditional call makes it a no-op with
            // no subscribers.
            ItemChecked?.Invoke(this, System.EventArgs.Empty);
        }

        #endregion

        #region Properties (Presentation)

        /// <summary>
        /// Transaction's Date
        /// </summary>
        public string Date
        {
            get { return _date; }
            set
            {
                _date = value; 
                RaisePropertyChanged(() => Date);
            }
        }
        /// <summary>
        /// Transaction Service's Date (Same as Date but is "" when empty)
        /// </summary>
        public string ServiceDate
        {
            get { return _serviceDate; }
            set
            {
                _serviceDate = value; 
                RaisePropertyChanged(() => ServiceDate);
            }
        }

        /// <summary>
        /// Transaction's product name
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                RaisePropertyChanged(() => ProductName);
            }
        }

        /// <summary>
        /// Transaction's product identifier
        /// </summary>
        public string ProductIdentifier
        {
            get { return _productIdentifier; }
            set
            {
                _productIdentifier = value;
                RaisePropertyChanged(() => ProductIdentifier);
            }
        }

        /// <summary>
        /// Transaction's rx number
        /// </summary>
        public long RxNumber
        {
            get { return _rxNumber; }
            set
            {
                _rxNumber = value;
                RaisePropertyChanged(() => RxNumber);
            }
        }

        /// <summary>
        /// Transaction's health professional
        /// </summary>
        public string HealthProfessional
        {
            get { return _healthProfessional; }
            set
            {
                _healthProfessional = value;
                RaisePropertyChanged(() => HealthProfessional);
            }
        }

        #endregion
    }
}
