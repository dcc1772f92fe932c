/*
 * Builds a window that lists the help-context elements found under a given element, showing each
 * element's type, name, Uid and the help URL the help service returns for it. HelpBuilderExecute
 * collects the elements, asks the service for URLs by Uid, wraps each element in a list item and
 * shows the list in a new window. Selecting a row draws a translucent border adorner over that
 * element and copies its Uid to the clipboard. Deselecting removes the adorner, and a Ctrl+left
 * click opens the row's URL.
 */
using Infrastructure.Proxy;
using Pharmacy.DataContract.Help;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Expression.Interactivity.Layout;

namespace Pharmacy.Presentation.HelpProvider
{
    public class HelpProviderBuilderUtility : IHelpProviderBuilder
    {
        private readonly IHelpServiceSimpleClient _helpService;

        public HelpProviderBuilderUtility(IHelpServiceSimpleClient helpService)
        {
            _helpService = helpService;
        }

        /// <summary>
        /// One row per help-context element. Highlighting holds the adorner currently drawn over
        /// FrameworkElement, or null when none is drawn.
        /// </summary>
        private class HelpBuilderListItem
        {
            public Type Type { get; set; }
            public string Name { get; set; }
            public Guid Uid { get; set; }
            public string Url { get; set; }
            public FrameworkElement FrameworkElement { get; set; }
            public AdornerContainer Highlighting { get; set; }
        }

        private static ListView CreateListView(IEnumerable<HelpBuilderListItem> source)
        {
            var listView = new ListView
            {
                View = CreateGridView(),
                ItemsSource = source,
                SelectionMode = SelectionMode.Single,
            };

            // This is a static handler, so it keeps no state of its own and works only from the
            // items in the event args.
            listView.SelectionChanged += ListViewOnSelectionChanged;

            return listView;
        }

        private static ViewBase CreateGridView()
        {
            return new GridView
            {
                Columns =
                {
                    new GridViewColumn
                    {
                        // Columns bind by property name, so renaming a HelpBuilderListItem
                        // property silently empties its column.
                        DisplayMemberBinding = new Binding("Type"),
                        Header = "Object Type",
                        Width = 300,
                    },
                    new GridViewColumn
                    {
                        DisplayMemberBinding = new Binding("Name"),
                        Header = "Name",
                        Width = 200,
                    },
                    new GridViewColumn
                    {
                        DisplayMemberBinding = new Binding("Uid"),
                        Header = "Uid",
                        Width = 250,
                    },
                    new GridViewColumn
                    {
                        DisplayMemberBinding = new Binding("Url")
                        {
                        },
                        Header = "Url",
                        Width = 300,
                    },
                },
            };
        }

        public void HelpBuilderExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Each element's Uid must be Guid text, because it is parsed with new Guid here and
            // again in CreateItemSource, which throws on any other format.
            var helpCtx = ContextSensitiveHelpHelper.EnumerateHelpContext(sender as FrameworkElement).ToList();

            var response = _helpService.GetAllHelpUrls(new HelpServiceMessageContract
            {
                Uids = (from text in helpCtx select new Guid(text.Uid)).ToList(),
            });

            var listView = CreateListView(CreateItemSource(response.Urls, helpCtx));
            // The handler is an instance method, so it cannot be attached inside the static
            // CreateListView.
            listView.MouseLeftButtonUp += ListViewOnMouseLeftButtonUp;

            var window = new Window
            {
                Content = listView,
            };

            // Clearing the selection on close raises SelectionChanged with the selected row
            // removed, which takes its adorner off the inspected element.
            window.Closing += (o, args) =>
            {
                listView.SelectedItem = null;
            };

            window.Show();
        }

