/*
 * Selectable view-model item carrying a code and description for a claim.
 */
namespace Ixbenia.ViewModel
{
    public class EcoClaimViewModel : EcoItemViewModel
    {
        public EcoClaimViewModel(int index) : base(index)
        {
        }

        public string Code { get; set; }
        
        public string Description { get; set; }
    }
}
