/*
 * Presents one DIS special-program entry as display text: its type, a code or reason, and a
 * description. Each value is read on demand from the contract passed to the constructor, and every
 * getter tolerates a null contract. The code and description pair switches between
 * authorization-code fields and localized reason enums, depending on IsAuthorizationCode.
 * OnLanguageChanged re-raises all four properties so bound views fetch freshly localized text.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DisAuthorizationReasonViewModel : BaseViewModel, IDisAuthorizationReasonViewModel
    {
        private readonly DisSpecialProgramDataContract _disSpecialProgram;

        public DisAuthorizationReasonViewModel(DisSpecialProgramDataContract disSpecialProgram)
        {
            _disSpecialProgram = disSpecialProgram;
        }

        public SubstanceAdministrationType Type
        {
            get { return (_disSpecialProgram == null) ? default(SubstanceAdministrationType) : _disSpecialProgram.SubstanceAdministrationType; }
        }

        public string TypeDescription
        {
            // With no contract this still returns the localized name of the enum's default value,
            // unlike the other properties, which fall back to empty text.
            get { return (_disSpecialProgram == null) ? EnumHelper.GetLocalizedText(default(SubstanceAdministrationType)) : EnumHelper.GetLocalizedText(_disSpecialProgram.SubstanceAdministrationType); }
        }

        public string CodeOrRxReason
        {
            get
            {
                if (_disSpecialProgram == null)
                {
                    return string.Empty;
                }
                
                if (_disSpecialProgram.IsAuthorizationCode())
                    return _disSpecialProgram.Code;

                // For an entry that is not an authorization code and has no reason type set, the
                // raw OID is shown instead of a localized reason.
                return _disSpecialProgram.SubstanceAdministrationReasonType == null 
                    ? _disSpecialProgram.OID
                    : EnumHelper.GetLocalizedText(_disSpecialProgram.SubstanceAdministrationReasonType.Value);
            }
        }

        public string Description
        {
            get
            {
                if (_disSpecialProgram == null)
                    return string.Empty;
                
                if (_disSpecialProgram.IsAuthorizationCode())
                    return _disSpecialProgram.Description == null ? string.Empty : _disSpecialProgram.Description.Current;

                // When no reason is set this falls back to Code, so for such an entry the Code
                // appears here while the OID appears in CodeOrRxReason.
                return _disSpecialProgram.SubstanceAdministrationReason == null
                    ? _disSpecialProgram.Code
                    : EnumHelper.GetLocalizedText(_disSpecialProgram.SubstanceAdministrationReason.Value);
            }
        }


        public override void OnLanguageChanged(CultureInfo e)
        {
            RaisePropertyChanged(() => Type);
            RaisePropertyChanged(() => TypeDescription);
            RaisePropertyChanged(() => CodeOrRxReason);
            RaisePropertyChanged(() => Description);

            base.OnLanguageChanged(e);
        }
    }
}
