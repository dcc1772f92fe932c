/*
 * Loads an embedded word list once and returns words picked uniformly with a cryptographic
 * generator. GetInstance builds the shared object and fills Dictionary, and GetRandomWord asks
 * NextIndex for an index in range.
 */
namespace Infrastructure.Common.PasswordHelper
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    public class EnglishPasswordDictionary
    {
        private static EnglishPasswordDictionary _instance;
        public List<string> Dictionary { get; set; }

        public static EnglishPasswordDictionary GetInstance()
        {
            if (_instance == null)
            {
                _instance = new EnglishPasswordDictionary();
                _instance.Dictionary = LoadDictionary();
            }
            return _instance;
        }

        public string GetRandomWord()
        {
            var randomIndex = NextIndex(Dictionary.Count);
            return Dictionary[randomIndex];
        }

        private int NextIndex(int count)
        {
            // Returning 0 for an empty list makes GetRandomWord throw ArgumentOutOfRangeException
            // when indexing the empty Dictionary.
            if (count <= 0)
            {
                return 0;
            }
            var buffer = new byte[4];
            var range = (uint)count;
            // Limit is the largest multiple of range not above uint.MaxValue, and values at or
            // past it are redrawn so every index is equally likely. For example, count 10 gives
            // limit 4294967290, so only the top six values are redrawn.
            var limit = uint.MaxValue - (uint.MaxValue % range);
            uint value;
            do
            {
                _random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % range);
        }

        private static List<string> LoadDictionary()
        {
            var dictionary = new List<string>();
            var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("Infrastructure.Common.PasswordHelper.EnglishPasswordDictionary.txt");
            // A missing resource yields an empty list rather than an error, and every line, blank
            // ones included, becomes a word.
            if (stream != null)
            {
                using (var reader = new StreamReader(stream))
                {
                    String line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        dictionary.Add(line);
                    }
                }
            }
            return dictionary;
        }

        private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();
    }
}
