/*
 * Carries whether a navigation succeeded plus an optional context object; both are fixed at
 * construction because the setters are private.
 */
namespace Pharmacy.Presentation.ViewModelService.Navigation
{
    /// <summary>
    /// Result of a navigation operation
    /// </summary>
    public class NavigationResult
    {
        /// <summary>
        /// Defaults to success, leaving Context null.
        /// </summary>
        public NavigationResult()
        {
            Result = true;
        }

        public NavigationResult(bool result, object additionnalInformation = null)
        {
            Result = result;
            Context = additionnalInformation;
        }

        public bool Result { get; private set; }
        public object Context { get; private set; }
    }
}
