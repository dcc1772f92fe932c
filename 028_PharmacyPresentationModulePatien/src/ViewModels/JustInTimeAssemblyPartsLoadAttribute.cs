using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Tells whether the assembly parts a member uses are loaded just in time, on its first call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class JustInTimeAssemblyPartsLoadAttribute : Attribute
    {
        public JustInTimeAssemblyPartsLoadAttribute(bool isJustInTime)
        {
            IsJustInTime = isJustInTime;
        }

        public bool IsJustInTime { get; private set; }
    }
}
