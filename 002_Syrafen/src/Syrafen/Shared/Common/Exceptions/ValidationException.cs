/*
 * Validation failures are modelled as a family of exceptions that all derive from
 * ValidationException and carry the object under validation in Target. Each subclass builds its
 * message at construction time. It passes a French template and an English template to
 * CultureInfos.Choose and fills the result with String.Format. The subclasses fall into three
 * groups: badly formatted input, values outside a bound, and missing required values. Most offer a
 * second overload that takes a field name and puts it in the message. Validators such as
 * DateValidator choose the overload by whether a field name is set, and throw the first failure
 * they find.
 */
using System;

namespace Syrafen.Shared.Common.Exceptions
{
    /// <summary>
    /// Target is set only by the three-argument constructor, so exceptions built with just a
    /// message have a null Target and no inner exception.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        /// <summary>
        /// Readonly, so the validated object cannot change after construction.
        /// </summary>
        private readonly object target;
        public object Target { get { return target; } }

        public ValidationException(string sMessage) : base(sMessage)
        {
        }

        /// <summary>
        /// Every subclass in this file reaches this constructor, either directly or through an
        /// intermediate class.
        /// </summary>
        public ValidationException(string sMessage, object target, Exception innerException)
            : base(sMessage, innerException)
        {
            this.target = target;
        }
    }

    #region InvalidFormatException

    /// <summary>
    /// sMessage is a composite format template, not final text; braces in it are read as format
    /// items.
    /// </summary>
    public class InvalidFormatException : ValidationException
    {
        /// <summary>
        /// Fills {0} with the raw value, e.g. "{0} is not a valid number." with "12a" gives "12a is
        /// not a valid number.".
        /// </summary>
        public InvalidFormatException(string sMessage, string sValue, object target, Exception innerException)
            : base(string.Format(sMessage, sValue), target, innerException)
        {
        }

        /// <summary>
        /// Fills {0} with the field name and {1} with the raw value.
        /// </summary>
        public InvalidFormatException(string sMessage, string fieldName, string sValue, object target, Exception innerException)
            : base(string.Format(sMessage, fieldName, sValue), target, innerException)
        {
        }
    }

    /// <summary>
    /// The message quotes the rejected text, and the parse failure is kept as the inner exception.
    /// </summary>
    public class InvalidDateException : InvalidFormatException
    {
        public InvalidDateException(string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("{0} n'est pas une date valide.", "{0} is not a valid date."), sValue, target, innerException)
        {
        }

        /// <summary>
        /// E.g. field "Birth" and value "31-31" give "The value entered in the field Birth (31-31)
        /// is not a valid date." under the English text.
        /// </summary>
        public InvalidDateException(string fieldName, string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("La valeur saisie dans le champ {0} ({1}) n'est pas une date valide.", "The value entered in the field {0} ({1}) is not a valid date."), fieldName, sValue, target, innerException)
        {
        }
    }

    public class InvalidTimeException : InvalidFormatException
    {
        public InvalidTimeException(string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("{0} n'est pas une heure valide.", "{0} is not a valid time."), sValue, target, innerException)
        {
        }

        public InvalidTimeException(string fieldName, string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("La valeur saisie dans le champ {0} ({1}) n'est pas une heure valide.", "The value entered in the field {0} ({1}) is not a valid time."), fieldName, sValue, target, innerException)
        {
        }
    }

    public class InvalidNumberException : InvalidFormatException
    {
        public InvalidNumberException(string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("{0} n'est pas un nombre valide.", "{0} is not a valid number."), sValue, target, innerException)
        {
        }

        public InvalidNumberException(string fieldName, string sValue, object target, Exception innerException)
            : base(CultureInfos.Choose("La valeur saisie dans le champ {0} ({1}) n'est pas un nombre valide.", "The value entered in the field {0} ({1}) is not a valid number."), fieldName, sValue, target, innerException)
        {
        }
    }

    public class IntegerRequiredException : InvalidFormatException
    {
        /// <summary>
        /// No value is quoted, so null goes to the base as sValue and the template has no
        /// placeholder for it.
        /// </summary>
        public IntegerRequiredException(object target)
            : base(CultureInfos.Choose("Le nombre saisi doit être un entier.", "The number entered must be an integer."), null, target, null)
        {
        }

        /// <summary>
        /// The field name is formatted in here, and the base then formats the result a second time
        /// with a null value.
        /// </summary>
        public IntegerRequiredException(string fieldName, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi dans le champ {0} doit être un entier.", "The number entered in the field {0} must be an integer."), fieldName), null, target, null)
        {
        }
    }

    #endregion

    #region OutOfRangeException

    /// <summary>
    /// Abstract, and never takes an inner exception: range failures come from comparing values that
    /// parsed correctly, and the message arrives already formatted.
    /// </summary>
    public abstract class OutOfRangeException : ValidationException
    {
        public OutOfRangeException(string sMessage, object target) : base(sMessage, target, null)
        {
        }
    }

    #region Dates

    /// <summary>
    /// The French pattern puts the day before the month and the English one puts the month first.
    /// Month names follow the current culture, because no format provider is passed to
    /// String.Format.
    /// </summary>
    public class DateToLowException : OutOfRangeException
    {
        public DateToLowException(DateTime minValue, object target)
            : base(String.Format(CultureInfos.Choose("La date saisie doit être supérieure ou égale au {0:d MMMM yyyy}.", "The date entered must be higher or equal than {0:MMMM d, yyyy}."), minValue), target)
        {
        }

        public DateToLowException(string fieldName, DateTime minValue, object target)
            : base(String.Format(CultureInfos.Choose("La date saisie dans le champ {0} doit être supérieure ou égale au {1:d MMMM yyyy}.", "The date entered in the field {0} must be higher or equal than {1:MMMM d, yyyy}."), fieldName, minValue), target)
        {
        }
    }

    public class DateToHighException : OutOfRangeException
    {
        public DateToHighException(DateTime maxValue, object target)
            : base(String.Format(CultureInfos.Choose("La date saisie doit être inférieure ou égale au {0:d MMMM yyyy}.", "The date entered must be lower or equal than {0:MMMM d, yyyy}."), maxValue), target)
        {
        }

        public DateToHighException(string fieldName, DateTime maxValue, object target)
            : base(String.Format(CultureInfos.Choose("La date saisie dans le champ {0} doit être inférieure ou égale au {1:d MMMM yyyy}.", "The date entered in the field {0} must be lower or equal than {1:MMMM d, yyyy}."), fieldName, maxValue), target)
        {
        }
    }

    #endregion

    #region Numbers

    /// <summary>
    /// The 0.##### pattern prints up to five decimals and drops trailing zeros: 2.50 shows as
    /// "2.5", 3 as "3", and 0.1234567 rounds to "0.12346". The decimal separator follows the
    /// current culture.
    /// </summary>
    public class NumberToLowException : OutOfRangeException
    {
        public NumberToLowException(decimal minValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi doit être supérieur ou égal à {0:0.#####}.", "The entered number must be higher or equal to {0:0.#####}."), minValue), target)
        {
        }

        public NumberToLowException(string fieldName, decimal minValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi dans le champ {0} doit être supérieur ou égal à {1:0.#####}.", "The entered number in the field {0} must be higher or equal to {1:0.#####}."), fieldName, minValue), target)
        {
        }
    }

    /// <summary>
    /// Same bound as NumberToLowException, but the message also tells the user the field may be
    /// left blank.
    /// </summary>
    public class NumberToLowCanLetEmptyException : OutOfRangeException
    {
        public NumberToLowCanLetEmptyException(decimal minValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi doit être supérieur ou égal à {0:0.#####} ou être laissé vide.", "The entered number must be higher or equal to {0:0.#####} or left empty."), minValue), target)
        {
        }

        public NumberToLowCanLetEmptyException(string fieldName, decimal minValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi dans le champ {0} doit être supérieur ou égal à {1:0.#####} ou être laissé vide.", "The entered number in the field {0} must be higher or equal to {1:0.#####} or left empty."), fieldName, minValue), target)
        {
        }
    }

    public class NumberToHighException : OutOfRangeException
    {
        public NumberToHighException(decimal maxValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi doit être inférieur ou égal à {0:0.#####}.", "The entered number must lower or equal to {0:0.#####}."), maxValue), target)
        {
        }

        public NumberToHighException(string fieldName, decimal maxValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi dans le champ {0} doit être inférieur ou égal à {1:0.#####}.", "The entered number in the field {0} must lower or equal to {1:0.#####}."), fieldName, maxValue), target)
        {
        }
    }

    /// <summary>
    /// Upper-bound counterpart of NumberToLowCanLetEmptyException.
    /// </summary>
    public class NumberToHighCanLetEmptyException : OutOfRangeException
    {
        public NumberToHighCanLetEmptyException(decimal maxValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi doit être inférieur ou égal à {0:0.#####} ou être laissé vide.", "The entered number must lower or equal to {0:0.#####} or left empty."), maxValue), target)
        {
        }

        public NumberToHighCanLetEmptyException(string fieldName, decimal maxValue, object target)
            : base(String.Format(CultureInfos.Choose("Le nombre saisi dans le champ {0} doit être inférieur ou égal à {1:0.#####} ou être laissé vide.", "The entered number in the field {0} must lower or equal to {1:0.#####} or left empty."), fieldName, maxValue), target)
        {
        }
    }

    #endregion

    #region Strings

    /// <summary>
    /// maxLength is a count of characters and is printed as given.
    /// </summary>
    public class FieldExceedsCapacityException : OutOfRangeException
    {
        public FieldExceedsCapacityException(int maxLength, object target)
            : base(String.Format(CultureInfos.Choose("Ce champ dépasse la capacité maximale de {0} caractères.", "This field exceeds the maximum capacity of {0} characters."), maxLength), target)
        {
        }

        public FieldExceedsCapacityException(string fieldName, int maxLength, object target)
            : base(String.Format(CultureInfos.Choose("Le champ {0} dépasse la capacité maximale de {1} caractères.", "The field {0} exceeds the maximum capacity of {1} characters."), fieldName, maxLength), target)
        {
        }
    }

    #endregion

    #endregion

    #region RequiredFieldException

    /// <summary>
    /// The single-message constructor uses sMessage verbatim, which is how DateValidator passes a
    /// caller-supplied CustomRequiredError. The two-argument overload instead treats sMessage as a
    /// template for the field name.
    /// </summary>
    public class RequiredFieldException : ValidationException
    {
        public RequiredFieldException(string sMessage, object target)
            : base(sMessage, target, null)
        {
        }

        public RequiredFieldException(string sMessage, string fieldName, object target)
            : base(string.Format(sMessage, fieldName), target, null)
        {
        }
    }

    /// <summary>
    /// Every Required* subclass below pairs a generic message with a field-name template passed to
    /// the base formatting overload.
    /// </summary>
    public class RequiredStringException : RequiredFieldException
    {
        public RequiredStringException(object target) : base(CultureInfos.Choose("Une valeur est requise.", "A value is required."), target) { }
        public RequiredStringException(string fieldName, object target) : base(CultureInfos.Choose("Une valeur est requise dans le champ {0}.", "A value is required in the field {0}."), fieldName, target) { }
    }

    public class RequiredDateException : RequiredFieldException
    {
        public RequiredDateException(object target) : base(CultureInfos.Choose("Une date est requise.", "A date is required."), target) { }
        public RequiredDateException(string fieldName, object target) : base(CultureInfos.Choose("Une date est requise dans le champ {0}.", "A date is required in the field {0}."), fieldName, target) { }
    }

    public class RequiredNumberException : RequiredFieldException
    {
        public RequiredNumberException(object target) : base(CultureInfos.Choose("Un nombre est requis.", "A number is required."), target) { }
        public RequiredNumberException(string fieldName, object target) : base(CultureInfos.Choose("Un nombre est requis dans le champ {0}.", "A number is required in the field {0}."), fieldName, target) { }
    }

    /// <summary>
    /// Has only the message-only overload, so no field name ever appears in its text.
    /// </summary>
    public class RequiredFileException : RequiredFieldException
    {
        public RequiredFileException(object target) : base(CultureInfos.Choose("Le fichier est requis.", "The file is required."), target) { }
    }

    public class SelectionRequiredException : RequiredFieldException
    {
        public SelectionRequiredException(object target) : base(CultureInfos.Choose("Une sélection est requise.", "A selection is required."), target) { }
        /// <summary>
        /// Formats the field name itself and calls the verbatim base constructor; the result
        /// matches what the formatting overload would produce.
        /// </summary>
        public SelectionRequiredException(string fieldName, object target) : base(string.Format(CultureInfos.Choose("Une sélection est requise dans le champ {0}.", "A selection is required in the field {0}."), fieldName), target) { }
    }
    #endregion
}
