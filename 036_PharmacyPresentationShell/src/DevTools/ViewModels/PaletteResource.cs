/*
 * Holds one palette entry's resource key and brush for display, and notifies bindings only when a
 * value actually changes.
 */
using System.Windows.Media;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Shell.DevTools.ViewModels
{
    public class PaletteResource :ContainerViewModel
    {
        public PaletteResource(string name) : base(name)
        {
        }

        private string _key;
        public string Key
        {
            get { return _key; }
            set
            {
                // Strings compare by value, so assigning an equal key raises nothing.
                if (_key != value)
                {
                    _key = value;
                    RaisePropertyChanged(() => Key);
                }
            }
        }

        private Brush _brush;
        public Brush Brush
        {
            get { return _brush; }
            set
            {
                // Brushes are compared with object Equals, so a new brush instance with the same
                // colour still notifies.
                if (!Equals(_brush, value))
                {
                    _brush = value;
                    RaisePropertyChanged(() => Brush);
                }
            }
        }
    }
}
