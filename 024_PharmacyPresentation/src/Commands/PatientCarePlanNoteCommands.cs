/*
 * Static composite commands; executing one runs every registered child command, to save or cancel
 * a care plan note.
 */
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Commands
{
  public static class PatientCarePlanNoteCommands
  {
    public static CompositeCommand SaveCarePlanNoteCompositeCommand = new CompositeCommand();
    public static CompositeCommand CancelSaveCarePlanNoteCompositeCommand = new CompositeCommand();
  }
}
