/*
 * Note grid for clinical problems, where the problem Type controls which creation, modification
 * and privacy options the view offers. Changing Type, directly or through SetClinicalProblemsType,
 * notifies the dependent properties, and new notes start as non-private. The item view appends a
 * subclass-extendable SortOrder list after the sort descriptions the base view already has.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Infrastructure.Common;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Note;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
  public class ClinicalProblemsNoteGridViewModel : NoteGridViewModel, IClinicalProblemsNoteGridViewModel
  {
    #region Members

    private ClinicalProblemsType _type;
    private List<SortDescription> _sortOrder;
    #endregion
    #region Constructor

    public ClinicalProblemsNoteGridViewModel()
    {
      // Notes default to non-private; DoAddNote resets this again after its base call.
      IsPrivate = false;
      _sortOrder = new List<SortDescription>();
    }

    #endregion

    #region Properties

    public ClinicalProblemsType Type
    {
      get { return _type; }
      set
      {
        _type = value;
        RaisePropertyChanged(() => Type);
        // The view re-reads these three whenever the problem type changes, since they are not
        // notified anywhere else here.
        RaisePropertyChanged(() => EnableCreation);
        RaisePropertyChanged(() => EnableModification);
        RaisePropertyChanged(() => IsPrivateAvailable);
      }
    }
    #endregion

    #region Overrides

    public override void DoAddNote()
    {
      // The selection is cleared before the base call runs, and IsPrivate is reset after it, so
      // any privacy value the base call sets is overwritten.
      CurrentItem = null;
      base.DoAddNote();
      IsPrivate = false;
      RaisePropertyChanged(() => Binding);
    }

    /// <summary>
    /// Empty unless a subclass fills it. The list itself is mutable even though the property has
    /// only a getter.
    /// </summary>
    protected List<SortDescription> SortOrder
    {
      get { return _sortOrder; }
    }

    public override ListCollectionView ItemCollection
    {
      get
      {
        var view = base.ItemCollection;
        // These keys come after the base view's keys, so they only order items that the earlier
        // keys leave tied. They are added on every read of ItemCollection.
        view.SortDescriptions.AddRange(SortOrder);
        return view;
      }
    }

    #endregion
    #region Interface


    public void SetClinicalProblemsType(ClinicalProblemsType type)
    {
      Type = type;
    }
    #endregion

    #region Navigation

    protected override bool IsNavigationTarget(NavigationRequestType requestType,
        ViewParameterCollection parameterCollection)
    {
      // Accepts every request, but OnNavigatedTo then throws RequestNavigateDeprecatedException.
      return true;
    }

    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
        ViewParameterCollection parameterCollection)
    {
      throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
    }
    #endregion

  }
}
