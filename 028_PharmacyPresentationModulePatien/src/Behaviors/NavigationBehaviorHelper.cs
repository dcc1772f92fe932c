/*
 * Provides keyboard navigation shared by the patient grid and the search text box. Up, Down,
 * PageUp and PageDown move the grid's SelectedIndex, scroll the new row into view and give focus
 * back to the grid. When the target row has no container yet, it scrolls to the item and uses
 * WaitFor to pump the dispatcher until a container exists. The page size comes from the height of
 * the nearest logical ancestor that is a ScrollViewer, or from the grid itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Patient.Behaviors {
    internal class NavigationBehaviorHelper {
        public static void HandleUpDown(DataGrid grid, KeyEventArgs e) {
            switch (e.Key) {
            case Key.Up:
            case Key.Down:
            case Key.PageUp:
            case Key.PageDown:
                // These four keys are marked handled even when the grid is null or empty, so the
                // source control never applies its own handling to them.
                e.Handled = true;
                if (grid != null && grid.HasItems) {
                    int pageSize = GetPageSize(grid);

                    // Up stops at 0 and Down stops at the last index. From -1 (no selection), Up
                    // does nothing and Down selects 0. PageDown from -1 with a page size of 5
                    // selects 4.
                    if (e.Key == Key.Up && grid.SelectedIndex > 0) {
                        grid.SelectedIndex--;
                    }
                    if (e.Key == Key.Down && grid.SelectedIndex < grid.Items.Count - 1) {
                        grid.SelectedIndex++;
                    }
                    if (e.Key == Key.PageUp) {
                        grid.SelectedIndex = Math.Max(0, grid.SelectedIndex - pageSize);
                    }
                    if (e.Key == Key.PageDown) {
                        grid.SelectedIndex = Math.Min(grid.Items.Count - 1, grid.SelectedIndex + pageSize);
                    }
                    if (grid.SelectedIndex == 0) {
                        grid.BringIntoView(new Rect(0, 0, 0, 0));
                    }
                    if (grid.SelectedIndex > 0) {
                        var dataGridRow = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(grid.SelectedIndex);
                        if (dataGridRow == null) {
                            grid.ScrollIntoView(grid.Items[grid.SelectedIndex]);
                            // A zero interval at SystemIdle ticks only after higher-priority
                            // dispatcher work, including layout, has run, which is what generates
                            // the missing row container.
                            WaitFor(TimeSpan.Zero, DispatcherPriority.SystemIdle);
                            dataGridRow = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(grid.SelectedIndex);
                        }
                        dataGridRow.BringIntoView(new Rect(0, 0, 0, dataGridRow.ActualHeight + 10));
                    }
                    grid.Focus();
                }
                break;
            }
        }
        /// <summary>
        /// Runs a nested dispatcher loop that blocks the caller but keeps processing queued work
        /// until OnDispatched ends the frame.
        /// </summary>
        public static void WaitFor(TimeSpan time, DispatcherPriority priority) {
            var timer = new DispatcherTimer(priority);
            timer.Tick     += OnDispatched;
            timer.Interval =  time;

            var frame = new DispatcherFrame(false);
            // The frame travels in Tag so that the static tick handler can end it.
            timer.Tag = frame;
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        public static void OnDispatched(object sender, EventArgs args) {
            var timer = (DispatcherTimer)sender;
            // The handler unsubscribes and stops the timer so it fires only once per WaitFor call.
            timer.Tick -= OnDispatched;
            timer.Stop();
            var frame = (DispatcherFrame)timer.Tag;
            frame.Continue = false;
        }

        private static int GetPageSize(DataGrid grid) {
            FrameworkElement element = grid;
            while (element != null && !(element is ScrollViewer)) {
                element = element.Parent as FrameworkElement;
            }

            if (element == null) {
                element = grid;
            }

            // The cast applies to the height before the integer division. A height of 400 gives
            // 400/19 = 21, minus 2 = 19. A height of 30 gives 1 - 2 = -1, which is raised to 1.
            return Math.Max(1, (int)element.ActualHeight / 19 - 2);
        }
    }
}
