using System.Collections.ObjectModel;
using System.Windows;

namespace Pharmacy.Presentation.Shell.Behaviors
{
    /// <summary>
    /// Defines the <see cref="SizeBasedVisualStateConditionBase" />.
    /// </summary>
    public abstract class SizeBasedVisualStateConditionBase
    {
        #region Attributes
        /// <summary>
        /// Setters applied when this condition is the first one to match.
        /// </summary>
        private readonly ObservableCollection<ExendedSetter> _actions = new ObservableCollection<ExendedSetter>();
        #endregion Attributes

        /// <summary>
        /// Determines whether the given size satisfies the condition.
        /// </summary>
        public abstract bool Valid(Size value);

        #region Properties
        public ObservableCollection<ExendedSetter> Actions
        {
            get { return _actions; }
        }
        #endregion Properties
    }
}
