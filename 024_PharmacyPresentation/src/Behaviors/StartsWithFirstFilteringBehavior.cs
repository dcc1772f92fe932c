/*
 * Reorders the Telerik base filtering's matches so entries that start with the search text,
 * ignoring case, come before the rest; each group keeps the base order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Behaviors
{
  public class StartsWithFirstFilteringBehavior : FilteringBehavior
  {
    public override IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
    {
      var matches = base.FindMatchingItems(searchText, items, escapedItems, textSearchPath, textSearchMode);
      // Only string items are passed on; matches of any other type are dropped from the result.
      var matchesString = matches.OfType<string>();

      var startingMatches = new List<string>();
      var otherMatch = new List<string>();

      foreach (var stringElement in matchesString)
      {
        // For example, searching "am" with base matches ["ham", "Amber"] yields ["Amber", "ham"].
        if (stringElement.StartsWith(searchText, StringComparison.InvariantCultureIgnoreCase))
          startingMatches.Add(stringElement);
        else
          otherMatch.Add(stringElement);
      }

      var newMatches = new List<object>();
      newMatches.AddRange(startingMatches);
      newMatches.AddRange(otherMatch);
      return newMatches;
    }
  }
}
