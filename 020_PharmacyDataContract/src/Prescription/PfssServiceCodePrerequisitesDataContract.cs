/*
 * Five boolean flags record which service codes are needed, and an override of ValuesAreNeeded
 * reports whether any of them is set.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class PfssServiceCodePrerequisitesDataContract : ServiceCodePrerequisitesDataContract
    {
        #region Public Properties

        public bool VeteransAffairsServiceCodeIsNeeded { get; set; }
        
        public bool RcmpServiceCodeIsNeeded { get; set; }
        
        public bool NationalDefenceServiceCodeIsNeeded { get; set; }
        
        public bool NihbServiceCodeIsNeeded { get; set; }
        
        public bool RefugeesServiceCodeIsNeeded { get; set; }

        /// <summary>
        /// True as soon as one flag is true: with only NihbServiceCodeIsNeeded set it returns true,
        /// and with all five false it returns false.
        /// </summary>
        public override bool ValuesAreNeeded => VeteransAffairsServiceCodeIsNeeded || RcmpServiceCodeIsNeeded ||
                    NationalDefenceServiceCodeIsNeeded || NihbServiceCodeIsNeeded || RefugeesServiceCodeIsNeeded;

        #endregion
    }
}
