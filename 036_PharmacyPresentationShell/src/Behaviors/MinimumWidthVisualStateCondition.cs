using System.Windows;

namespace Pharmacy.Presentation.Shell.Behaviors
{
    public class MinimumWidthVisualStateCondition : SizeBasedVisualStateConditionBase
    {
        /// <summary>
        /// Gets or sets the WidthEqualOrAbove.
        /// </summary>

        public double WidthEqualOrAbove { get; set; }

        /// <summary>
        /// Determines whether the given size satisfies the condition.
        /// </summary>
        /// <param name="value">.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool Valid(Size value)
        {
            // An empty size never matches, even when the threshold is zero.
            if (value.IsEmpty)
                return false;
            // The bound is inclusive: with 800 as the threshold, a width of 800 matches and 799.5
            // does not.
            return value.Width >= WidthEqualOrAbove;
        }
    }
}
