/*
 * Lets an object array convert implicitly into a string-keyed parameter dictionary, skipping null
 * items.
 */
using Infrastructure.Common.Collection;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.ViewportManager
{
	public class ViewParameterCollection : Dictionary<string, object>, IGenericDictionnary
	{
		public static implicit operator ViewParameterCollection(object[] objectCollection)
		{
			var result = new ViewParameterCollection();

			foreach (var item in objectCollection
				.Where(item => item != null))
				{
					// Each item is keyed by its runtime type's short name, so two items of the
					// same type make Dictionary.Add throw.
					result.Add(item.GetType().Name, item);
				}

			return result;
		}
	}
}
