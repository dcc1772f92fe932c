/*
 * Static composite commands; executing one runs every registered child command, to save or cancel
 * a patient.
 */
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Commands
{
  public static class PatientCommands
  {
    public static CompositeCommand SavePatientCompositeCommand = new CompositeCommand();
    public static CompositeCommand CancelSavePatientCompositeCommand = new CompositeCommand();
  }
}
