/*
 * Generates short random passwords from one shared cryptographic random source. GenerateNew uses a
 * fixed layout. The plain form is one uppercase letter, four lowercase letters and four digits,
 * nine characters in all. The strong form is one uppercase letter, three lowercase letters, three
 * digits and one special character, eight characters in all. Every character comes from
 * NextRandom, which draws unbiased integers from a half-open range.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Infrastructure.Common.PasswordHelper
{
    public static class PasswordGenerator
    {
        /// <summary>
        /// Shared by all callers; NextRandom locks on it around each read, so concurrent calls draw
        /// bytes one at a time.
        /// </summary>
        static readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

        public static string GenerateNew(bool strong)
        {
            var builder = new StringBuilder();
            if (!strong)
            {
                builder.Append(GenerateRandomUpperChar());
                for (int i = 0; i < 4; i++)
                {
                    builder.Append(GenerateRandomLowerChar());
                }
                for (int i = 0; i < 4; i++)
                {
                    builder.Append(GenerateRandomNumber());
                }
            }
            else
            {
                builder.Append(GenerateRandomUpperChar());
                for (int i = 0; i < 3; i++)
                {
                    builder.Append(GenerateRandomLowerChar());
                }
                for (int i = 0; i < 3; i++)
                {
                    builder.Append(GenerateRandomNumber());
                }
                builder.Append(GenerateRandomSpecialChar());
            }

            return builder.ToString();
        }

        private static char GenerateRandomUpperChar()
        {
            // The uppercase letter is made from a lowercase draw, so it is one of the 26 letters a
            // to z shifted up.
            return GenerateRandomLowerChar().ToString().ToUpper().First();
        }

        private static char GenerateRandomLowerChar()
        {
            int r = NextRandom(0, 26);
            // 97 is the code of 'a', so r from 0 to 25 yields 'a' to 'z'.
            return (char)(97 + r);
        }

        private static char GenerateRandomNumber()
        {
            // Codes 48 to 57 are '0' to '9'; the upper bound 58 is exclusive.
            return (char)NextRandom(48, 58);
        }

        private static char GenerateRandomSpecialChar()
        {
            var chars = new[]
            {
                '!', '$', '%', '?', '#', '@'
            };
            int r = NextRandom(0, chars.Length);
            return chars[r];
        }

        private static int NextRandom(int minValue, int maxValue)
        {
            // Rejection sampling: limit is the largest multiple of range that fits in a uint, and
            // any draw at or above it is redrawn so each result is equally likely. For range 26,
            // uint.MaxValue % 26 is 21, so limit is 4294967274 and only the top 21 values are
            // rejected.
            var range = (uint)(maxValue - minValue);
            var limit = uint.MaxValue - uint.MaxValue % range;
            var bytes = new byte[4];
            uint value;
            do
            {
                lock (_random)
                {
                    _random.GetBytes(bytes);
                }
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);
            return minValue + (int)(value % range);
        }

    }
}
