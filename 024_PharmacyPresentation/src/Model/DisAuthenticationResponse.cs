/*
 * Holds two result flags as settable properties with no logic.
 */
namespace Pharmacy.Presentation.Model
{
    public class DisAuthenticationResponse
    {
        public bool IsConnected { get; set; }

        public bool InactiveApplication { get; set; }
    }
}
