/*
 * Describes dragged data as string-keyed values plus one untyped tag.
 */
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    public interface IDraggedData
    {
        IDictionary<string, object> Values { get; }
        object Tag { get; }
    }
}
