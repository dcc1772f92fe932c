/*
 * Abstract base that keeps a DIS user preference contract and exposes an IsOpen flag, which is set
 * to true on construction.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using System;
using System.Linq.Expressions;


namespace Pharmacy.Presentation.ViewModel
{
  using Composite;

  public abstract class DisUserPreferenceViewModel : CompositeViewModel
  {
    #region fields

    private DisUserPreferenceDataContract _userPreferenceData;    

    #endregion // fields

    #region Properties
    private bool _isOpen;
    public bool IsOpen
    {
      get
      {
        return _isOpen;
      }
      set
      {
        // Skips the notification when the value is unchanged.
        if (value == _isOpen) return;
        _isOpen = value;
        RaisePropertyChanged(() => IsOpen);
      }
    }
    #endregion // Properties

    #region Constructor

    public DisUserPreferenceViewModel(DisUserPreferenceDataContract userPreferenceDataContract, String name)
      : base(name)
    {
      _userPreferenceData = userPreferenceDataContract;      
      // _isOpen starts false, so this assignment raises PropertyChanged for IsOpen.
      IsOpen = true;
    }

    #endregion Constructor
  }
}
