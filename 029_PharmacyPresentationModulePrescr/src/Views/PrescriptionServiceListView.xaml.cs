/*
 * Code-behind for a view that shows prescription services in seven ListViews, each inside a
 * TabItem, with an Rx number search box and a brand name and ingredient autocomplete box. When the
 * DataContext changes, it moves its handlers for three view model events to the new view model, so
 * the view model can select an item, focus the search box or clear it. Selection requests that
 * arrive while the control is hidden are kept in _onVisible and run when IsVisibleChanged reports
 * it visible. While the search box is empty, arrow keys and Space navigate, collapse, expand and
 * check rows of the list on the selected tab.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Input;
  using System.Windows.Threading;
  using Infrastructure.WPF.Helpers;
  using Infrastructure.WPF.PrismEvent;
  using Interface.RxList;
  using CommonServiceLocator;
  using Pharmacy.Presentation.PrismEvent;
  using Telerik.Windows.Controls;
  using ViewModels.RxList;
  using ServiceTreeItemViewModel = Pharmacy.Presentation.ViewModel.ServiceTreeItemViewModel;

  /// <summary>
  /// Interaction logic for PrescriptionServiceListView.xaml
  /// </summary>
  public partial class PrescriptionServiceListView : UserControl
  {
    /// <summary>
    /// Pending select-and-scroll work queued while the control is hidden. A later request replaces
    /// it, a request handled while visible sets it to null, and it is invoked whenever the control
    /// becomes visible.
    /// </summary>
    private Action _onVisible;

    public PrescriptionServiceListView()
    {
      this.InitializeComponent();
      this.DataContextChanged += this.OnDataContextChanged;
      this.BrandNamesIngredientsAutoCompleteBox.Unloaded += this.BrandNamesIngredientsAutoCompleteBoxOnUnloaded;
      // The handler first sets a fixed default rectangle, then replaces it with the main list's
      // screen position and actual size. It does so only when the list is attached to a
      // presentation source, because PointToScreen throws without one.
      var eventManager = ServiceLocator.Current.GetInstance<IEventManager>();
      eventManager.Subscribe<ScannedImageOpenTopmostWindowEvent>(e =>
                                                                 {
                                                                   e.Position = new Rect(150, 320, 600, 620);
                                                                   if (PresentationSource.FromVisual(this.PrescriptionMainList) != null)
                                                                   {
                                                                     var point = this.PrescriptionMainList.PointToScreen(new Point(0, 0));
                                                                     e.Position = new Rect(point.X, point.Y, this.PrescriptionMainList.ActualWidth, this.PrescriptionMainList.ActualHeight);
                                                                   }
                                                                 });
    }

    private void BrandNamesIngredientsAutoCompleteBoxOnUnloaded(object sender, RoutedEventArgs e)
    {
      // Marks Unloaded as handled, so later handlers registered without handledEventsToo skip it.
      e.Handled = true;
    }

    /// <summary>
    /// Unhooks the old view model before hooking the new one, so a replaced view model stops
    /// driving this view. A DataContext that does not implement the interface gets no handlers.
    /// </summary>
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.OldValue is IPrescriptionServiceTreeViewViewModel oldViewModel)
      {
        oldViewModel.SetTreeviewSelectedItem -= this.SetTreeviewSelectedItem;
        oldViewModel.OnSetFocusOnSearchRxNumber -= this.SetFocusOnSearchRxNumber;
        oldViewModel.OnClearSearchRxNumber -= this.ClearSeachRxNumber;
      }

      if (e.NewValue is IPrescriptionServiceTreeViewViewModel newViewModel)
      {
        newViewModel.SetTreeviewSelectedItem += this.SetTreeviewSelectedItem;
        newViewModel.OnSetFocusOnSearchRxNumber += this.SetFocusOnSearchRxNumber;
        newViewModel.OnClearSearchRxNumber += this.ClearSeachRxNumber;
      }
    }

    private void ClearSeachRxNumber()
    {
      this.RxNumberSearchBox.Text = string.Empty;
    }

    private void SetFocusOnSearchRxNumber()
    {
      this.RxNumberSearchBox.Focus();
    }

    private void SetTreeviewSelectedItem(object obj)
    {
      // Only ServiceTreeItemViewModel instances are acted on. The rest of the work is handed to
      // the dispatcher at Normal priority.
      if (!(obj is ServiceTreeItemViewModel))
      {
        return;
      }

      Action action = () =>
                      {
                        // Takes the first of the seven lists whose Items contains the object, so
                        // the order of this list decides the winner if several contain it.
                        var container = new List<ListView> { this.PrescriptionMainList, this.PrescriptionDeferredList, this.PrescriptionOTCList, this.PrescriptionReferenceList, this.PrescriptionDisList, this.PrescriptionAdministrativeServiceList, this.PrescriptionElectronicRxDomainList }.FirstOrDefault(s => s != null && s.Items != null && s.Items.Contains(obj));
                        if (container == null)
                        {
                          return;
                        }

                        // The owning tab is found by walking up the visual tree. A list with no
                        // TabItem ancestor ends the request.
                        if (VisualHelper.Instance.TryFindParent<TabItem>(container) is not { } tabItem)
                        {
                          return;
                        }

                        if (!tabItem.IsSelected)
                        {
                          tabItem.IsSelected = true;
                        }

                        // Visible: drop any queued work and select and scroll now. Hidden: queue
                        // the same steps in _onVisible. The item is only selected when the list
                        // has no selection, so an existing selection is kept.
                        if (this.IsVisible)
                        {
                          this._onVisible = null;

                          if (obj != null && container.SelectedIndex == -1)
                          {
                            container.SelectedItem = obj;
                          }

                          this.ScrollIntoView(container);
                        }
                        else
                        {
                          this._onVisible = () =>
                                            {
                                              if (obj != null && container.SelectedIndex == -1)
                                              {
                                                container.SelectedItem = obj;
                                              }

                                              this.ScrollIntoView(container);
                                            };
                        }
                      };
      this.Dispatcher.LaunchInUiThread(action, DispatcherPriority.Normal);
    }

    /// <summary>
    /// Scrolls so that up to six rows below the selection show. With SelectedIndex 10 and 30 items
    /// it scrolls to item 16. With SelectedIndex 10 and 14 items, 16 &gt; 13, so it scrolls to the
    /// last item, 13. An index of 6 or less scrolls to the selected item itself.
    /// </summary>
    private void ScrollIntoView(ListView container)
    {
      if (container.SelectedIndex <= -1)
      {
        return;
      }

      if (container.SelectedIndex <= 6)
      {
        container.ScrollIntoView(container.SelectedItem);
        return;
      }

      if (container.SelectedIndex + 6 > container.Items.Count - 1)
      {
        container.ScrollIntoView(container.Items[container.Items.Count - 1]);
        return;
      }

      container.ScrollIntoView(container.Items[container.SelectedIndex + 6]);
    }

    private void SearchBoxPreviewKeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        // Navigation keys only apply while the search box is empty, so arrows can move the caret
        // when text is typed.
        if (string.IsNullOrWhiteSpace(this.RxNumberSearchBox.Text))
        {
          // Picks the list whose parent tab is selected. Exceptions thrown while finding the list
          // or moving within it are caught below, and the key is then marked handled.
          var container = new List<ListView> { this.PrescriptionMainList, this.PrescriptionDeferredList, this.PrescriptionOTCList, this.PrescriptionReferenceList, this.PrescriptionDisList, this.PrescriptionAdministrativeServiceList, this.PrescriptionElectronicRxDomainList }.FirstOrDefault(s => VisualHelper.Instance.TryFindParent<TabItem>(s).IsSelected);
          if (container == null)
          {
            return;
          }

          // Each handled key is marked handled, so the search box does not also act on it. Other
          // keys pass through.
          switch (e.Key)
          {
            case Key.Down:
              this.MoveToNextItem(container);
              e.Handled = true;
              break;
            case Key.Left:
              this.CollapseItem(container);
              e.Handled = true;
              break;
            case Key.Right:
              this.ExpandItem(container);
              e.Handled = true;
              break;
            case Key.Space:
              this.CheckUncheckItem(container);
              e.Handled = true;
              break;
            case Key.Up:
              this.MoveToPreviousItem(container);
              e.Handled = true;
              break;
          }
        }
      }
      catch
      {
        // This shouldn't crash the whole. Let's drop the exception quietly.
        e.Handled = true;
      }
    }

    private void CheckUncheckItem(ListView container)
    {
      if (container.SelectedIndex == -1)
      {
        return;
      }

      if (container.Items[container.SelectedIndex] is not ServiceTreeItemViewModel item)
      {
        return;
      }

      // Toggles the check: null or false becomes true, and true becomes false.
      item.IsChecked = !item.IsChecked.HasValue || !item.IsChecked.Value;
    }

    /// <summary>
    /// Acts only on a selected LastServiceTreeItemViewModel that is expanded, sending false to its
    /// ExpandItemCommand.
    /// </summary>
    private void CollapseItem(ListView container)
    {
      if (container.SelectedIndex == -1)
      {
        return;
      }

      if (container.Items[container.SelectedIndex] is not LastServiceTreeItemViewModel item)
      {
        return;
      }

      if (!item.IsExpanded)
      {
        return;
      }

      item.ExpandItemCommand.Execute(false);
    }

    /// <summary>
    /// Mirror of CollapseItem: only a collapsed LastServiceTreeItemViewModel is expanded, by
    /// sending true.
    /// </summary>
    private void ExpandItem(ListView container)
    {
      if (container.SelectedIndex == -1)
      {
        return;
      }

      if (container.Items[container.SelectedIndex] is not LastServiceTreeItemViewModel item)
      {
        return;
      }

      if (item.IsExpanded)
      {
        return;
      }

      item.ExpandItemCommand.Execute(true);
    }

    /// <summary>
    /// At index 0 it only scrolls. From a history row, or when the row above is a
    /// LastServiceTreeItemViewModel, it steps up one row. When the row above is a history row, it
    /// steps up if that row's parent is expanded, and otherwise jumps to the parent. Any other row
    /// above leaves the selection unchanged.
    /// </summary>
    private void MoveToPreviousItem(ListBox container)
    {
      int newIndex;

      if (container.SelectedIndex == -1)
      {
        return;
      }

      if (container.SelectedIndex == 0)
      {
        container.ScrollIntoView(container.Items[container.SelectedIndex]);
        return;
      }

      if (container.Items[container.SelectedIndex] is HistoryServiceTreeItemViewModel)
      {
        // The pre-decrement writes the new SelectedIndex and also yields it as the index to scroll
        // to.
        container.ScrollIntoView(container.Items[--container.SelectedIndex]);
        return;
      }

      if (container.Items[container.SelectedIndex - 1] is LastServiceTreeItemViewModel)
      {
        container.ScrollIntoView(container.Items[--container.SelectedIndex]);
        return;
      }

      if (container.Items[container.SelectedIndex - 1] is HistoryServiceTreeItemViewModel historyItem)
      {
        if (historyItem.Parent.IsExpanded)
        {
          container.ScrollIntoView(container.Items[--container.SelectedIndex]);
          return;
        }

        {
          // Parent at 3, history rows at 4 and 5, selection at 6: row 5's parent is collapsed, so
          // selection jumps to 3.
          newIndex = container.Items.IndexOf(historyItem.Parent);
          container.SelectedIndex = newIndex;
          container.ScrollIntoView(container.Items[container.SelectedIndex]);
        }
      }
    }

    /// <summary>
    /// At the last row it only scrolls. From a history row, or from an expanded
    /// LastServiceTreeItemViewModel, it steps down one row. From a collapsed one it skips the
    /// history rows below it.
    /// </summary>
    private void MoveToNextItem(ListView container)
    {
      if (container.SelectedIndex == -1)
      {
        return;
      }

      if (container.Items.Count - 1 == container.SelectedIndex)
      {
        container.ScrollIntoView(container.Items[container.SelectedIndex]);
        return;
      }

      var historyItem = container.Items[container.SelectedIndex] as HistoryServiceTreeItemViewModel;
      var lastItem = container.Items[container.SelectedIndex] as LastServiceTreeItemViewModel;

      if (historyItem != null)
      {
        container.ScrollIntoView(container.Items[++container.SelectedIndex]);
        return;
      }

      if (lastItem != null && lastItem.IsExpanded)
      {
        container.ScrollIntoView(container.Items[++container.SelectedIndex]);
        return;
      }

      if (lastItem != null && !lastItem.IsExpanded)
      {
        // Scans forward to the next LastServiceTreeItemViewModel. Selection 3 (collapsed), history
        // rows at 4 and 5, next item at 6: it selects 6. If none follows, the selection stays.
        var idx = container.SelectedIndex;

        do
        {
          idx++;
        }
        while (idx < container.Items.Count && container.Items[idx] is not LastServiceTreeItemViewModel);

        if (idx >= container.Items.Count)
        {
          container.ScrollIntoView(container.Items[container.SelectedIndex]);
          return;
        }

        container.SelectedIndex = idx;
        container.ScrollIntoView(container.Items[container.SelectedIndex]);
        return;
      }

      container.ScrollIntoView(container.Items[container.SelectedIndex]);
    }

    /// <summary>
    /// Posted at Render priority. It runs queued work, copies visibility to the view model, and
    /// focuses the search box unless the create prescription workflow is selected.
    /// </summary>
    private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (this.IsVisible)
      {
        this.Dispatcher.BeginInvoke(
          new Action(() =>
          {
            this._onVisible?.Invoke();
            this.SetIsVisible();
            this.FocusSearchIfNotCreating();
          })
          ,
          DispatcherPriority.Render);
      }
    }

    private void SetIsVisible()
    {
      (this.DataContext as PrescriptionServiceTreeViewViewModel).IsVisible = this.IsVisible;
    }

    private void FocusSearchIfNotCreating()
    {
      if (this.DataContext is PrescriptionServiceTreeViewViewModel viewModel)
      {
        if (!viewModel.IsCreatePrescriptionWorkflowSelected)
        {
          this.RxNumberSearchBox.Focus();
        }
      }
    }

    private void PrescriptionServiceListPreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl combinations and Ctrl itself are left to the list.
      if (e.KeyboardDevice.Modifiers == ModifierKeys.Control || e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
      {
        return;
      }

      // Any other key outside navigation, Space, Return and Tab moves focus to the search box.
      // Setting SelectionStart to int.MaxValue places the caret at the end of the existing text.
      if (e.Key != Key.Up &&
          e.Key != Key.Down &&
          e.Key != Key.Left &&
          e.Key != Key.Right &&
          e.Key != Key.Space &&
          e.Key != Key.Return &&
          e.Key != Key.Return &&
          e.Key != Key.Tab)
      {
        this.RxNumberSearchBox.Focus();
        this.RxNumberSearchBox.SelectionStart = int.MaxValue;
      }
    }

    private void BrandNamesIngredientsAutoCompleteBox_OnPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      // Asks the view model to set ingredients whenever the autocomplete box is about to get
      // keyboard focus.
      if (this.DataContext is PrescriptionServiceTreeViewViewModel prescriptionServiceTreeViewViewModel)
      {
        prescriptionServiceTreeViewViewModel.SetIngredients();
      }
    }

    private void BrandNamesIngredientsAutoCompleteBox_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      // Clears the search text on losing focus, so the next focus starts empty.
      this.BrandNamesIngredientsAutoCompleteBox.SearchText = string.Empty;
    }

    private void IngredientFilterLoadingProgressBar_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // When the loading bar goes from visible to hidden and search text is present, populating
      // again with the same text lets the suggestions reflect the finished load.
      if ((bool)e.OldValue && !(bool)e.NewValue && !string.IsNullOrEmpty(this.BrandNamesIngredientsAutoCompleteBox.SearchText))
      {
        this.BrandNamesIngredientsAutoCompleteBox.Populate(this.BrandNamesIngredientsAutoCompleteBox.SearchText);
      }
    }

    private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // SelectionChanged from the inner ListViews bubbles up here as well. Checking the source and
      // requiring exactly one added and one removed tab limits this to real tab switches, which
      // focus the new tab and stop further bubbling.
      if (e.Source is TabControl && e.AddedItems.Cast<TabItem>().Count() == 1 && e.RemovedItems.Cast<TabItem>().Count() == 1)
      {
        e.AddedItems.Cast<TabItem>().First().Focus();
        e.Handled = true;
      }
    }
  }
}
