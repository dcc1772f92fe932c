/*
 * Wraps one external provider record for a selectable list, exposing its name, member id, service
 * id and a linked flag. The full constructor stores a callback that the IsLinked setter calls with
 * the provider's service id and the new state, but only when the flag really changes. The display
 * name gets a localized personalization suffix when one is set.
 */
using System;
using Infrastructure.DataContract.USS;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;

namespace Pharmacy.Presentation.ViewModel
{
	public class ExternalProviderItemViewModel : CompositeViewModel
	{
		#region Declarations

		private Action<Guid, bool> _linkAction;

		public readonly ExternalProviderDataContract Provider;
		private bool _isLinked;
        private PatientPersonalizationType? patientPersonalizationType;

		#endregion

		#region Constructors

		/// <summary>
		/// Chains to the two-argument constructor first, then writes _isLinked directly, so the
		/// starting state raises no notification and never calls the link callback. isAlwaysApply
		/// forces the item to start linked.
		/// </summary>
		public ExternalProviderItemViewModel(ExternalProviderDataContract provider, PatientPersonalizationType? patientPersonalizationType, bool isLinked, bool isAlwaysApply, Action<Guid, bool> linkAction)
			: this(provider, patientPersonalizationType)
		{
			_linkAction = linkAction;
            _isLinked = isLinked || isAlwaysApply;
			IsAlwaysApply = isAlwaysApply;
		}


		public ExternalProviderItemViewModel(ExternalProviderDataContract provider, PatientPersonalizationType? patientPersonalizationType)
		{
			// _isLinked is still false here, so the setter returns at its guard without raising
			// anything.
			IsLinked = false;
			_linkAction = null;
			Provider = provider;
			PatientPersonalizationType = patientPersonalizationType;
		}

		#endregion

		#region Properties

		public virtual bool IsLinked
		{
			get
			{
				return _isLinked;
			}

			[NotifyWhenDirty]
			set
			{
				// Repeating the same value neither notifies the view nor calls the link callback
				// again.
				if (_isLinked == value)
				{
					return;
				}

				_isLinked = value;

				RaisePropertyChanged(() => IsLinked);

				if (_linkAction != null)
				{
					_linkAction(ServiceUniqueId, _isLinked);
				}
			}
		}

		public string MemberId
		{
			get { return Provider.MemberId; }
		}

		public string ProviderName
		{
			get
			{
				string personalizationTypeString = string.Empty;
				if (PatientPersonalizationType.HasValue)
				{
					// A blank localized text adds nothing. Otherwise a provider name "A" with text
					// "B" becomes "A (B)".
					personalizationTypeString =
						Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(PatientPersonalizationType.Value);
					if (!string.IsNullOrWhiteSpace(personalizationTypeString))
					{
						personalizationTypeString = " (" + personalizationTypeString + ")";
					}
				}

				return Provider.Name + personalizationTypeString;
			}
		}

		public Guid ServiceUniqueId
		{
			get { return Provider.ServiceUniqueId; }
		}

		public bool IsAlwaysApply { get; set; }

        public PatientPersonalizationType? PatientPersonalizationType
        {
            get
            {
                return patientPersonalizationType;
            }
            set
            {
                // ProviderName is built from this value, so its binding must refresh whenever the
                // value changes.
                patientPersonalizationType = value;
                RaisePropertyChanged(() => ProviderName);
            }
        }

		#endregion
	}
}
