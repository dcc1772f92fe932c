using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Text.RegularExpressions;

using Infrastructure.Common.Extension;

namespace Pharmacy.Presentation.Behaviors
{
  /// <summary>
  /// Bolds the parts of DataGrid cell text that match the criteria, for columns that declare the
  /// keywords they support.
  /// </summary>
  public class HighlightTextBehavior
  {
    #region HighlightTextCriteria

    public static readonly DependencyProperty HighlightTextCriteriaProperty =

      DependencyProperty.RegisterAttached("HighlightTextCriteria",
                                          typeof(string), typeof(HighlightTextBehavior),
                                          new PropertyMetadata(HighlightTextCriteriaChanged));

    public static string GetHighlightKeyWordsSupported(DependencyObject target)
    {
      return (string)target.GetValue(HighlightKeyWordsSupportedProperty);
    }

    public static void SetHighlightKeyWordsSupported(DependencyObject target, string value)
    {
      target.SetValue(HighlightKeyWordsSupportedProperty, value);
    }

    /// <summary>
    /// A semicolon-separated keyword list set on a column; "*" accepts criteria that have no
    /// keyword.
    /// </summary>
    public static readonly DependencyProperty HighlightKeyWordsSupportedProperty =

      DependencyProperty.RegisterAttached("HighlightKeyWordsSupported",
                                          typeof(string), typeof(HighlightTextBehavior),
                                          new UIPropertyMetadata(null));


    /// <summary>
    /// Gets the HighlightText property.  This dependency property 
    /// indicates the text to 'highlight'.
    /// </summary>
    public static string GetHighlightTextCriteria(DependencyObject target)
    {
      return (string)target.GetValue(HighlightTextCriteriaProperty);
    }

    /// <summary>
    /// Sets the HighlightText property.  This dependency property 
    /// indicates the text to 'highlight'.
    /// </summary>
    public static void SetHighlightTextCriteria(DependencyObject target, string value)
    {
      target.SetValue(HighlightTextCriteriaProperty, value);
    }

    /// <summary>
    /// Handles changes to the HighlightTextCriteria property.
    /// </summary>
    static void HighlightTextCriteriaChanged(DependencyObject obj,
                                              DependencyPropertyChangedEventArgs args)
    {
      FindListViewItem(obj, GetHighlightTextCriteria(obj));
    }

    #endregion

    /// <summary>
    /// Recursively find all data grid cells in the visual tree and highlight their text
    /// </summary>
    /// <param name="obj">The dependency object whose are the target to check</param>
    /// <param name="searchCriteria">The text to be search in the dependency object</param>
    static void FindListViewItem(DependencyObject obj, string searchCriteria)
    {
      // The cell check sits inside the loop, so a cell with no visual children is never
      // highlighted.
      for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
      {
        var item = obj as DataGridCell;
        if (item != null)
        {
          HighlightText(item, searchCriteria, string.Empty);
        }
        if (obj != null) FindListViewItem(VisualTreeHelper.GetChild(obj, i), searchCriteria);
      }
    }

    static string ExtractKeyword(string criteria)
    {
      if(string.IsNullOrEmpty(criteria)) return string.Empty;

      // The form "keyword:text" gives the keyword; any other number of colons gives none.
      var splitter = criteria.Split(':');
      if (splitter.Length == 2)
        return splitter[0];
      return string.Empty;
    }

    static string ExtractCriteria(string criteria)
    {
      if (string.IsNullOrEmpty(criteria)) return string.Empty;

      var splitter = criteria.Split(':');
      if (splitter.Length == 2)
        return splitter[1];
      // Input that is not in the two-part form is searched as a whole, colons included.
      return criteria;
    }

