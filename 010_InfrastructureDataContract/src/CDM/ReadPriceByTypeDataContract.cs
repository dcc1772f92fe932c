using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contrat de donnńes pour obtenir un prix selon son type
    /// </summary>
    public class ReadPriceByTypeDataContract
    {
        /// <summary>
        /// Identifiant externe de l'instance de <see cref="Pack"/> a rechercher
        /// </summary>
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Type du prix à rechercher
        /// </summary>
        public PriceType PriceType { get; set; }
    }
}
