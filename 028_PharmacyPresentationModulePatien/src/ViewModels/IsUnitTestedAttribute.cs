using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Marks a member as covered, or with Ignore left out, by the unit tests.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class IsUnitTestedAttribute : Attribute
    {
        public bool Ignore { get; set; }
    }
}
