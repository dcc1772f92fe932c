/*
 * Converts between the ColorCategory enum, hex colour strings and Telerik Category objects that
 * carry a WPF brush. A fixed map gives each enum value its colour. The other methods build
 * categories from the map, list all colour categories, parse a category name back to the enum, or
 * find the enum for a colour.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Infrastructure.DataContract.Enum;
using Telerik.Windows.Controls;

namespace Pharmacy.Common.Helper
{
  public static class ColorCategoryHelper
  {
    /// <summary>
    /// None has an empty colour, which CreateCategoryBrush turns into null. Any value that
    /// CategoryCollection or GetCategory looks up needs an entry here, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private static Dictionary<ColorCategory, string> _CategoryBrush = new Dictionary<ColorCategory, string>
    {
      {ColorCategory.None, ""},
      {ColorCategory.ColorCategory1, "#607ce9"},
      {ColorCategory.ColorCategory2, "#47d4da"},
      {ColorCategory.ColorCategory3, "#74e8c0"},
      {ColorCategory.ColorCategory4, "#47b854"},
      {ColorCategory.ColorCategory5, "#f8da66"},
      {ColorCategory.ColorCategory6, "#ff8e28"},
      {ColorCategory.ColorCategory7, "#fd78aa"},
      {ColorCategory.ColorCategory8, "#dc282a"},
      {ColorCategory.ColorCategory9, "#dea7fc"}
    };

    public static Category CreateCategoryBrush(string name, string color)
    {
      if (string.IsNullOrEmpty(color))
      {
        return null;
      }
      else
      {
        var cc = new BrushConverter();
        // BrushConverter turns strings like #607ce9 into a brush, and throws on a string it cannot
        // parse.
        var brush = (Brush) cc.ConvertFromString(color);
        return new Category(name, brush);
      }
    }

    public static Category CreateUnreservedSlotCategoryBrush()
    {
      return CreateCategoryBrush("UnreservedSlotCategory", "#afccdb");
    }

    public static ColorCategory Parse(ICategory category)
    {
      if (category == null || string.IsNullOrEmpty(category.CategoryName))
      {
        return ColorCategory.None;
      }

      // The name is parsed case-insensitively. A name that is not a ColorCategory member makes
      // Enum.Parse throw ArgumentException.
      return (ColorCategory) Enum.Parse(typeof(ColorCategory), category.CategoryName, true);
    }

    public static ObservableCollection<Category> CategoryCollection()
    {
      var list = new ObservableCollection<Category>();
      foreach (ColorCategory item in Enum.GetValues(typeof(ColorCategory)))
      {
        if (item is ColorCategory.None)
          continue;

        list.Add(CreateCategoryBrush(item.ToString(), _CategoryBrush[item]));
      }

      return list;
    }

    public static Category GetCategory(ColorCategory category)
    {
      return CreateCategoryBrush(category.ToString(), _CategoryBrush[category]);
    }

    public static ColorCategory? GetColorCategory(string color)
    {
      // The match is exact and case-sensitive, so #607CE9 finds nothing and returns null.
      var kvp = _CategoryBrush.Where(c => c.Value == color);
      return kvp.Any() ? (ColorCategory?) kvp.First().Key : null;
    }
  }
}
