/*
 * A Binding that turns on validation through IDataErrorInfo and through exceptions, and raises
 * validation error events, whichever constructor creates it.
 */
using System.Windows.Data;
using System.Windows.Markup;

namespace Pharmacy.Presentation
{
    public class ValidationBinding : Binding
    {
        public ValidationBinding()
        {
            Initialize();
        }
        
        public ValidationBinding(string path) : base(path)
        {
            Initialize();
        }

        private void Initialize()
        {
            NotifyOnValidationError = true;
            ValidatesOnDataErrors = true;
            ValidatesOnExceptions = true;
        }
    }
}
