/*
 * Specializes the reaction search view model by overriding two base properties: filtering of
 * reaction types by code set is always on, and the third-party id comes from the province
 * currently active in the application context.
 */
using System;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    public class ReactionSearchViewModelNL : ReactionSearchViewModel
    {
        public ReactionSearchViewModelNL(Func<IPatientModuleController> patientController) : base(patientController)
        {
        }
        /// <summary>
        /// アレルギー反応/副作用の種類のフィルタリングをするか
        /// </summary>
        protected override bool FilterByCodeSet
        {
            get {return true;}
        }

        /// <summary>
        /// サブ情報の取得先
        /// </summary>
        protected override Guid ThirdPartyUniqueId
        {
            get
            {
                // The id is looked up again on every read, so a later change of the active
                // province takes effect the next time it is read.
                return DisHelper.GetDisThirdPartyUniqueId(this.ViewModelFactory.ApplicationContext.ActiveProvince);
            }
        }
    }
}
