/*
 * Gives a DescriptionAttribute its text from the resources of a given type, looking the key up on
 * every read so the current UI culture applies.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace Pharmacy.Presentation.Launcher.Helper
{
    /// <summary>
    /// Description read from a resource file.
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly ResourceManager _resourceManager;
        private readonly string _resourceKey;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceManager = new ResourceManager(resourceType);
            _resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                string description = _resourceManager.GetString(_resourceKey);
                // A missing, empty or whitespace-only resource returns the key in double brackets,
                // so key "Title" gives "[[Title]]" and the untranslated entry stays visible.
                return string.IsNullOrWhiteSpace(description)
                    ? string.Format("[[{0}]]", _resourceKey)
                    : description;
            }
        }
    }
}
