using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Patient.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Model;

namespace Pharmacy.Presentation.Module.Patient.Helper
{
	/// <summary>
	/// Helper pour avoir les différents resources pour le lien patient pharmacie.
	/// </summary>
	public static class PatientPharmacyLinkHelper
	{
		/// <summary>
		/// Vérifier si le service du lien patient-pharmacie est hors ligne et affiche un message d'erreur.
		/// </summary>
		/// <param name="eventManager">Le gestionnaire d'évènement.</param>
		/// <param name="applicationContext">Le contexte de l'application.</param>
		/// <returns>true si le patient portal est hors ligne, false sinon.</returns>
		public static bool CheckIfPharmacyLinkIsOffline(IEventManager eventManager, IApplicationContext applicationContext) 
		{
			//Si le portail est hors ligne on affiche le message et on ne continue pas.
			if (applicationContext.IsPatientPortalOffline)
			{
				// The popup only offers an OK button; callers stop when this returns true.
				ShowShellRibbonMenuSmartPopupEvent showMessageEvent = new ShowShellRibbonMenuSmartPopupEventShowMessage
				{
					Show = true,
					SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
					AdditionalData = new ShowMessageAdditionalData
					{
						Title = Global.PharmacyLinkOfflineTitle,
						Content = Global.PharmacyLinkOfflineContent,
						OkCommandVisible = true,
					},
				};

				eventManager.Publish(showMessageEvent);
				return true;
			}

			return false;
		}
	}
}
