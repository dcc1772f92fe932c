/*
 * Builds a dev-tools list of palette brushes and lets a colour replace one at runtime. The
 * constructor searches the application resources for the palette dictionary and lists its brush
 * entries sorted by key. Selecting an entry refreshes the displayed brush and its hex text. Both
 * are read live from Application.Current.Resources instead of from the entry. ReplacePalette
 * writes SelectedColor back into the application resources under the selected key, then re-raises
 * those two properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Shell.DevTools.ViewModels
{
    public class PalettesViewModel : ContainerViewModel
    {
        private PaletteResource _selectedPalette;
        private ICommand _replacePalette;
        private Color _selectedColor;

        public PalettesViewModel() : base(nameof(PalettesViewModel))
        {
            // Application.Current is used here, so this must be constructed inside a running WPF
            // application.
            var palettesDic = GetPaletteDic(Application.Current.Resources);

            ExistingPalettes = new List<PaletteResource>();
            // When no palette dictionary is found, ExistingPalettes stays an empty list and no
            // change is raised.
            if (palettesDic != null)
            {
                foreach (var key in palettesDic.Keys)
                {
                    // Only Brush values are listed; Color entries are skipped. Non-solid brushes
                    // get a null Brush because of the as-cast.
                    if (palettesDic[key] is Brush)
                    {
                        var items = palettesDic[key] as SolidColorBrush;

                        ExistingPalettes.Add(new PaletteResource(nameof(PaletteResource))
                        {
                            Key = key.ToString(),
                            Brush = items
                        });
                    }
                }

                // The ordinal comparison puts upper case first, so "Zed" sorts before "apple".
                ExistingPalettes.Sort(PaletteResourceComparer);
                RaisePropertyChanged(() => ExistingPalettes);
            }
        }

        private int PaletteResourceComparer(PaletteResource paletteResource, PaletteResource resource)
        {
            return string.CompareOrdinal(paletteResource.Key.ToString(CultureInfo.InvariantCulture), resource.Key.ToString(CultureInfo.InvariantCulture));
        }

        public PaletteResource SelectedPalette
        {
            get
            {
                return _selectedPalette;
            }
            set
            {
                // Only the derived colour properties are raised, not SelectedPalette itself.
                if (_selectedPalette != value)
                {
                    _selectedPalette = value;
                    RaisePropertyChanged(() => PaletteCurrentColor);
                    RaisePropertyChanged(() => PaletteCurrentColorHex);
                }
            }
        }

        /// <summary>
        /// Always Collapsed, so whatever binds to it stays hidden.
        /// </summary>
        public Visibility IsDebug
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        public Brush PaletteCurrentColor
        {
            get
            {
                // A Brush resource is returned as is, and a Color resource is wrapped in a new
                // SolidColorBrush. Any other value, or a missing key, makes the Color cast throw.
                // With no selection, an empty brush is returned.
                return _selectedPalette != null ? Application.Current.Resources[_selectedPalette.Key] is Brush ?
                    Application.Current.Resources[_selectedPalette.Key] as Brush :
                    new SolidColorBrush((Color)Application.Current.Resources[_selectedPalette.Key]) :
                    new SolidColorBrush();
            }
        }

        public string PaletteCurrentColorHex
        {
            get
            {
                // The same resolution as PaletteCurrentColor, but turned into text. An opaque red
                // brush gives "#FFFF0000". With no selection, the default brush gives "#00000000".
                return _selectedPalette != null ?
                (Application.Current.Resources[_selectedPalette.Key] is Brush ?
                Application.Current.Resources[_selectedPalette.Key] as Brush :
                new SolidColorBrush((Color)Application.Current.Resources[_selectedPalette.Key])).ToString() : new SolidColorBrush().ToString();
            }
        }

        public ICommand ReplacePalette
        {
            get
            {
                // The command is created once on first access and reused after that.
                return _replacePalette ?? (_replacePalette = new DelegateCommand(() =>
                {
                    if (SelectedPalette == null)
                    {
                        return;
                    }

                    //This sets the resource that is used. The actual key used will often be the "Key". Changing just the "Key" will
                    //only affect those elements that have explicitly used that key to set it's brush.
                    Application.Current.Resources[SelectedPalette.Key.ToString()] = new SolidColorBrush(SelectedColor);

                    //Update the brush for the display and hex display properties.
                    SelectedPalette.Brush = new SolidColorBrush(SelectedColor);
                    // This must follow the resource write, because the getter reads the dictionary
                    // and not SelectedPalette.Brush.
                    RaisePropertyChanged(() => PaletteCurrentColor);
                    RaisePropertyChanged(() => PaletteCurrentColorHex);
                }));
            }
        }

        /// <summary>
        /// Depth-first search of merged dictionaries. The first dictionary whose Source contains
        /// the palette path wins, and null means no match anywhere.
        /// </summary>
        private ResourceDictionary GetPaletteDic(ResourceDictionary startingDic)
        {
            if (startingDic == null)
            {
                return null;
            }

            // This is a substring test on the Source as written, so both relative and pack URIs
            // that end in that path match.
            if (startingDic.Source != null && startingDic.Source.OriginalString.Contains("Palette/Brushes.xaml"))
            {
                return startingDic;
            }

            // Select is lazy, so the search stops at the first merged branch that yields a match.
            return startingDic.MergedDictionaries.Select(GetPaletteDic).FirstOrDefault(paletteDic => paletteDic != null);
        }

        public Color SelectedColor
        {
            get
            {
                return _selectedColor;
            }
            set
            {
                // Color is a struct compared by channel values, so setting the same colour raises
                // nothing.
                if (_selectedColor != value)
                {
                    _selectedColor = value;
                    RaisePropertyChanged(() => SelectedColor);
                }
            }
        }

        /// <summary>
        /// A plain auto property: reassigning the list or changing its contents raises no
        /// notification.
        /// </summary>
        public List<PaletteResource> ExistingPalettes
        {
            get;
            set;
        }
    }
}
