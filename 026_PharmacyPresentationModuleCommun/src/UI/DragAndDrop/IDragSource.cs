using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    /// <summary>
    /// Provides a finer level of control when dragging objects.
    /// </summary>
    public interface IDragSource
    {
        /// <summary>
        /// Gets the allowed drag effect from a data context child item
        /// of a draggable <see cref="ItemsControl"/>.
        /// </summary>
        /// <param name="dataContext">The data context of the drag source.</param>
        /// <returns>The effects allowed.</returns>
        DragDropEffects GetDragDropEffects(object dataContext);

        /// <summary>
        /// Gets the data archived from a data context child item of
        /// a draggable <see cref="ItemsControl"/>.                
        /// </summary>
        /// <param name="dataContext">The data context of the drag source.</param>
        /// <returns>The data to drag.</returns>
        object GetDragData(object dataContext);

        /// <summary>
        /// Notifies the drag source that the specified item has finished dragging.        
        /// </summary>
        /// <param name="draggedData">The dragged data item.</param>
        /// <param name="succeeded">True if the drag operation succeeded.</param>
        void DragEnded(object draggedData, bool succeeded);
    }
}
