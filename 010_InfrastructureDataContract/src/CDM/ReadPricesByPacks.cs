using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contrat de données pour la récupération des prix personnalisés 
    /// </summary>
    public  class ReadPricesByPacks
    {
         /// <summary>
         /// Filter of pack identifiers whose personalized prices are read.
         /// </summary>
         public IEnumerable<Guid> PacksUniqueId { get; set; }
    }
}
