/*
 * Chooses a province-specific health-number strategy once, in the constructor, and delegates to
 * it. Quebec and Yukon get their own strategies, and every other province gets one that never
 * generates. Both Generate overloads return an empty string when the strategy reports it cannot
 * generate. The second overload first wraps its loose arguments in a temporary patient.
 */
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.DataContract.Generator
{
    public class PhnGenerator
    {
        /// <summary>
        /// Every constructor branch assigns this field, so it is never null after construction.
        /// </summary>
        IPhnProvinceGenerator _generator;

        public PhnGenerator(EnumCanadaProvince province)
        {
            switch (province)
            {
                case EnumCanadaProvince.Quebec:
                    _generator = new PhnQuebecGenerator();
                    break;
                case EnumCanadaProvince.Yukon:
                    _generator = new PhnYukonGenerator();
                    break;
                default:
                    _generator = new PhnNoneGenerator();
                    break;
            }
        }

        public string Generate(PatientDataContract patientDataContract)
        {
            if (_generator.IsAbleToGenerate(patientDataContract))
            {
                return _generator.Generate(patientDataContract);
            }

            return String.Empty;
        }

        /// <summary>
        /// phnProvince only fills the temporary PHN entry. The strategy used is still the one
        /// chosen from the constructor's province.
        /// </summary>
        public string Generate(string lastName, string firstName, DateTime birthdate, PersonGender gender, EnumCanadaProvince phnProvince)
        {
            // The PHN entry has Id 0 and an empty number, so only the name, birth date and gender
            // can influence the result.
            PatientDataContract dc = new PatientDataContract()
            {
                 BirthDate = birthdate,
                 PhnCollection = new[] { new PhnDataContract() 
                 { 
                     Id = 0, 
                     Phn = String.Empty, 
                     Province = phnProvince 
                 } },
                 FirstName = firstName,
                 LastName = lastName,
                 Gender = gender
            };

            if (_generator.IsAbleToGenerate(dc))
            {
                return _generator.Generate(dc);
            }

            return String.Empty;
        }
    }
}
