/*
 * Pairs a user credential, fixed at construction, with a Valid flag that any holder may set.
 */
using Infrastructure.Common.Security;

namespace Pharmacy.Presentation.Context
{
    public class ValidateUserCredential
    {
        public ValidateUserCredential(UserCredential userCredential)
        {
            UserCredential = userCredential;
        }

        public UserCredential UserCredential { get; private set; }

        public bool Valid { get; set; }
    }
}
