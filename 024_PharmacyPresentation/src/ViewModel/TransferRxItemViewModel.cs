/*
 * Holds one editable row of a prescription transfer list: product name, Rx number and a deferred
 * flag. Each setter raises its own change notification and then calls the owner's callback, so the
 * owner can react to an edit of any row.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.ViewModel
{

    public class TransferRxItemViewModel : NotificationObject
    {
        /// <summary>
        /// May be null; the setters invoke it only when present.
        /// </summary>
        private readonly Action _raisePropertyChangedAction;
        private string _productName;
        private string _rxNumber;
        private bool _isDeferred;



        public TransferRxItemViewModel(Action raisePropertyChangedAction, string productName, string rxNumber, bool isDeferred)
        {
            _raisePropertyChangedAction = raisePropertyChangedAction;
            _productName = productName;
            _rxNumber = rxNumber;
            _isDeferred = isDeferred;
        }

        /// <summary>
        /// The row fields keep their defaults, so a row created this way reports IsEmpty as true.
        /// </summary>
        public TransferRxItemViewModel(Action raisePropertyChangedAction)
        {
            _raisePropertyChangedAction = raisePropertyChangedAction;
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                // There is no equality check, so assigning the same value still notifies and calls
                // the owner.
                _productName = value;
                RaisePropertyChanged(() => ProductName);
                _raisePropertyChangedAction?.Invoke();
            }
        }

        public string RxNumber
        {
            get { return _rxNumber; }
            set
            {
                _rxNumber = value;
                RaisePropertyChanged(() => RxNumber);
                _raisePropertyChangedAction?.Invoke();
            }
        }

        public bool IsDeferred
        {
            get { return _isDeferred; }
            set
            {
                _isDeferred = value;
                RaisePropertyChanged(() => IsDeferred);
                _raisePropertyChangedAction?.Invoke();
            }
        }

        public bool IsEmpty()
        {
            // IsDeferred plays no part, so a row with only the flag set still counts as empty.
            return string.IsNullOrEmpty(ProductName) && string.IsNullOrEmpty(RxNumber);
        }
    }

}
