/*
 * Plain reporting row holding a person's name and phone, a current amount and three period
 * amounts.
 */
namespace Infrastructure.DataContract.Commerce.Reporting
{
    public class TrialBalanceDataContract
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        public decimal Current { get; set; }

        public decimal Period1 { get; set; }

        public decimal Period2 { get; set; }

        public decimal Period3 { get; set; }
    }
}
