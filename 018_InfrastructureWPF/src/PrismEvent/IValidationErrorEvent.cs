/*
 * Carries a settable, non-generic list named MessageCollection.
 */
using System.Collections;

namespace Infrastructure.WPF.PrismEvent
{
    public interface IValidationErrorEvent
    {
        IList MessageCollection
        {
            get;
            set;
        }
    }
}
