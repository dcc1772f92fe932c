/*
 * Base for yes/no popups that binds YesCommand and NoCommand to the virtual ExecuteYes and
 * ExecuteNo. ExecuteNo, and application inactivity through it, call the abstract
 * RaiseClosingEvent. A subclass therefore supplies only the closing event, Title, Content and an
 * optional Yes action. A language change re-raises Title and Content.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel
{
  public abstract class ConfirmationPopupViewModel : CompositeViewModel, IConfirmationPopupViewModel
  {
    #region Public Properties

    public DelegateCommand YesCommand { get; private set; }

    public DelegateCommand NoCommand { get; private set; }    

    #endregion //Public Properties

    #region Constructor

    protected ConfirmationPopupViewModel()
    {
      YesCommand = new DelegateCommand(ExecuteYes);
      NoCommand = new DelegateCommand(ExecuteNo);
    }

    #endregion //Constructor

    #region Override Methods
    /// <summary>
    /// Inactivity counts as No: the popup closes without running the Yes action.
    /// </summary>
    public override void OnApplicationInactive(ApplicationInactiveEvent e)
    {
      ExecuteNo();
    }
    #endregion //Override Methods

    #region Virtual Methods

    /// <summary>
    /// The default Yes does nothing, not even close the popup, so overrides close it themselves, as
    /// both DUR confirmations do.
    /// </summary>
    [ValidationErrorHandling]
    protected virtual void ExecuteYes()
    {

    }

    [ValidationErrorHandling]
    protected virtual void ExecuteNo()
    {
      RaiseClosingEvent();
    }

    protected abstract void RaiseClosingEvent();

    #endregion //Virtual Methods   

    #region Language Handling

    public abstract string Title { get; }

    public abstract string Content { get; }

    /// <summary>
    /// Title and Content are read on every get, so these notifications make bindings fetch the text
    /// in the new culture.
    /// </summary>
    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      base.OnLanguageChange(culture);
      RaisePropertyChanged(() => Title);
      RaisePropertyChanged(() => Content);
    }
    #endregion //Language Handling
  }
}
