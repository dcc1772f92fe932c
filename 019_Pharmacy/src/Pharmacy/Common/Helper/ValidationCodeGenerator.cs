/*
 * Builds a numeric code of the requested length, one decimal digit per byte from a cryptographic
 * generator; a zero or negative length yields an empty string.
 */
using System.Security.Cryptography;

namespace Pharmacy.Common.Helper
{
    public static class ValidationCodeGenerator
    {
        public static string Generate(int length)
        {
            using (var random = RandomNumberGenerator.Create())
            {
                var code = string.Empty;
                var buffer = new byte[1];
                for (var i = 0; i < length; i++)
                {
                    // Bytes 250 to 255 are drawn again so the 250 kept values map evenly onto
                    // digits 0 to 9, 25 values each.
                    do
                    {
                        random.GetBytes(buffer);
                    }
                    while (buffer[0] >= 250);

                    code += buffer[0] % 10;
                }
                return code;
            }
        }
    }
}
