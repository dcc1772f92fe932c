/*
 * A read-only display wrapper over one professional service contract. It formats the number, name
 * and date for a list item. Each property returns an empty string when no service was given, so a
 * null contract shows blank text instead of failing.
 */
using System.Globalization;
using Pharmacy.DataContract.ProfessionalService;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ClinicalServiceInformationItemViewModel
    {
        private readonly ProfessionalServiceDataContract _clinicalService;

        public ClinicalServiceInformationItemViewModel(ProfessionalServiceDataContract clinicalService)
        {
            _clinicalService = clinicalService;
        }

        public string Number
        {
            get
            {
                if (_clinicalService == null)
                {
                    return string.Empty;
                }

                // The number gets a "# " prefix, for example 42 becomes "# 42".
                return string.Format("# {0}", _clinicalService.Number);
            }
        }

        public string ProfessionalServiceName
        {
            get
            {
                if (_clinicalService == null)
                {
                    return string.Empty;
                }

                return _clinicalService.GetProfessionalServiceName();
            }
        }

        public string ServiceDate
        {
            get
            {
                if (_clinicalService == null)
                {
                    return string.Empty;
                }

                // The date is formatted for CurrentUICulture, so the text follows the user's
                // interface language, not the thread's formatting culture.
                return _clinicalService.ServiceDate.GetLocalizedDate(CultureInfo.CurrentUICulture);
            }
        }
    }
}
