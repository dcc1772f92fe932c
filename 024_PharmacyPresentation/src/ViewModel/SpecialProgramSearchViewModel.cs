/*
 * Drives an auto-complete search box for special programs tied to an insurance, a product and a
 * service date. Search requests go to a lazily created controller, which returns a list to
 * SearchCallback. SearchCallback filters that list by the typed text and hands it to the base
 * class's SetSearchResults. The two result grid columns are built on the UI thread at construction
 * and rebuilt on every language change, so their resource headers follow the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.Common.Configuration;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.ViewModel
{
    public class SpecialProgramSearchViewModel : AutoCompleteSearchViewModel<SpecialProgramDataContract>, ISpecialProgramSearchViewModel
    {
        /// <summary>
        /// Wrapping the factory in Lazy defers creating the controller until the first search,
        /// reset or cancel reads Controller.
        /// </summary>
        private readonly Lazy<ISpecialProgramSearchController> _controller;
        private ISpecialProgramSearchController Controller
        {
            get { return _controller.Value; }
        }

        public SpecialProgramSearchViewModel(
            Func<ISpecialProgramSearchController> controller)
            : base(typeof(SpecialProgramSearchViewModel).Name)
        {
            _controller = new Lazy<ISpecialProgramSearchController>(controller);
            // Headers come from resources, so the columns are built here and rebuilt in
            // OnLanguageChange.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Triggered search when user types in search text box.
        /// </summary>
        public void DoSearch()
        {
            // Runs only when the box is empty and nothing is displayed; typing while results are
            // shown does nothing here.
            if (string.IsNullOrEmpty(SearchString) &&
                (SearchResults == null || !SearchResults.Any()))
            {
                //to avoid displaying all the previous data in cache.
                Controller.ResetCacheSpecialPrograms();
                // Passes direct as true, unlike the default Search call.
                Search(true);
            }
        }

        public InsuranceDataContract CurrentInsurance { get; set; }

        public Guid ProductUniqueId { get; set; }

        public DateTime? ServiceDate { get; set; }

        protected override void CancelAllSearch()
        {
            // Null parameters and a null callback are passed to cancel searches.
            Controller.SearchSpecialProgram(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            // Without a current insurance no request is sent and the results stay as they are.
            if (CurrentInsurance != null)
            {
                Controller.SearchSpecialProgram(
                new SpecialProgramSearchParam()
                {
                    ProductUniqueId = ProductUniqueId,
                    CurrentInsuranceUniqueId = CurrentInsurance.ThirdPartyUniqueId,
                    ServiceDate = ServiceDate
                }, SearchCallback, direct);
            }
        }

        public void SearchCallback(List<SpecialProgramDataContract> result)
        {
            // An empty search string passes the controller's list through unfiltered.
            if (!string.IsNullOrEmpty(SearchString))
            {
                // Filter Result using input text
                result = result.Where(sp => sp.Code.ToLower().Contains(SearchString.ToLower())
                                            || sp.Description.Current.ToLower().Contains(SearchString.ToLower())).ToList();
                // If no code matches the typed text exactly, ignoring case, the text itself is put
                // first as a code-only entry so it can be chosen. For example, "ab" against codes
                // "ABC" and "XAB" keeps both and inserts "ab" above them.
                if (!result.Any(sp => sp.Code.Equals(SearchString, StringComparison.InvariantCultureIgnoreCase)))
                {
                    result.Insert(0, new SpecialProgramDataContract
                    {
                        Code = SearchString
                    });
                }
            }
            SetSearchResults(result);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        private void InitializeDataGridColumns()
        {
            // Builds the path "Description.Current" from property expressions, so renaming either
            // property also changes the path. The same binding feeds the column and its tooltip.
            var descriptionBinding = new Binding(PropertySupport.ExtractPropertyName(() => new SpecialProgramDataContract().Description) + "."
                                                 + PropertySupport.ExtractPropertyName(() => new StringDataContract().Current));
            SearchResultsDataGridColumns =
                new ObservableConcurrentCollection<DataGridColumn>
                {
                        new DataGridTextColumn
                        {
                            // Headers for this view come from the
                            // SpecialConsiderationSearchViewModel resources.
                            Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCode_Header,
                            Binding = new Binding(PropertySupport.ExtractPropertyName(() => new SpecialProgramDataContract().Code))
                        },
                        new DataGridTextColumn
                        {
                            Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header,
                            Binding = descriptionBinding,
                            CellStyle = CreateToolTipStyle(descriptionBinding),
                            MaxWidth = 300
                        }
                };
        }

        /// <summary>
        /// Returns a DataGridCell style whose tooltip shows the description header above the bound
        /// text.
        /// </summary>
        private static Style CreateToolTipStyle(Binding binding)
        {
            var style = new Style(typeof(DataGridCell));
            var setter = new Setter();

            var tooltip = new ToolTip { Uid = GenerateUid() };

            // Two rows and one column: the title goes in row 0 by default and the value in row 1.
            // MaxWidth 600 makes long descriptions wrap.
            var tooltipGrid = new Grid { Uid = GenerateUid(), MaxWidth = 600 };
            tooltipGrid.RowDefinitions.Add(new RowDefinition());
            tooltipGrid.RowDefinitions.Add(new RowDefinition());
            tooltipGrid.ColumnDefinitions.Add(new ColumnDefinition());

            var titleTextBlock = new TextBlock
            {
                Uid = GenerateUid(),
                Text = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header
            };
            var valueTextBlock = new TextBlock
            {
                Uid = GenerateUid()
            };
            valueTextBlock.SetBinding(TextBlock.TextProperty, binding);
            valueTextBlock.TextWrapping = System.Windows.TextWrapping.WrapWithOverflow;
            Grid.SetRow(valueTextBlock, 1);
            tooltipGrid.Children.Add(titleTextBlock);
            tooltipGrid.Children.Add(valueTextBlock);

            //Apply to tooltip
            tooltip.Content = tooltipGrid;
            setter.Property = FrameworkElement.ToolTipProperty;
            setter.Value = tooltip;
            style.Setters.Add(setter);

            return style;
        }

        private static string GenerateUid()
        {
            // Turns a new Guid into a 32-character hex string with no separators, for the Uid of
            // each tooltip element.
            return Guid.NewGuid().ToString().Replace("{", "").Replace("}", "").Replace("-", "");
        }
    }
}