        private void ListViewOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // A plain click only selects the row. The URL opens only while either Ctrl key is
            // held.
            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }

            var list = sender as ListView;
            if (list == null)
                return;

            var selectedItem = list.SelectedItem as HelpBuilderListItem;
            // Rows without a URL hold an empty string and are skipped, as are strings that
            // Uri.TryCreate rejects.
            if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.Url) && Uri.TryCreate(selectedItem.Url, UriKind.RelativeOrAbsolute, out var uri))
            {
                Process.Start(uri.ToString());
            }
        }

        private static IEnumerable<HelpBuilderListItem> CreateItemSource(Dictionary<Guid, string> urls, IEnumerable<FrameworkElement> helpContext)
        {
            // The list is materialized so each row stays one fixed object, because the
            // Highlighting set on it during selection must still be there when the row is
            // deselected. Uids for which the service returned no URL get an empty Url.
            return (from frameworkElement in helpContext
                    select new
                    {
                        frameworkElement,
                        guid = new Guid(frameworkElement.Uid)
                    }
                        into set
                        select new HelpBuilderListItem
                        {
                            Name = set.frameworkElement.Name,
                            Uid = set.guid,
                            Type = set.frameworkElement.GetType(),
                            Url = urls.ContainsKey(set.guid) ? urls[set.guid] : "",
                            FrameworkElement = set.frameworkElement,
                        }).ToList();
        }

        private static void ListViewOnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            if (selectionChangedEventArgs.RemovedItems != null)
            {
                // Only the first removed item and the first added item are handled, which matches
                // the single-selection list. FirstOrDefault gives null when a collection is empty,
                // and the helpers ignore null.
                RemoveOldHighlighting((from HelpBuilderListItem item in selectionChangedEventArgs.RemovedItems select item).FirstOrDefault());
            }

            if (selectionChangedEventArgs.AddedItems != null)
            {
                var item = (from HelpBuilderListItem addedItem in selectionChangedEventArgs.AddedItems select addedItem).FirstOrDefault();

                AddNewHighlighting(item);

                AddUidOfSelectedElementToTheClipboard(item);
            }
        }

        private static void AddUidOfSelectedElementToTheClipboard(HelpBuilderListItem addedElement)
        {
            if (addedElement != null)
            {
                try
                {
                    // Clipboard exceptions are swallowed so a failed copy does not propagate out
                    // of the selection handler.
                    System.Windows.Forms.Clipboard.SetText(addedElement.Uid.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        private static void AddNewHighlighting(HelpBuilderListItem addedSeletedElement)
        {
            if (addedSeletedElement != null && addedSeletedElement.FrameworkElement != null)
            {
                // GetAdornerLayer returns null when no adorner layer exists above the element, and
                // in that case nothing is drawn.
                var layer = AdornerLayer.GetAdornerLayer(addedSeletedElement.FrameworkElement);

                if (layer != null)
                {
                    var border = new Border
                    {
                        BorderThickness = new Thickness(4),
                    };
                    // This is an scRGB color with alpha 0.4 and only the blue channel at 1, giving
                    // a 40%-opaque blue.
                    var color = new Color
                    {
                        ScA = 0.4f,
                        ScB = 1
                    };

                    border.BorderBrush = new SolidColorBrush(color);
                    // The border is not hit-testable, so it does not intercept mouse input meant
                    // for the element underneath.
                    border.IsHitTestVisible = false;

                    addedSeletedElement.Highlighting = new AdornerContainer(addedSeletedElement.FrameworkElement)
                    {
                        Child = border
                    };

                    layer.Add(addedSeletedElement.Highlighting);
                }
            }
        }

        private static void RemoveOldHighlighting(HelpBuilderListItem removedSelectedElement)
        {
            if (removedSelectedElement != null && removedSelectedElement.Highlighting != null && removedSelectedElement.FrameworkElement != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(removedSelectedElement.FrameworkElement);

                if (layer != null)
                {
                    layer.Remove(removedSelectedElement.Highlighting);

                    // Detaching the border and clearing the reference lets the item be highlighted
                    // afresh on its next selection.
                    removedSelectedElement.Highlighting.Child = null;
                    removedSelectedElement.Highlighting = null;
                }
            }
        }
    }
}
