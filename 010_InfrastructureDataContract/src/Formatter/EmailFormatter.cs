using System.Text;

namespace Infrastructure.DataContract.Formatter
{
    public static class EmailFormatter
    {
        public static string GetMaskedEmail(string email)
        {
            // Surrounding whitespace is trimmed first; a null email throws at this call.
            var emailWithoutWhiteSpaces = email.Trim();
            var result = new StringBuilder();
            var nextIsFirstLetter = true;
            for (var i = 0; i < emailWithoutWhiteSpaces.Length; i++)
            {
                var ch = emailWithoutWhiteSpaces[i];
                if (ch == '.' || ch == '@')
                {
                    result.Append(ch);
                    nextIsFirstLetter = true;
                    continue;
                }

                if(nextIsFirstLetter)
                {
                    result.Append(ch);
                    nextIsFirstLetter = false;
                    continue;
                }

                result.Append("*");
            }
            return result.ToString();
        }
    }

    
}
