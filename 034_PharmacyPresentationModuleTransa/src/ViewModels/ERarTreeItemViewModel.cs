/*
 * Wraps one eRar header search result as a row of the transaction tree and exposes values read
 * from that result for binding. The result's state is mapped to one of three level groups, and
 * that group drives both ERarLevelGroup and the choice of which physician to show. DisplayCommand
 * sends only the record identifier to the transaction controller, and the asynchronous reply is
 * handed to DisplayERarCallBack. On a language change every bound property is re-raised so that
 * the localized state text refreshes.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class ERarTreeItemViewModel : TransactionTreeItemViewModel<TorsaTroERarHeaderResponseDataContract>
    {
        public DelegateCommand DisplayCommand { get; private set; }

        public ERarTreeItemViewModel(TorsaTroERarHeaderResponseDataContract transactionSearchResult, ITransactionController transactionController) 
            : base(transactionSearchResult, transactionController, typeof(ERarTreeItemViewModel).Name)
        {
            // The command is created without a can-execute predicate, so it never reports itself
            // as disabled.
            DisplayCommand = new DelegateCommand(DisplayERar);
        }

        private void DisplayERar()
        {
            // Only the identifier goes out here; the full record comes back through
            // DisplayERarCallBack when the asynchronous call completes.
            TransactionController.GetERarAsync(Result.ERarOid, DisplayERarCallBack);
        }


        public override bool IsNotLinkedToDis
        {
            get { return true; }
        }

        public override string DisplayText
        {
            get { return null ; }
        }

        public DateTime LastStateChange
        {
            get { return Result.LastStateChange; }
        }

        public short Urgency
        {
            // Exposes the urgency enum as its underlying number rather than as a name.
            get { return (short)Result.Urgency; }
        }

        public string PatientName
        {
            // string.Format writes a null first or last name as an empty string, so a missing part
            // leaves only the single space next to the other name.
            get { return string.Format("{0} {1}", Result.PatientFirstName, Result.PatientLastName); }
        }

        public string PhysicianName
        {
            get
            {
                HealthProfessionalDataContract physician = null;
                // Created and Sent show the request physician, while Replied, Closed and Signed
                // show the reply physician; for example, a Sent header maps to WaitingForReply and
                // so shows RequestPhysician. StateToLevelGroup is called up to three times, and
                // for an unmapped state it throws, so this getter throws as well.
                if (StateToLevelGroup(Result.State) == TransactionERarLevelGroup.WaitingToSend || StateToLevelGroup(Result.State) == TransactionERarLevelGroup.WaitingForReply)
                    physician = Result.RequestPhysician;
                if (StateToLevelGroup(Result.State) == TransactionERarLevelGroup.Replied)
                    physician = Result.ReplyPhysician;

                // A missing physician on the chosen side gives null instead of a name.
                return physician?.FullName(FullNameFormat.LastCommaFirst, true);
            }
        }

        protected override void InitializeTreeItemsCollectionItem()
        {
        }

        /// <summary>
        /// Maps five states onto three groups. Any other value throws ArgumentOutOfRangeException,
        /// which reaches callers through both PhysicianName and ERarLevelGroup.
        /// </summary>
        private static TransactionERarLevelGroup StateToLevelGroup(TorsaTroERarState state)
        {
            switch (state)
            {
                case TorsaTroERarState.Sent:
                    return TransactionERarLevelGroup.WaitingForReply;
                case TorsaTroERarState.Created:
                    return TransactionERarLevelGroup.WaitingToSend;
                case TorsaTroERarState.Replied:
                case TorsaTroERarState.Closed:
                case TorsaTroERarState.Signed:
                    return TransactionERarLevelGroup.Replied;
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        public BitmapImage WarningImage
        {
            get
            {
                // The pack URI names the running assembly so that Warning.png is resolved from its
                // Resources/Images folder. Each read of the property creates a new BitmapImage.
                var locationOfAssembly = Assembly.GetExecutingAssembly().GetName().Name;
                var uriString = string.Format("pack://application:,,,/{0};component/Resources/Images/Warning.png", locationOfAssembly);
                return new BitmapImage(new Uri(uriString));
            }
        }

        public bool IsWarningImageVisible
        {
            // Only the Urgent level shows the warning image; every other urgency hides it.
            get { return Result.Urgency == TorsaTroERarUrgency.Urgent; }
        }

        public string State
        {
            // No culture is passed, only null, so the helper's own culture choice decides the
            // text.
            get { return EnumHelper<TorsaTroERarState>.GetLocalizedText(Result.State,null); }
        }

        public virtual TransactionERarLevelGroup ERarLevelGroup
        {
            get { return StateToLevelGroup(Result.State); }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // An empty property name signals that all properties changed, so bindings re-read
            // State, PhysicianName and the other properties in one pass.
            this.RaisePropertyChanged(string.Empty);
        }
    }
}
