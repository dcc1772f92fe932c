using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    /// <summary>
    /// Provides support for dropping dragged data.
    /// </summary>
    public interface IDropTarget
    {
        /// <summary>
        /// This method is supposed to return the effects which
        /// can be applied to the dragged data. 
        /// </summary>
        /// <returns>Effects which might be applied to the dragged object.</returns>
        /// <param name="dataObject">Dragged object.</param>
        DragDropEffects GetDropEffects(IDraggedData dataObject);

        /// <summary>
        /// This method is supposed to apply effects from GetDropEffects to 
        /// the dragged data.
        /// </summary>
        /// <param name="dataObject">Dragged object.</param>
        bool Drop(IDraggedData dataObject);
    }
}
