using System.Collections.Generic;

namespace Infrastructure.Common.Collection
{
    /// <summary>
    /// A dictionary of values keyed by name, whose extensions key an entry by the name of its type.
    /// </summary>
    public interface IGenericDictionnary : IDictionary<string, object>
    {
    }
}
