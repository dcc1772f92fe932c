namespace Pharmacy.Presentation.Module.Note.Interface
{
    /// <summary>
    /// A file attached to a note. The professional service screen names its lists of these.
    /// </summary>
    public interface INoteFileViewModel
    {
    }
}
