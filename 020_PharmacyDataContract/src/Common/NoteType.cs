using System;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Used to filter searches in prescription notes.
    /// </summary>
    /// <remarks>
    /// Enum number is correlated with bit position to make search easier.
    ///    NoteType bit
    ///            0 = None
    ///            1 = Prescription
    ///            2 = Service
    ///            3 = External
    ///            4 = ReadOnly
    /// </remarks>
    public enum NoteType
    {
        /// <summary>
        /// The values are bit positions, not masks: for example Service = 2 stands for the mask 1
        /// &lt;&lt; 2 = 4.
        /// </summary>
        Undefined = 0,
        Prescription = 1,
        Service = 2,
        External = 3,
        ReadOnly = 4,
        /// <summary>
        /// Used strictly in module communications. 
        /// </summary>
        ProfessionalService = 5,
        Normal = 6,
        EhrPatientProgress = 7,
        DiagnosticImagingService = 8
    }
}
