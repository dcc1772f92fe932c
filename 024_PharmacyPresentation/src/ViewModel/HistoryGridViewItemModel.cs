/*
 * Abstract grid-row view model that turns one clinical information data contract into display
 * values for a history grid. The contract arrives through navigation: OnNavigatedTo takes the
 * first navigation parameter and passes it to SetCurrentDisClinicalProblems, which replaces
 * Binding while the item is marked inactive and loading. Most getters read straight from that
 * Binding, checking Informant, Responsible or Note for null and returning null or an empty string
 * instead. Relationship and professional-type names are looked up through a data handler that is
 * created lazily, on first use. Subclasses supply the two dates and may override the virtual
 * problem-specific members, which default to false or null here.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
  /// <summary>
  /// TDataContract must derive from ClinicalInformationItemDataContract and have a parameterless
  /// constructor, so every row model here binds one such clinical item.
  /// </summary>
  public abstract class HistoryGridViewItemModel<TDataContract> : GridViewItemModel<TDataContract>, IHistoryGridViewItemModel<TDataContract>
    where TDataContract : ClinicalInformationItemDataContract, new()
  {
    public abstract string ActiveDate { get; }

    public abstract string EndDate { get; }

    /// <summary>
    /// Wraps the supplied factory so the handler is built only when a lookup first reads
    /// CDMDataHandler, and that one instance is reused afterwards.
    /// </summary>
    private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

    private ICdmDataHandler CDMDataHandler
    {
      get { return _cdmDataHandler.Value; }
    }

    /// <summary>
    /// Same object as Binding, under a domain name, so every getter below reads the currently bound
    /// contract.
    /// </summary>
    protected TDataContract ClinicalInformation
    {
      get { return Binding; }
    }

    /// <summary>
    /// The factory is not called here; it runs only if ReportedByPersonType needs a lookup.
    /// </summary>
    protected HistoryGridViewItemModel(string name, Func<ICdmDataHandler> cdmDataHandler)
      : base(name)
    {
      _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
    }

    public string DisNumber
    {
      // Strips every dot, so "12.345.6" becomes "123456".
      get { return ClinicalInformation.DisNumber.Replace(".", string.Empty); }
    }

    public ReporterType ReporterType
    {
      // With no informant this falls back to the enum's zero value rather than null.
      get { return ClinicalInformation.Informant != null ? ClinicalInformation.Informant.Type : default(ReporterType); }
    }

    public string ReportedDate
    {
      get
      {
        // Formats with the current culture's short date pattern; yields null when either the
        // informant or its date is missing.
        return ClinicalInformation.Informant != null && ClinicalInformation.Informant.ReportedDate != null
          ? ClinicalInformation.Informant.ReportedDate.Value.ToShortDateString()
          : null;
      }
    }

    public virtual string ClinicalInformationName
    {
      get { return ClinicalInformation.Name; }
    }

    public string Notes
    {
      get
      {
        var notes = string.Empty;
        if (ClinicalInformation.Note != null && ClinicalInformation.Note.NoteDetails != null && ClinicalInformation.Note.NoteDetails.Any())
        {
          // Each detail's text is followed by a newline, so details "a" and "b" give "a\nb\n",
          // trailing newline included; no details gives an empty string.
          notes = ClinicalInformation.Note.NoteDetails.Aggregate(notes, (current, noteDetailDataContract) => current + noteDetailDataContract.Text + "\n");
        }
        return notes;
      }
    }

    public string LicenceHealthProf
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.ProfessionalLicense;
        }
        return null;
      }
    }

    public string TypeHealthProf
    {
      get
      {
        if (ClinicalInformation.Responsible != null && ClinicalInformation.Responsible.ProfessionalType != null)
        {
          return ClinicalInformation.Responsible.ProfessionalType.Description.Current;
        }
        return null;
      }
    }

    public string FirstNameHealthProf
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.FirstName;
        }
        return null;
      }
    }

    public string LastNameHealthProf
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.LastName;
        }
        return null;
      }
    }

    public string PhoneHealthPro
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.PhoneNumber;
        }
        return null;
      }
    }

    public bool IsPhoneVisible
    {
      get
      {
        // Phone and fax are shown only for healthcare-provider informants, even though their
        // values come from Responsible rather than Informant.
        return ClinicalInformation.Informant != null && ClinicalInformation.Informant.Type == ReporterType.HealthcareProvider;
      }
    }

    public string FaxHealthPro
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.FaxNumber;
        }
        return null;
      }
    }

    public bool IsFaxVisible
    {
      get
      {
        return ClinicalInformation.Informant != null && ClinicalInformation.Informant.Type == ReporterType.HealthcareProvider;
      }
    }

    public string AddressHealthPro
    {
      get
      {
        if (ClinicalInformation.Responsible != null)
        {
          return ClinicalInformation.Responsible.Address;
        }
        return null;
      }
    }

    public string FirstNameGuardian
    {
      get
      {
        if (ClinicalInformation.Informant != null)
        {
          return ClinicalInformation.Informant.FirstName;
        }
        return null;
      }
    }

    public string LastNameGuardian
    {
      get
      {
        if (ClinicalInformation.Informant != null)
        {
          return ClinicalInformation.Informant.LastName;
        }
        return null;
      }
    }

    public virtual bool IsClinicalProblem
    {
      get { return false; }
    }

    public virtual bool IsMedicalCondition
    {
      get { return false; }
    }

    public virtual string ProblemType
    {
      get { return null; }
    }

    public virtual string ReportedReaction
    {
      get { return null; }
    }

    public virtual string Severity
    {
      get { return null; }
    }

    public virtual string Certainty
    {
      get { return null; }
    }

    public virtual bool Refute
    {
      get { return false; }
    }

    public virtual string Status
    {
      get { return null; }
    }

    public string AnnotedBy
    {
      get
      {
        // Only the first note detail's creator is reported; later details are ignored.
        return ClinicalInformation.Note != null && ClinicalInformation.Note.NoteDetails != null && ClinicalInformation.Note.NoteDetails.Any() &&
          ClinicalInformation.Note.NoteDetails.First().CreatorUserIdentifier != null
          ? ClinicalInformation.Note.NoteDetails.First().CreatorUserIdentifier.UserName
          : null;
      }
    }

    public string ServiceLocationAddress
    {
      get { return ClinicalInformation.ServiceLocationAddress; }
    }

    public bool IsReportedByNameVisible
    {
      // Uses the same condition that makes ReportedByPersonType and ReportedByName return null
      // early, so the name column is hidden in exactly those cases.
      get { return ClinicalInformation.Informant != null && ClinicalInformation.Informant.Type != ReporterType.Patient && ClinicalInformation.Informant.Type != ReporterType.Undefined; }
    }

    public string ReportedByPersonType
    {
      get
      {
        if (ClinicalInformation.Informant == null || ClinicalInformation.Informant.Type == ReporterType.Patient || ClinicalInformation.Informant.Type == ReporterType.Undefined)
        {
          return null;
        }

        // Informants other than healthcare providers resolve their relation name through the
        // relationship lookup; providers fall through to the professional-type lookup below.
        if (ClinicalInformation.Informant.Type != ReporterType.HealthcareProvider)
        {
          return ClinicalInformation.Informant.Relation != null
            ? CDMDataHandler.ReadPersonalRelationship(ClinicalInformation.Informant.Relation.ToDataContractBase()).Name.Current
            : null;
        }

        // A provider without a professional type gives null, and the handler is not touched.
        return ClinicalInformation.Informant.ProfessionalType.HasValue
          ? CDMDataHandler.ReadProfessionalTypeDataContract(ClinicalInformation.Informant.ProfessionalType.Value).Description.Current
          : null;
      }
    }

    public string ReportedByName
    {
      get
      {
        if (ClinicalInformation.Informant == null || ClinicalInformation.Informant.Type == ReporterType.Patient || ClinicalInformation.Informant.Type == ReporterType.Undefined)
        {
          return null;
        }

        // The identifier is wrapped in parentheses only when present: "Ann", "Lee", "A12" gives
        // "Ann Lee (A12)", while no identifier gives "Ann Lee " with a trailing space, since null
        // formats as empty.
        string value = string.IsNullOrEmpty(ClinicalInformation.Informant.Identifier) ? null : string.Format("({0})", ClinicalInformation.Informant.Identifier);

        return string.Format("{0} {1} {2}", ClinicalInformation.Informant.FirstName, ClinicalInformation.Informant.LastName, value);
      }
    }

    public string ReportedType
    {
      get
      {
        // Localized label for the informant's reporter type, or null when there is no informant.
        return ClinicalInformation.Informant != null ? Converter.ReporterTypeConverter.GetLocalizeText(ClinicalInformation.Informant.Type) : null;
      }
    }

    public string AuthorName
    {
      get { return ClinicalInformation.Responsible.FullNameWithLicense(); }
    }

    public string AuthorType
    {
      get
      {
        // Unlike the other health-professional getters, this one returns an empty string rather
        // than null when data is missing.
        if (ClinicalInformation.Responsible == null)
        {
          return string.Empty;
        }

        if (ClinicalInformation.Responsible.ProfessionalType == null)
        {
          return string.Empty;
        }

        if (ClinicalInformation.Responsible.ProfessionalType.Description != null)
        {
          return ClinicalInformation.Responsible.ProfessionalType.Description.Current;
        }

        // Without a description, the enum member's name is shown as a fallback.
        return ClinicalInformation.Responsible.ProfessionalType.StandardProfessionalType.ToString();
      }
    }

    protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      // Only a plain Navigate request makes this item a target; Refresh and any other request type
      // are declined.
      switch (requestType)
      {
      case NavigationRequestType.Navigate:
        return true;

      case NavigationRequestType.Refresh:
        return false;
      }

      return false;
    }
    /// <summary>
    /// Dirty flags are cleared and the item is marked inactive and loading before Binding is
    /// swapped, and both flags are restored only after the new contract is in place.
    /// </summary>
    public void SetCurrentDisClinicalProblems(TDataContract disClinicalProblemsDataContract)
    {
      Active = false;
      Loading = true;
      ClearDirtyFlags();

      Binding = disClinicalProblemsDataContract;

      Active = true;
      Loading = false;
    }

    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      var completed = false;
      switch (requestType)
      {
      case NavigationRequestType.Navigate:

        // Uses the first parameter value; if there is none, or it is not a TDataContract, the cast
        // gives null and Binding becomes null.
        SetCurrentDisClinicalProblems(parameterCollection.Values.FirstOrDefault() as TDataContract);

        completed = true;
        break;

      case NavigationRequestType.Refresh:
        break;
      default:
        break;
      }
      // Only Navigate reports completion; Refresh and other requests return an uncompleted result
      // with a null second argument.
      return new NavigationResult(completed, null);
    }
  }
}
