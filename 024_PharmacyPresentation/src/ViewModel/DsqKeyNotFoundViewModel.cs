/*
 * Yes/no dialog that records the answer in a parameter object supplied by the caller. Yes sets
 * IsCancel to false, No sets it to true, and both close the dialog by clearing IsOpen. The caller
 * keeps the same instance and reads IsCancel after the dialog closes.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewModel.Resources;
using System.Linq.Expressions;
namespace Pharmacy.Presentation.ViewModel
{
  /// <summary>
  /// Mutable holder the caller passes in and later reads to learn which button was chosen.
  /// </summary>
  public class DsqKeyNotFoundParamDataContract
  {
    public bool IsCancel { get; set; }
  }

  public class DsqKeyNotFoundViewModel : CompositeViewModel
  {
    private readonly DsqKeyNotFoundParamDataContract _dsqKeyNotFoundParam;
    private bool _isOpen;


    public DelegateCommand YesCommand { get; private set; }

    public DelegateCommand NoCommand { get; private set; }

    #region Properties

    protected DsqKeyNotFoundParamDataContract DsqKeyNotFoundParamParam
    {
      get { return _dsqKeyNotFoundParam; }
    }

    #endregion Properties

    #region Constructor

    /// <summary>
    /// The parameter is stored without a null check, and both commands write to it.
    /// </summary>
    public DsqKeyNotFoundViewModel(DsqKeyNotFoundParamDataContract dsqKeyNotFoundParamParam)
    {
      _dsqKeyNotFoundParam = dsqKeyNotFoundParamParam;
      
      YesCommand = new DelegateCommand(YesCommandExecute);
      NoCommand = new DelegateCommand(NoCommandExecute);
      // The dialog opens as soon as it is constructed; _isOpen starts false, so the change
      // notification is raised.
      IsOpen = true;
    }

    #endregion Constructor

    #region Command

    private void YesCommandExecute()
    {
      DsqKeyNotFoundParamParam.IsCancel = false;
      IsOpen = false;
    }

    private void NoCommandExecute()
    {
      DsqKeyNotFoundParamParam.IsCancel = true;
      IsOpen = false;
    }

    #endregion Command    

    #region IsOpen

    public bool IsOpen
    {
      get { return _isOpen; }
      set
      {
        // Skips the notification when the value is unchanged, so a repeated close raises nothing.
        if (value == _isOpen) return;
        _isOpen = value;
        RaisePropertyChanged(() => IsOpen);
      }
    }

    #endregion IsOpen
  }
}
