/*
 * Wraps a nullable delivery route type together with its localized display text, recomputing Text
 * whenever Value is set so that bindings on Text update.
 */
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class DeliveryRouteTypeViewModel : ContainerViewModel
    {
        #region Fields

        private DeliveryRouteType? _deliveryRouteType;
        private string _text;

        #endregion

        #region Ctors

        public DeliveryRouteTypeViewModel(DeliveryRouteType? deliveryRouteType) : base($"{nameof(DeliveryRouteTypeViewModel)}")
        {
            Value = deliveryRouteType;
        }

        #endregion

        #region Properties

        public DeliveryRouteType? Value
        {
            get => _deliveryRouteType;
            set
            {
                _deliveryRouteType = value;
                // Value raises no notification of its own; only Text does, through
                // RefreshLocalization.
                RefreshLocalization();
            }
        }

        public string Text
        {
            get => _text;
            private set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Can be called again to recompute Text without changing Value. A null value is passed to
        /// EnumHelper unchanged.
        /// </summary>
        public void RefreshLocalization()
        {
            Text = EnumHelper.GetLocalizedText(_deliveryRouteType);
        }

        #endregion
    }
}