    static bool IsFieldSupported(string criteria, string keywordsSupported)
    {
      var criteriaKeyword = ExtractKeyword(criteria);

      var keywordslist = keywordsSupported.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      // Criteria without a keyword match only columns that list "*".
      if (string.IsNullOrEmpty(criteriaKeyword))
      {
        if (keywordslist.Any(i => i.Equals("*", StringComparison.InvariantCultureIgnoreCase)))
        {
          return true;
        }
      }

      if (!string.IsNullOrEmpty(criteriaKeyword) &&
          keywordslist.Any(i => i.Equals(criteriaKeyword, StringComparison.InvariantCultureIgnoreCase)))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Bold the matching text, just change the text, not change the object properties
    /// </summary>
    /// <param name="itx">The UI object which is binded to have 'highlighted' text</param>
    /// <param name="searchCriteria">The value to search in UI element</param>
    static void HighlightText(DependencyObject itx, string searchCriteria, string keywordsSupported)
    {
      var textblock = itx as TextBlock;
      if (textblock != null && !string.IsNullOrEmpty(keywordsSupported))
      {
        // Empty clauses are dropped, so an empty criteria string gives zero clauses.
        var searchCriteriaClauses = searchCriteria == null ? new string[0] : searchCriteria.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (!searchCriteriaClauses.Any())
        {
          // no search criteria to highlight, put back the textblock text without format
          var text = textblock.Text;
          textblock.Inlines.Clear();
          textblock.Inlines.Add(text);
          return;
        }
       
        // ALWAYS only tag one text criteria, no multiple, avoid some instances error in list view appearance
        var isHighlightDone = false;
        var plainText = textblock.Text;
        textblock.Inlines.Clear();
        textblock.Inlines.Add(plainText);
        foreach (var clause in searchCriteriaClauses)
        {
          if (!isHighlightDone && IsFieldSupported(clause, keywordsSupported))
          {
            var criteria = ExtractCriteria(clause);
            // Characters outside the allowed set are stripped, so regex metacharacters in user
            // input cannot break the pattern.
            var regexFilterAccent = new Regex("(" + Regex.Replace(criteria.RemoveAccents(), @"[^a-zA-ZÀ-ÿ0-9% ._@]", string.Empty) + ")", RegexOptions.IgnoreCase);
            var regexFilter = new Regex("(" + Regex.Replace(criteria, @"[^a-zA-ZÀ-ÿ0-9% ._@]", string.Empty) + ")", RegexOptions.IgnoreCase);
            // The plain pattern is tried first; the accent-free one lets "e" match an accented
            // letter in the text.
            var words = regexFilter.Match(textblock.Text).Success ? regexFilter.Split(textblock.Text) : regexFilterAccent.Split(textblock.Text);
            textblock.Inlines.Clear();
            // Split with a capturing group returns the matches as well; more than one piece means
            // something matched.
            isHighlightDone = (words.Length > 1);
            foreach (var word in words)
            {
              // Stripping hyphens lets hyphenated text match criteria typed without them.
              if (regexFilterAccent.Match(word.RemoveAccents()).Success || regexFilterAccent.Match(word.Replace("-", "")).Success)
              {
                textblock.Inlines.Add(new Run(word) { FontWeight = FontWeights.Bold });
              }
              else
              {
                textblock.Inlines.Add(new Run(word));
              }
            }
          }
        }
        // A TextBlock that received keywords ends the walk here; its children are not visited.
        return;
      }

      var dataGridCell = itx as DataGridCell;
      var boundColumnKeyWordsSupported = string.Empty;
      if (dataGridCell != null && dataGridCell.Column is DataGridTextColumn)
      {
      boundColumnKeyWordsSupported = GetHighlightKeyWordsSupported(dataGridCell.Column);
      }

      var templateColumnKeyWordsSupported = string.Empty;
      if (dataGridCell != null && dataGridCell.Column is DataGridTemplateColumn)
      {
        templateColumnKeyWordsSupported = GetHighlightKeyWordsSupported(dataGridCell.Column);
      }

      if (string.IsNullOrEmpty(keywordsSupported))
      {
        // A keyword list found on a cell's column is passed down to its descendants.
        keywordsSupported = !string.IsNullOrEmpty(boundColumnKeyWordsSupported) ? boundColumnKeyWordsSupported : templateColumnKeyWordsSupported;
      }
      
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(itx); i++)
      {
        HighlightText(VisualTreeHelper.GetChild(itx, i), searchCriteria, keywordsSupported);
      }
    }
  }
}
