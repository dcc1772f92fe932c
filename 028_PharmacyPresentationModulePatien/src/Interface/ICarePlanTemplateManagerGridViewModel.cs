/*
 * Contract for a grid that lists care plan templates, exposes an editor, the current selection and
 * the template array, and persists that array through the persistence service.
 */
namespace Pharmacy.Presentation.Module.Patient.Interface
{
  using System;
  using Pharmacy.DataContract.Patient;
  using Pharmacy.Presentation.Helpers;
  using Pharmacy.Presentation.ViewModelService.Persistence;

  public interface ICarePlanTemplateManagerGridViewModel : Container.Interface.IContainerViewModel, IPersistenceService<CarePlanTemplateDataContract[]>
  {
    ICarePlanTemplateEditorViewModel EditorViewModel { get; }
    ObservableConcurrentCollection<ICarePlanTemplateManagerGridItemViewModel> BindingItems { get; set; }
    ICarePlanTemplateManagerGridItemViewModel CurrentItem { get; set; }
    CarePlanTemplateDataContract[] TemplateBinding { get; }

    void DeleteTemplate(ICarePlanTemplateManagerGridItemViewModel item);
    /// <summary>
    /// Loaded templates are handed to the callback rather than returned.
    /// </summary>
    void LoadTemplates(Action<CarePlanTemplateDataContract[]> callback);
  }
}
