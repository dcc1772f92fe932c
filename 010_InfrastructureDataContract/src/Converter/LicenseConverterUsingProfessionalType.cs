using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Converter
{
    /// <summary>
    /// Helper to convert a claim value to the appropriate number, or vice versa.
    /// </summary>
    public static class LicenseConverterUsingProfessionalType
    {
        /// <summary>
        /// Converts the specified value to/from either a professional registration number or a claim value.
        /// Maintains removed/added 0s appropriatedly depending on the conversion.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="source">The source of the given value.</param>
        /// <param name="destination">The type of value to convert to.</param>
        /// <param name="professionalType">The type of professional.</param>
        /// <param name="healthProfProvince">The province of the health professional.</param>
        /// <param name="pharmancyLocation">The pharmacy location.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static string Convert(
            string value,
            LicenseType? source,
            LicenseType destination,
            StandardProfessionalType professionalType,
            EnumCanadaProvince healthProfProvince,
            EnumCanadaProvince pharmancyLocation)
        {
            // Tested before the value is changed, so the later branches all reflect the original
            // input.
            var isEmpty = string.IsNullOrEmpty(value);

            var licensesMask =
                HardcodedCollections.GetLicenseMasks(pharmancyLocation)
                .FirstOrDefault(item => item.ProvinceHealthProfessional == healthProfProvince && item.StandardProfessionalType == professionalType);

            // Without a mask for this pharmacy and professional pair, the value is returned
            // unchanged.
            if (licensesMask == null)
            {
                return value;
            }

            var exception = ConvertException(value, source, destination, professionalType, healthProfProvince, pharmancyLocation, licensesMask);

            // A special-case result, when one applies, replaces the general padding rule.
            if (!string.IsNullOrEmpty(exception))
            {
                return exception;
            }

            var newValue = value;

            // A null source is treated like a professional number, so the prefix is not stripped.
            if (source != null && source != LicenseType.Professional)
            {
                // In case the converter is invoked several times...
                if (!isEmpty && licensesMask.ClaimPrefix != null && value.StartsWith(licensesMask.ClaimPrefix))
                {
                    newValue = value.Remove(0, licensesMask.ClaimPrefix.Length);
                }
            }

            if (!isEmpty)
            {
                // Leading zeros are dropped first and added back only for claim output, so
                // repeated calls give the same result.
                var regNumber = newValue.TrimStart('0');

                var prefixLength = licensesMask.ClaimPrefix != null ? licensesMask.ClaimPrefix.Length : 0;

                // Keeps the leftmost digits when too long; for example MaxLength 10 with a
                // 4-character prefix leaves 6.
                if (regNumber.Length > licensesMask.MaxLength - prefixLength)
                {
                    regNumber = regNumber.Substring(0, licensesMask.MaxLength - prefixLength);
                }

                if (destination != LicenseType.Professional)
                {
                    // Example: with prefix "35", MaxLength 8 and "123", the result is "35000123".
                    regNumber = regNumber.PadLeft(licensesMask.MaxLength - prefixLength, '0');
                    regNumber = licensesMask.ClaimPrefix + regNumber;
                }

                return regNumber;
            }

            // An empty input becomes just the prefix, which is null when the mask has none.
            if (destination != LicenseType.Professional)
            {
                return licensesMask.ClaimPrefix;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string when no Quebec special case applies, so the caller goes on to
        /// the general rule.
        /// </summary>
        private static string ConvertException(
            string value,
            LicenseType? source,
            LicenseType destination,
            StandardProfessionalType professionalType,
            EnumCanadaProvince healthProfProvince,
            EnumCanadaProvince pharmancyLocation,
            LicenseMaskDataContract licensesMask)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (pharmancyLocation == EnumCanadaProvince.Quebec && healthProfProvince == EnumCanadaProvince.Quebec)
                {
                    if (professionalType == StandardProfessionalType.Doctor)
                    {
                        var regNumber = value;

                        if (destination != LicenseType.Professional)
                        {
                            // If it's a physician then start with 2, remove the second digit and pad up to 11 digits
                            if (regNumber.Length >= licensesMask.MaxLength && regNumber[0] == '2')
                            {
                                // Removes the second character and puts the prefix in front, then
                                // cuts the result to MaxLength.
                                regNumber = licensesMask.ClaimPrefix + regNumber.Remove(1, 1);

                                if (regNumber.Length > licensesMask.MaxLength)
                                {
                                    regNumber = regNumber.Substring(0, licensesMask.MaxLength);
                                }

                                return regNumber;
                            }
                        }
                    }
                    else if (professionalType == StandardProfessionalType.Podiatrist)
                    {
                        var regNumber = value;

                        if (destination == LicenseType.Professional)
                        {
                            // If it's a podiatrist then start with 3, add a zero as the second digit and remove the second prefix
                            if (regNumber.Length >= licensesMask.MaxLength)
                            {
                                // Assumes the value starts with the prefix; it is cut off without
                                // being checked.
                                regNumber = regNumber.Substring(licensesMask.ClaimPrefix.Length);
                                // Inserts "0" as the third character of what remains.
                                regNumber = regNumber.Substring(0, 2) + "0" + regNumber.Substring(2);

                                if (regNumber.Length > licensesMask.ProfessionalLicenseMask.Length)
                                {
                                    regNumber = regNumber.Substring(0, licensesMask.ProfessionalLicenseMask.Length);
                                }

                                return regNumber;
                            }
                        }
                        else if (destination == LicenseType.Pat)
                        {
                            // If it's a podiatrist then swap the first two numbers, remove second zero and add 3500 as the prefix
                            if (regNumber.StartsWith(licensesMask.ClaimPrefix))
                            {
                                regNumber = regNumber.Remove(0, licensesMask.ClaimPrefix.Length);
                            }

                            if (regNumber.Length >= licensesMask.ProfessionalLicenseMask.Length)
                            {
                                // Drops the third character, the reverse of the insertion done
                                // when converting to professional format.
                                regNumber = licensesMask.ClaimPrefix + regNumber.Substring(0, 2) + regNumber.Substring(3);

                                if (regNumber.Length > licensesMask.MaxLength)
                                {
                                    regNumber = regNumber.Substring(0, licensesMask.MaxLength);
                                }

                                return regNumber;
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }
    }
}
