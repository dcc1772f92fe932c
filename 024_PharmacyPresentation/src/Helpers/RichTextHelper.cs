/*
 * Provides an attached string property that, when set on a RichTextBox, parses the string as XML
 * and replaces the box's document with three paragraphs: headline text, section text and
 * references. Empty input yields an empty document, and malformed XML makes LoadXml throw.
 */
namespace Pharmacy.Presentation.Helpers
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Xml;

    public static class RichTextHelper
    {
        /// <summary>
        /// Registered under the name "Document", which matches the GetDocument and SetDocument
        /// accessors XAML uses for the attached property.
        /// </summary>
        public static readonly DependencyProperty BodyProperty =
            DependencyProperty.RegisterAttached("Document", typeof(string), typeof(RichTextHelper), new PropertyMetadata(OnDocumentChanged));

        public static string GetDocument(DependencyObject dependencyObject) =>
            (string)dependencyObject.GetValue(BodyProperty);

        public static void SetDocument(DependencyObject dependencyObject, string body) =>
            dependencyObject.SetValue(BodyProperty, body);

        /// <summary>
        /// Assumes the target is a RichTextBox; any other element makes the cast throw.
        /// </summary>
        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RichTextBox)d).Document = GenerateDocument((string)e.NewValue);

        private static FlowDocument GenerateDocument(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return new FlowDocument();
            }

            var xmlDoc = new XmlDocument();
            // Every ampersand is escaped before parsing, so bare "&" in the text parses. Entities
            // that are already escaped become double-escaped, and "&amp;" displays literally as
            // "&amp;".
            xmlDoc.LoadXml(xml.Replace("&", "&amp;"));

            var title = string.Empty;
            var body = string.Empty;
            var reference = string.Empty;
            var documentNode = xmlDoc.DocumentElement;

            if (documentNode != null)
            {
                // Element lookup by name is case-sensitive here, while category names below are
                // matched case-insensitively through ToUpper.
                var xmlNodeList = documentNode.GetElementsByTagName("Headline");
                foreach (XmlNode titleNode in xmlNodeList)
                {
                    title += titleNode.InnerText;
                }

                var referenceHelper = string.Empty;
                var xmlSectionList = documentNode.GetElementsByTagName("section");

                foreach (XmlNode xmlSection in xmlSectionList)
                {
                    var section = string.Empty;

                    foreach (XmlNode nodeSection in xmlSection)
                    {
                        // Only CATEGORY children are used, and the text of each is paired with its
                        // next sibling.
                        if (!nodeSection.Name.ToUpper().Equals("CATEGORY")) continue;

                        if (nodeSection.InnerText.ToUpper().Equals("REFERENCES"))
                        {
                            // With no sibling, a references category adds just a newline.
                            referenceHelper += (nodeSection.NextSibling != null ? nodeSection.NextSibling.InnerText : (string.Empty + Environment.NewLine));
                        }
                        else
                        {
                            // Assigned, not appended, so when a section has several non-reference
                            // categories only the last one reaches the body. For example,
                            // <section><category>Dosage</category><text>Take one</text></section>
                            // adds "Dosage: ", a newline, a tab, "Take one" and two newlines.
                            section = nodeSection.InnerText + ": " + Environment.NewLine;
                            if (nodeSection.NextSibling != null && nodeSection.NextSibling.Name.ToUpper().Equals("TEXT"))
                            {
                                section += "\t" + nodeSection.NextSibling.InnerText + Environment.NewLine + Environment.NewLine;
                            }
                        }
                    }
                    body += section;
                }

                reference = referenceHelper;
            }

            var document = new FlowDocument
            {
                Blocks =
                {
                    new Paragraph(new Run(title)),
                    new Paragraph(new Run(body)),
                    new Paragraph(new Run(reference))
                }
            };

            return document;
        }
    }
}
