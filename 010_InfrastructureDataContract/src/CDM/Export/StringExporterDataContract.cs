/*
 * Holds bilingual French and English text; both constructors leave each language as a string,
 * never null.
 */
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Does not derive from the exporter base, so it holds only these two strings.
    /// </summary>
    public class StringExporterDataContract
    {
        public StringExporterDataContract()
        {
            this.French = string.Empty;
            this.English = string.Empty;
        }

        /// <summary>
        /// Copies text from the common string contract. A null source, or a null language within
        /// it, becomes empty; for example French null and English "Pill" give "" and "Pill".
        /// </summary>
        public StringExporterDataContract(StringDataContract stringDataContract)
        {
            this.French = string.Empty;
            this.English = string.Empty;

            if (stringDataContract != null)
            {
                this.French = stringDataContract.French ?? string.Empty;
                this.English = stringDataContract.English ?? string.Empty;
            }
        }

        public string French { get; set; }
        public string English { get; set; }
    }
}
