using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
	using System;

	/// <summary>
	/// The care provider result event arguments.
	/// </summary>
	public class CareProviderResultEventArgs : EventArgs
	{
		/// <summary>
		/// The new care provider data contract.
		/// </summary>
		public PatientCareProviderDataContract NewCareProviderDataContract;
	}
}
