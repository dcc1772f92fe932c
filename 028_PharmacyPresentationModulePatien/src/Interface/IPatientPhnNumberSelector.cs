/*
 * Gives callers in this assembly the current text selection start and length as read-only
 * integers.
 */
using System;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    internal interface IPatientPhnNumberSelector
    {
        Int32 SelectionStart { get; }
        Int32 SelectionLength { get; }
    }
}
