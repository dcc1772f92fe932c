namespace Pharmacy.Presentation.Module.Note.ContainerViewModels.Resources
{
    /// <summary>
    /// Localized strings of the note view model (NoteViewModel.resx): the empty subject, the
    /// workflow messages and one text per note importance.
    /// </summary>
    public class NoteViewModel
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        internal NoteViewModel()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Note.ContainerViewModels.Resources.NoteViewModel", typeof(NoteViewModel).Assembly);
                }
                return _resourceManager;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Name of the subject that stands for "no subject".
        /// </summary>
        public static string NoSubjet
        {
            get { return ResourceManager.GetString("NoSubjet", Culture); }
        }
    }
}
