namespace Pharmacy.Presentation.ViewModel.Interface
{
    ///<summary>
    /// Interface that defines the IParentNoteGridViewModel.
    /// </summary>
    public interface IParentNoteGridViewModel
    {
        /// <summary>
        /// Called when the new note is changed.
        /// </summary>
        void NewNoteDetailChanged();
    }
}
