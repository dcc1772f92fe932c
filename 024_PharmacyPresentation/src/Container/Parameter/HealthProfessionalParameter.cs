/*
 * Holds the string key under which a health professional's unique id is passed.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
	public class HealthProfessionalParameter
	{
        public const string ParameterHealthProfessionalUniqueId = "HealthProfessionalUniqueId";
	}
}
