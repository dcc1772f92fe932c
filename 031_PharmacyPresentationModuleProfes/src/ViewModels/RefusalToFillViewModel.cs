/*
 * View model for a refusal-to-fill professional service: the user picks a refusal reason from a
 * standard list, and the chosen reason's Guid is stored as the service output. It runs in two
 * modes. RefreshViewModel allows editing with Save and Cancel visible.
 * LoadProfessionalServiceDetails rebuilds the refusal event from a saved service and shows it
 * read-only, with the reason parsed back from the payload. Both modes go through UpdateView, which
 * loads the reason list and resets the selection, so a stored reason must be assigned afterwards.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Pharmacy.Presentation.ViewModelService.Converter;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public class RefusalToFillViewModel : RefusalViewModel
    {
        /// <summary>
        /// Command associe au bouton Enregistrer
        /// </summary>
        public DelegateCommand RefusalSaveCommand { get; set; }

        /// <summary>
        /// Command associe au bouton Annuler
        /// </summary>
        public DelegateCommand RefusalCancelCommand { get; set; }

        /// <summary>
        /// Built on every read, calling Controller.ReadProduct when the event holds a product id
        /// and using the DIS product otherwise. Missing parts become empty strings but their
        /// separating spaces stay. Rx 42 with generic name X, strength 10 mg, form Tablet and
        /// identifier 123 gives "42 X 10 mg Tablet (123)"; with no product it gives "42" followed
        /// by four spaces.
        /// </summary>
        public string RefusalRxProductDescription
        {
            get
            {
                if (CreateRefusalEventData == null)
                {
                    return string.Empty;
                }

                var rxNumber = CreateRefusalEventData.RxNumber;
                var productGenericName = string.Empty;
                var productStrength = string.Empty;
                var productForm = string.Empty;
                var productDin = string.Empty;

                ProductDataContract product;

                if (CreateRefusalEventData.ProductUniqueId != null)
                {
                    product = Controller.ReadProduct((Guid)CreateRefusalEventData.ProductUniqueId);
                }
                else
                {
                    product = CreateRefusalEventData.DisProduct;
                }

                if (product != null)
                {
                    // The generic name is preferred; the product Name is used only when the
                    // generic name is missing or empty.
                    if (product.GenericName == null || string.IsNullOrEmpty(product.GenericName.Current))
                    {
                        if (product.Name != null && !string.IsNullOrEmpty(product.Name.Current))
                        {
                            productGenericName = product.Name.Current;
                        }
                    }
                    else
                    {
                        productGenericName = product.GenericName.Current;
                    }
                    if (product.Strength != null && !string.IsNullOrEmpty(product.Strength.Current))
                    {
                        productStrength = product.Strength.Current;
                    }
                    if (product.Form != null && product.Form.Name != null && !string.IsNullOrEmpty(product.Form.Name.Current))
                    {
                        productForm = product.Form.Name.Current;
                    }
                    if (product.ProductIdentifier != null)
                    {
                        productDin = "(" + product.ProductIdentifier.Value + ")";
                    }
                }

                return string.Format("{0} {1} {2} {3} {4}",
                    rxNumber,
                    productGenericName,
                    productStrength,
                    productForm,
                    productDin);
            }
        }
        /// <summary>
        /// Liste des raisons de refus
        /// </summary>
        public ListItemDataContract[] RefusalReasonList { get; set; }

        private Guid? _refusalReasonSelected;

        /// <summary>
        /// Valeur selectionne pour la raison du refus
        /// </summary>
        public Guid? RefusalReasonSelected
        {
            get { return _refusalReasonSelected; }
            // Changing the reason also re-raises RefusalSaveIsButtonEnabled, since that property
            // is derived from this one.
            set
            {
                _refusalReasonSelected = value;
                RaisePropertyChanged(() => RefusalReasonSelected);
                RaisePropertyChanged(() => RefusalSaveIsButtonEnabled);
            }
        }

        /// <summary>
        /// Activer le bouton Enregistrer
        /// </summary>
        public bool RefusalSaveIsButtonEnabled
        {
            // Save is enabled only for a real reason: null and Guid.Empty, the value
            // LoadRefusalReasonList resets to, both disable it.
            get { return RefusalReasonSelected != Guid.Empty && RefusalReasonSelected != null; }
        }

        /// <summary>
        /// Est-ce que la bouton Enregistrer doit etre visible?
        /// </summary>
        public bool RefusalSaveIsButtonVisible { get; set; }

        /// <summary>
        /// Est-ce que la bouton Annuler doit etre visible?
        /// </summary>
        public bool RefusalCancelIsButtonVisible { get; set; }

        /// <summary>
        /// Est-ce que le champ Raison du refus est modifiable ou non?
        /// </summary>
        public bool RefusalReasonIsEnabled { get; set; }

        #region Constructeur

        /// <summary>
        /// The commands have no CanExecute; whether Save is available is exposed through
        /// RefusalSaveIsButtonEnabled instead.
        /// </summary>
        public RefusalToFillViewModel(Func<IProfessionalServiceBaseController> controller)
            : base(controller)
        {
            RefusalSaveCommand = new DelegateCommand(SaveCommandExecute);
            RefusalCancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #endregion

        #region Methode

        #region Overriden

        /// <summary>
        /// Only refusal events of type RefusalToFill are handled by this view model.
        /// </summary>
        protected override bool ValidateServiceType(CreateRefusalEvent createRefusalEvent)
        {
            return createRefusalEvent.ServiceType == Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.RefusalToFill;
        }

        /// <summary>
        /// Mettre a jour la vue
        /// </summary>
        private void UpdateView()
        {
            LoadRefusalReasonList();
            // An empty property name signals that every property changed, so the visibility and
            // enabled flags set by the callers are picked up too.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Rafraichir le ViewModel
        /// </summary>
        protected internal override void RefreshViewModel()
        {
            // These flags are plain auto-properties without change notification, so they must be
            // set before UpdateView raises the global change.
            RefusalSaveIsButtonVisible = true;
            RefusalCancelIsButtonVisible = true;
            RefusalReasonIsEnabled = true;

            UpdateView();
        }

        #endregion

        #region ICommand

        /// <summary>
        /// Methode event d'envoie d'update de service lors du save
        /// </summary>
        protected void SaveCommandExecute()
        {
            // The base handlers receive a null sender and null arguments because the call comes
            // from a command rather than a UI event.
            OnSaveClick(null, null);
        }

        /// <summary>
        /// Methode event d'envoie d'update de service lors de l'annulation
        /// </summary>
        protected void CancelCommandExecute()
        {
            OnCancelClick(null, null);
        }

        #endregion

        #endregion

        /// <summary>
        /// A null selection yields an empty string; otherwise it yields the Guid's standard text,
        /// which LoadProfessionalServiceDetails reads back with Guid.Parse.
        /// </summary>
        protected internal override string GetProfessionalServiceOutput()
        {
            return RefusalReasonSelected.ToString();
        }

        #region Chargement des listes de valeurs

        /// <summary>
        /// Charger la liste des raisons de refus
        /// </summary>
        internal void LoadRefusalReasonList()
        {
            // The list is read from the controller only once and reused on later calls. A blank
            // first item is always present, so if the read returns null the list holds only that
            // item.
            if (RefusalReasonList == null)
            {
                List<ListItemDataContract> list = new List<ListItemDataContract>
                {
                    new ListItemDataContract()
                };

                // Reasons come from the RefusalReason standard list for the application's active
                // province.
                var listDataContract = Controller.ReadList(new ReadListArgumentDataContract
                {
                    Province = ViewModelFactory.ApplicationContext.ActiveProvince,
                    StandardLists = new StandardList[] { StandardList.RefusalReason }
                });

                if (listDataContract != null)
                {
                    list.AddRange(listDataContract.Items);
                }

                RefusalReasonList = list.ToArray();
            }

            // The selection is reset on every call, even when the list was already loaded, which
            // clears any previous reason.
            RefusalReasonSelected = Guid.Empty;
        }

        #endregion

        #region Chargement des donnees

        /// <summary>
        /// Recreates the refusal event from the saved service, copying its ids and DIS fields; a
        /// missing RxNumber becomes 0.
        /// </summary>
        protected internal override void LoadProfessionalServiceDetails(ProfessionalServiceDataContract professionalServiceDataContract)
        {
            // Refus de remplir
            CreateRefusalEventData = new CreateRefusalEvent()
            {
                ServiceType = Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.RefusalToFill,
                ServiceSubtype = ProfessionalServiceSubtype.Ab011RefusalToFill,
                ProductUniqueId = professionalServiceDataContract.ProductUniqueId,
                HealthProfessionalUniqueId = professionalServiceDataContract.HealthProfessionalUniqueId,
                PrescriptionUniqueId = professionalServiceDataContract.PrescriptionUniqueId,
                RxNumber = professionalServiceDataContract.RxNumber.GetValueOrDefault(),
                DisRxNumber = professionalServiceDataContract.DisRxNumber,
                IsDisRx = professionalServiceDataContract.IsRxDis,
                DisProduct = professionalServiceDataContract.DisProduct,
                DisHealthProfessional = professionalServiceDataContract.DisHealthProfessional,
                IsElectronicRx = professionalServiceDataContract.IsElectronicRx
            };

            // Read-only mode: both buttons are hidden and the reason field is locked.
            RefusalSaveIsButtonVisible = false;
            RefusalCancelIsButtonVisible = false;
            RefusalReasonIsEnabled = false;

            // UpdateView resets the reason to Guid.Empty, so the saved reason is applied only
            // after it.
            UpdateView();

            // Raison du refus
            if (!string.IsNullOrEmpty(professionalServiceDataContract.Payload))
            {
                // Guid.Parse throws FormatException when the payload is not Guid text like the
                // text GetProfessionalServiceOutput produces.
                RefusalReasonSelected = Guid.Parse(professionalServiceDataContract.Payload);
            }
            else
            {
                // An empty payload leaves no reason selected, which also keeps Save disabled.
                RefusalReasonSelected = Guid.Empty;
            }
        }

        #endregion


        /// <summary>
        /// The service type is always RefusalToFill for this view model.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType => Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.RefusalToFill;
    }
}
