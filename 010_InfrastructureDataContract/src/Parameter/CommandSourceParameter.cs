/*
 * Plain parameter class, not a data contract, holding a Source string and a Preview flag.
 */
namespace Infrastructure.DataContract.Parameter
{
    public class CommandSourceParameter
    {
        public bool Preview { get; set; }
        public string Source { get; set; }
    }
}
