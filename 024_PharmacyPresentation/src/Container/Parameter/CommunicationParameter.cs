/*
 * String keys for parameters exchanged between view models; each value is the constant's name with
 * its Parameter prefix dropped, for example ParameterPatient is "Patient".
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    public class CommunicationParameter
    {
        public const string ParameterPatient = "Patient";

        public const string ParameterPrescriptions = "Prescriptions";

        public const string ParameterBinding = "Binding";

        public const string ParameterMessageItem = "MessageItem";

        public const string ParameterMessage = "Message";

        public const string ParameterReloadConfiguration = "ReloadConfiguration";
    }
}
