using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    /// <summary>
    /// The template of the adorner shown under the pointer while an element is dragged.
    /// </summary>
    public class DraggedTemplateSelector : DataTemplate
    {
    }
}
