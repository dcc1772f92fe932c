/*
 * Edits two patient payment settings: an optional maximum payments amount and a payment card usage
 * choice. SetPatientPaymentOptionsData fills both from a patient record. AssignDataContext copies
 * them back onto a contract. The card usage choices come from a lazily built enum list that is
 * relocalized when the language changes.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
  #region Using Directives

  using System;
  using System.ComponentModel;
  using System.Linq.Expressions;
  using Infrastructure.WPF;
  using Microsoft.Practices.Prism.ViewModel;
  using Pharmacy.DataContract.Patient;
  using Pharmacy.DataContract.Patient.Enum;
  using Pharmacy.Presentation.Helpers;
  using Pharmacy.Presentation.Module.Patient.Interface;
  using Pharmacy.Presentation.ViewModel;

  #endregion

  [TypeConverter(typeof(ViewModelService.Converter.ViewModelConverter<PatientPaymentOptionsViewModel, IPatientPaymentOptionsViewModel>))]
  public class PatientPaymentOptionsViewModel : Presentation.Container.ContainerViewModel, IPatientPaymentOptionsViewModel
  {
    private decimal? _maximumPaymentsAmount;
    private ObservableConcurrentCollection<EnumViewModel<PaymentCardUsage>> _paymentCardUsageList;
    private PaymentCardUsage _paymentCardUsage;

    #region Ctor

    public PatientPaymentOptionsViewModel()
        : base(typeof(PatientPaymentOptionsViewModel).Name)
    {

    }

    #endregion

    public virtual decimal? MaximumPaymentsAmount
    {
      get { return _maximumPaymentsAmount; }
      [NotifyWhenDirty]
      set
      {
        _maximumPaymentsAmount = value;
        RaisePropertyChanged(() => MaximumPaymentsAmount);
      }
    }

    public ObservableConcurrentCollection<EnumViewModel<PaymentCardUsage>> PaymentCardUsageList
    {
      // Built on the first read and cached; later reads return the same collection.
      get { return _paymentCardUsageList ?? (_paymentCardUsageList = EnumViewModel<PaymentCardUsage>.GetItems()); }
    }

    public PaymentCardUsage PaymentCardUsage
    {
      get { return _paymentCardUsage; }
      set
      {
        _paymentCardUsage = value;
        RaisePropertyChanged(() => PaymentCardUsage);
        // Reports the change under the name "PaymentCardUsage" after notifying bindings.
        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => PaymentCardUsage));
      }
    }

    #region IPatientPaymentOptionsViewModel Members

    /// <summary>
    /// Writes only these two fields onto the caller's contract, which must not be null; the
    /// reference itself is not replaced.
    /// </summary>
    public void AssignDataContext(ref PatientDataContract dataContract)
    {
      dataContract.MaximumPaymentsAmount = MaximumPaymentsAmount;
      dataContract.PaymentCardUsage = PaymentCardUsage;
    }

    public void SetPatientPaymentOptionsData(PatientDataContract patient)
    {
      Active = false;
      Loading = true;

      // Dirty flags are cleared before the assignments below, which run while Loading is true and
      // Active is false.
      ClearDirtyFlags();

      MaximumPaymentsAmount = patient?.MaximumPaymentsAmount;
      // A null patient yields a null amount and the card usage value 0.
      PaymentCardUsage = (PaymentCardUsage)(patient != null ? (int)patient.PaymentCardUsage : 0);

      Active = true;
      Loading = false;
    }

    #endregion

    #region BaseViewModel Members

    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      // Reading PaymentCardUsageList here builds the list if it does not exist yet.
      EnumViewModel<PaymentCardUsage>.RefreshLocalization(PaymentCardUsageList);
    }

    #endregion
  }
}
