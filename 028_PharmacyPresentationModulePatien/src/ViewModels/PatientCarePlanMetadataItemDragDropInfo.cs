/*
 * Turns a set of care-plan metadata items into a flat, ordered list of rich-text pieces, DropData,
 * for a drop operation. The constructor first removes duplicates by Identifier, keeping the first
 * item for each. SetDropData then groups the items by DroppedCategory and then by
 * DroppedSubCategory. It writes a bold category span, a subcategory span, and one entry per item.
 * Every entry after the first is preceded by a ParagraphInfoText whose Indent reflects how many
 * heading levels are present. A null input leaves DropData null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Module.Patient.Interface;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.Model;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCarePlanMetadataItemDragDropInfo
    {
        /// <summary>
        /// Two items are equal when they are the same reference or have equal Identifier values. A
        /// null item hashes to 0, so it stays consistent with Equals.
        /// </summary>
        private class PatientCarePlanMetadataItemViewModelComparer : IEqualityComparer<IPatientCarePlanMetadataItemViewModel>
        {
            public bool Equals(IPatientCarePlanMetadataItemViewModel x, IPatientCarePlanMetadataItemViewModel y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                return x.Identifier == y.Identifier;
            }

            public int GetHashCode(IPatientCarePlanMetadataItemViewModel obj)
            {
                if (ReferenceEquals(obj, null))
                {
                    return 0;
                }

                return obj.Identifier.GetHashCode();
            }
        }

        /// <summary>
        /// Stays null when the constructor receives null. Otherwise it is a list, which is empty
        /// when the input is empty.
        /// </summary>
        public List<object> DropData;

        public PatientCarePlanMetadataItemDragDropInfo(IEnumerable<IPatientCarePlanMetadataItemViewModel> values)
        {
            if (values == null)
            {
                return;
            }

            // Distinct yields items in their original order and drops later items with an
            // Identifier already seen.
            SetDropData(values.Distinct(new PatientCarePlanMetadataItemViewModelComparer()));
        }

        /// <summary>
        /// Counts how many of the two labels are non-blank, so the result is 0, 1 or 2. For
        /// example, ("Goals", " ") gives 1.
        /// </summary>
        private short IndentCount(string category, string subCategory)
        {
            return (short) new List<string> {category, subCategory}.Count(i => !string.IsNullOrWhiteSpace(i));
        }

        private void SetDropData(IEnumerable<IPatientCarePlanMetadataItemViewModel> values)
        {
            var list = new List<object>();

            // GroupBy keeps the order in which each key first appears. Items with a null or blank
            // category form an ordinary group with no heading.
            foreach (var categoryGrouping in values.GroupBy(i => i.DroppedCategory))
            {
                var hasCategory = !string.IsNullOrWhiteSpace(categoryGrouping.Key);
                if (hasCategory)
                {
                    // The separator is only added once something is in the list, so DropData never
                    // starts with a ParagraphInfoText.
                    if (list.Count > 0)
                    {
                        list.Add(new ParagraphInfoText());
                    }

                    list.Add(new Span(categoryGrouping.Key) {FontWeight = System.Windows.FontWeights.Bold});
                }

                foreach (var parentCategoryGrouping in categoryGrouping.GroupBy(i => i.DroppedSubCategory))
                {
                    var hasSubCategory = !string.IsNullOrWhiteSpace(parentCategoryGrouping.Key);
                    if (hasSubCategory)
                    {
                        if (list.Count > 0)
                        {
                            // Only the category counts toward the indent here. A subcategory under
                            // a named category gets Indent 1, and one under a blank category gets
                            // 0.
                            list.Add(new ParagraphInfoText {Indent = IndentCount(categoryGrouping.Key, string.Empty)});
                        }

                        list.Add(new Span(parentCategoryGrouping.Key));
                    }

                    foreach (var item in parentCategoryGrouping)
                    {
                        if (list.Count > 0)
                        {
                            // Items are indented by the number of non-blank headings above them.
                            // For example, category "Goals" with subcategory "Short term" gives
                            // Indent 2.
                            list.Add(new ParagraphInfoText
                            {
                                Indent = IndentCount(categoryGrouping.Key, parentCategoryGrouping.Key)
                            });
                        }

                        // The content is chosen in this order: HTML first, then the hyperlink, and
                        // plain DroppedText only when both are blank.
                        if(!string.IsNullOrWhiteSpace(item.DroppedHtml))
                        {
                            // A new HtmlFormatProvider is created for every HTML item, and the
                            // imported RadDocument is wrapped as a DocumentFragment.
                            var htmlFormatProvider = new HtmlFormatProvider();
                            var radDocument = htmlFormatProvider.Import(item.DroppedHtml);
                            list.Add(new DocumentFragment(radDocument));
                        }
                        else if (!string.IsNullOrWhiteSpace(item.DroppedHyperlink))
                        {
                            list.Add(new HyperlinkInfoText
                            {
                                HyperlinkInfo = new HyperlinkInfo
                                {
                                    NavigateUri = item.DroppedHyperlink
                                },
                                HyperlinkText = item.DroppedHyperlinkText,
                                HyperlinkDescription = item.DroppedText
                            });
                        }
                        else
                        {
                            list.Add(new Span(item.DroppedText));
                        }
                    }
                }
            }


            // A trailing ParagraphInfoText closes the last entry unless that entry is an imported
            // document fragment. Nothing is added to an empty list.
            if (list.Count > 0 && !(list.Last() is DocumentFragment))
            {
                list.Add(new ParagraphInfoText());
            }

            DropData = list;
        }
    }
}
