/*
 * Wraps one AuthorizationDataContract as a grid row, exposing read-only display values derived
 * from the bound contract, an editable Note, and a ShowNote flag held only in this object. A new
 * row is loaded through SetCurrentModel, which hands off to SetCurrentAuthorization; that method
 * clears dirty flags and swaps Binding while Active is off and Loading is on. RefreshDataModel
 * re-notifies the displayed properties, and SetDirtyRow does the same but first passes each
 * property's name to HandleDirtyFlag. Both navigation hooks throw, so navigation requests to this
 * item fail.
 */
using System;

using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.ViewModel;
using System.Globalization;
using System.Linq.Expressions;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.ViewModel
{
    public class AuthorizationGridViewItemModel : GridViewItemModel<AuthorizationDataContract>, IAuthorizationGridViewItemModel
    {
        private bool _showNote;

        /// <summary>
        /// The base class is given this type's name as a string.
        /// </summary>
        public AuthorizationGridViewItemModel()
            : base(typeof(AuthorizationGridViewItemModel).Name)
        {
        }

        public void Load()
        {

        }

        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => AuthorizationName);
            RaisePropertyChanged(() => Note);
            RaisePropertyChanged(() => LastUpdate);
            RaisePropertyChanged(() => Username);
            RaisePropertyChanged(() => ShowNote);
            RaisePropertyChanged(() => RfuCode);
            RaisePropertyChanged(() => EndDate);
        }

        public string AuthorizationName
        {
            get
            {
                // With no product, an empty string is shown rather than a partial label.
                if (Binding.Product == null) return string.Empty;

                // Example: Name "Alpha", Strength "5 mg", GenericName "beta" gives "Alpha 5 mg
                // (beta)".
                return string.Format("{0} {1} ({2})", Binding.Product.Name, Binding.Product.Strength, Binding.Product.GenericName);
            }
        }

        public string RfuCode
        {
            get { return Binding.RfuCode; }
        }

        public string RfuCodeDescription
        {
            get
            {
                // A missing description shows as empty text; otherwise the Current text of the
                // description is used.
                if (Binding.RfuCodeDescription == null) return string.Empty;

                return Binding.RfuCodeDescription.Current;
            }
        }

        public DateTime? EndDate
        {
            // Drops the time of day so the grid shows midnight of the end day, and keeps null when
            // there is no end date.
            get { return Binding.DateTo == null ? (DateTime?)null : Binding.DateTo.Value.Date; }
        }



        public NoteDataContract Note
        {
            get { return Binding.Note; }
            set
            {
                Binding.Note = value;
                // HasNote is derived from Note, so it is re-notified here too, or a bound
                // indicator would keep its old value.
                RaisePropertyChanged(() => Note);
                RaisePropertyChanged(() => HasNote);
            }
        }

        public bool HasNote
        {
            get { return Note.HasActiveNoteDetails(); }
        }

        public DateTime? LastUpdate
        {
            // The modification time is converted to local time before display.
            get { return Binding.Modification.ToLocalTime(); }
        }

        public string Username
        {
            get { return Binding.ModificationUserIdentifier.UserName; }
        }

        public bool ShowNote
        {
            get { return _showNote; }
            set
            {
                // An unchanged value returns early, so no redundant change notification is raised.
                if (_showNote == value) return;
                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // AuthorizationName is re-raised after the base handling so bindings re-read it under
            // the new culture.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => AuthorizationName);
        }

        public override void SetDirtyRow()
        {
            // For each property, the dirty flag is handled under the name taken from the lambda
            // before the change is raised.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AuthorizationName));
            RaisePropertyChanged(() => AuthorizationName);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            RaisePropertyChanged(() => Note);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => LastUpdate));
            RaisePropertyChanged(() => LastUpdate);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Username));
            RaisePropertyChanged(() => Username);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            RaisePropertyChanged(() => ShowNote);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => RfuCode));
            RaisePropertyChanged(() => RfuCode);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => EndDate));
            RaisePropertyChanged(() => EndDate);
        }

        public override void AssignDataContext(ref AuthorizationDataContract dataContract)
        {
            // Writes the current Binding into the caller's variable through the ref parameter.
            dataContract = Binding;
        }

        public void SetCurrentAuthorization(AuthorizationDataContract authorizationDataContract)
        {
            // Dirty flags are cleared and Binding is replaced while Active is false and Loading is
            // true; both flags are restored after the swap.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = authorizationDataContract;

            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(AuthorizationDataContract model)
        {
            SetCurrentAuthorization(model);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Throws with this type and the request type in place of answering the navigation
            // check.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
