/*
 * Declares a void callback type taking only the sender object and returning nothing.
 */
using Pharmacy.DataContract.Patient;
using System;
namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public delegate void OnSuccessFullSaveHandler(Object sender);
}
