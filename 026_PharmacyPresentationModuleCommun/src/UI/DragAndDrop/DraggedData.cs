using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    /// <summary>
    /// Dragged content handed to an IDropTarget, keyed by data format name.
    /// </summary>
    public class DraggedData : IDraggedData
    {
        private readonly IDictionary<string, object> _values = new Dictionary<string, object>();

        public IDictionary<string, object> Values
        {
            get { return _values; }
        }

        public object Tag { get; set; }
    }
}
