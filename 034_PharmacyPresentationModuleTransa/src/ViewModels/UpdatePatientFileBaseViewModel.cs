/*
 * Base class for the view models of the update-patient-file steps. Subclasses must report whether
 * changes were requested and write those changes into the workflow parameter contract. The virtual
 * hooks default to allowing Next, showing no "no change" warning, requiring no validation and
 * running the given action at once. Shared helpers compare strings with null and empty treated
 * alike, compare client ids without hyphens or spaces, and decode base64 images. Both navigation
 * overrides throw RequestNavigateDeprecatedException, so request-based navigation to these view
 * models is rejected.
 */
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;

using Pharmacy.Presentation.Container;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Common;
using System.IO.IsolatedStorage;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Exception;

using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public abstract class UpdatePatientFileBaseViewModel: ContainerViewModel, IUpdatePatientFileBaseViewModel
    {
        #region Abstract Methods
        public abstract bool HasRequestedChanges();

        /// <summary>
        /// The contract is passed by ref, so an implementation may fill in fields or replace the
        /// instance the caller holds.
        /// </summary>
        public abstract void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters);
        #endregion

        #region Constructor
        protected UpdatePatientFileBaseViewModel(string name)
            : base(name)
        {
        }
        #endregion

        public virtual bool CanGoNext()
        {
            return true;
        }

        public virtual bool MustShowNoChangeSelectedWarning()
        {
            return false;
        }

        #region Validation
        public virtual bool ValidationRequired
        {
            get { return false; }
        }

        /// <summary>
        /// The default does no validation: a non-null action runs at once, and a null action is
        /// ignored.
        /// </summary>
        public virtual void ValidateAndDo(Action actionToDo)
        {
            if (actionToDo != null)
                actionToDo();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Null and empty count as the same value: null vs "" gives false, and "" vs "A" gives
        /// true. Two non-empty values use a case-sensitive invariant-culture comparison.
        /// </summary>
        public bool IsDifferent(string localValue, string requestedChange)
        {
            if (string.IsNullOrEmpty(localValue) && string.IsNullOrEmpty(requestedChange))
            {
                return false;
            }
            if (string.IsNullOrEmpty(localValue) && !string.IsNullOrEmpty(requestedChange))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(localValue) && string.IsNullOrEmpty(requestedChange))
            {
                return true;
            }
            return string.Compare(localValue, requestedChange, StringComparison.InvariantCulture) != 0;
        }

        /// <summary>
        /// Returns null for null or empty input; text that is not valid base64 makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        public BitmapImage ConvertBase64StringToBitmapImage(string base64String)
        {
            if (string.IsNullOrEmpty(base64String))
            {
                return null;
            }

            var imageBytes = Convert.FromBase64String(base64String);

            var bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = new MemoryStream(imageBytes);
            bi.EndInit();

            return bi;
        }

        /// <summary>
        /// The first check covers identical strings and two nulls. After stripping, "12-34 5" and
        /// "12345" compare equal, while one null against a non-null is unequal.
        /// </summary>
        protected bool IsClientIdEqual(string clientId1, string clientId2)
        {
            if (clientId1 == clientId2)
                return true;
            if (clientId1 == null || clientId2 == null)
                return false;

            //Removing '-' (Hyphens) and spaces from Client Id
            clientId1 = clientId1.Replace("-", string.Empty).Replace(" ", string.Empty);
            clientId2 = clientId2.Replace("-", string.Empty).Replace(" ", string.Empty);

            return clientId1 == clientId2;
        }
        #endregion

        #region INavigationAware
        /// <summary>
        /// Any request type throws, naming the concrete view model type and the request.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
