/*
 * Wraps enum values as bindable list items that pair each value with display text and an
 * automation id, and builds collections of them for UI lists. The static factories differ in where
 * values come from and how text is made. Values come from all members of the enum, from a given
 * sequence, or from list items carrying a numeric standard value. Text comes from a passed
 * function, an IValueConverter, or EnumHelper lookups. Factories fill a new collection once, and
 * the Refresh methods later rewrite Text on those same items in place, so a factory and its
 * refresh method should use the same text source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Data;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Helpers;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Implements IComparable by display text, so sorting a list of these items orders them as the
    /// user reads them, not by numeric value.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Text) + "} => {" + nameof(Value) + "}")]
    public class EnumViewModel<TEnumType> : NotificationObject, IComparable
    {
        private string _text;
        private TEnumType _value;
        private string _automationId;

        public TEnumType Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// Every factory sets this to the value's ToString(), so it stays the same whatever
        /// language Text is shown in.
        /// </summary>
        public string AutomationId
        {
            get
            {
                return _automationId;
            }

            set
            {
                _automationId = value;
                RaisePropertyChanged(() => AutomationId);
            }
        }

        // Example of a call to the method: EnumViewModel<SeverityOfDamage>.GetItems(SeverityOfDamageExtensions.ToLocalizedString);
        public static ObservableConcurrentCollection<EnumViewModel<TEnumType>> GetItems(Func<TEnumType,string> localizedString)
        {
            // Lists every member of the enum, with each text produced by the caller's function
            // rather than by EnumHelper.
            ObservableConcurrentCollection<EnumViewModel<TEnumType>> results = new ObservableConcurrentCollection<EnumViewModel<TEnumType>>();
            // Enum.GetValues yields the members sorted by their binary values; an enum with no
            // members gives an empty collection.
            foreach (var enumValue in Enum.GetValues(typeof (TEnumType)))
            {
                results.Add(new EnumViewModel<TEnumType>
                {
                    Value = (TEnumType) enumValue,
                    Text = localizedString((TEnumType) enumValue),
                    AutomationId = enumValue.ToString()
                });
            }
            return results;
        }

        /// <summary>
        /// If converter is null everything works as before.
        /// If a converter is passed as the first parameter to the method, the methods uses the converter
        /// to obtain the attribute value.
        /// </summary>
        /// <param name="converter"></param>
        /// <returns></returns>
        public static ObservableConcurrentCollection<EnumViewModel<TEnumType>> GetItems(
            IValueConverter converter = null, Func<TEnumType, bool> filteredFunc = null)
        {
            ObservableConcurrentCollection<EnumViewModel<TEnumType>> results = new ObservableConcurrentCollection<EnumViewModel<TEnumType>>();
            foreach (TEnumType enumValue in Enum.GetValues(typeof(TEnumType)))
            {
                // A null filter keeps every member; otherwise only members for which filteredFunc
                // returns true are added, so a filter that rejects all gives an empty collection.
                if (filteredFunc == null || filteredFunc(enumValue))
                {
                    // A supplied converter overrides EnumHelper: it is called with target type
                    // string and a null parameter and culture, and its result is cast to string,
                    // so a non-string result throws InvalidCastException.
                    results.Add(new EnumViewModel<TEnumType>
                    {
                        Value = (TEnumType)enumValue,
                        Text = converter != null ? (string)converter.Convert((TEnumType)enumValue, typeof(string), null, null) : EnumHelper<TEnumType>.GetLocalizedText((TEnumType)enumValue),
                        AutomationId = enumValue.ToString()
                    });
                }
            }
            return results;
        }

        /// <summary>
        /// Builds items only for the values in types, in that order, so a caller can list single
        /// flags or chosen combinations; RefreshFlagsLocalization is the matching refresh.
        /// </summary>
        public static ObservableConcurrentCollection<EnumViewModel<TEnumType>> GetFlagItems(IEnumerable<TEnumType> types,
           IValueConverter converter = null)
        {
            ObservableConcurrentCollection<EnumViewModel<TEnumType>> results = new ObservableConcurrentCollection<EnumViewModel<TEnumType>>();
            foreach (var enumValue in types)
            {
                results.Add(new EnumViewModel<TEnumType>
                {
                    Value = enumValue,
                    Text = converter != null
                        ? (string)converter.Convert(enumValue, typeof(string), null, null)
                        : EnumHelper<TEnumType>.GetFlagLocalizedText(enumValue),
                    AutomationId = enumValue.ToString()
                });
            }
            return results;
        }

        /// <summary>
        /// GetItems that is less generic and that uses the StringDataContract
        /// </summary>
        /// <returns></returns>
        public static ObservableConcurrentCollection<EnumViewModel<TEnumType>> GetItems(IEnumerable<ListItemDataContract> listItems)
        {
            ObservableConcurrentCollection<EnumViewModel<TEnumType>> results =
                new ObservableConcurrentCollection<EnumViewModel<TEnumType>>();

            foreach (var item in listItems)
            {
                // Items with no StandardValue are skipped, so the result can be shorter than
                // listItems.
                if(item.StandardValue.HasValue)
                {
                    // Casting through dynamic converts the numeric StandardValue to TEnumType at
                    // runtime, because a type parameter cannot be cast from a number at compile
                    // time; a value that cannot convert throws here. Text comes from the item's
                    // own Text.Current, not from EnumHelper.
                    TEnumType value = (TEnumType)(dynamic) ((item.StandardValue.Value));

                    results.Add(new EnumViewModel<TEnumType>
                    {
                        Value = value,
                        Text = item.Text.Current,
                        AutomationId = value.ToString()
                    });
                }
            }
            return results;
        }

        /// <summary>
        /// GetItems that uses the <see cref="IValueConverter"/>
        /// </summary>
        /// <param name="listItems"></param>
        /// <param name="converter"></param>
        /// <returns></returns>
        public static ObservableConcurrentCollection<EnumViewModel<TEnumType>> GetItems(IEnumerable<TEnumType> listItems, IValueConverter converter = null)
        {
            ObservableConcurrentCollection<EnumViewModel<TEnumType>> results =
                new ObservableConcurrentCollection<EnumViewModel<TEnumType>>();

            foreach (var item in listItems)
            {
                // Without a converter, the text is the Current string of the StringDataContract
                // that EnumHelper returns for the value.
                results.Add(new EnumViewModel<TEnumType>
                {
                    Value = item,
                    Text = converter != null ? (string)converter.Convert(item, typeof(string), null, null) : EnumHelper<TEnumType>.GetStringDataContract(item).Current,
                    AutomationId = item.ToString()
                });
            }

            return results;
        }
        /// <summary>
        /// <see cref="EnumHelper{T}.GetStringDataContract"/>
        /// </summary>
        /// <returns></returns>
        public static List<EnumViewModel<T>> GetItemsAsList<T>(IEnumerable<T> listItems)
        {
            // T is the method's own type parameter, independent of TEnumType, and must be an enum
            // for Enum.GetName to accept it. Value is rebuilt by looking up the member name and
            // parsing it back, so a value with no defined name, such as an unnamed flag
            // combination, makes GetName return null and Enum.Parse throw.
            var results = new List<EnumViewModel<T>>();

            foreach (var item in listItems)
            {
                results.Add(new EnumViewModel<T>
                {
                    Value = (T)Enum.Parse(typeof (T), Enum.GetName(typeof (T), item)),
                    Text = EnumHelper<T>.GetStringDataContract(item).Current,
                    AutomationId = item.ToString()
                });
            }
            return results;
        }

        /// <summary>
        /// Enum views models that do not is not strongly typed
        /// </summary>
        public static List<EnumViewModel<Enum>> GetConvertedEnumList<T>(IEnumerable<T> listItems)
        {
            // Boxing each value as Enum lets items of several enum types share one list;
            // RefreshLocalizationMixed is the refresh method for such lists.
            var results = new List<EnumViewModel<Enum>>();

            foreach (var item in listItems)
            {
                results.Add(new EnumViewModel<Enum>
                {
                    Value = (Enum)Enum.Parse(typeof(T), Enum.GetName(typeof(T), item)),
                    Text = EnumHelper<T>.GetStringDataContract(item).Current,
                    AutomationId = item.ToString()
                });
            }
            return results;
        }

        /// <summary>
        /// Rewrites Text on the existing items, and each assignment raises a change notification,
        /// so bound views update after a language switch without rebuilding the collection. Without
        /// a converter it uses GetLocalizedText, the same source as the GetItems overload without a
        /// converter.
        /// </summary>
        public static void RefreshLocalization(IEnumerable<EnumViewModel<TEnumType>> enumCollection,
            IValueConverter converter = null)
        {
            foreach (var item in enumCollection)
            {
                item.Text = converter != null
                    ? (string)converter.Convert(item.Value, typeof(string), null, null)
                    : EnumHelper<TEnumType>.GetLocalizedText(item.Value);
            }
        }

        /// <summary>
        /// Use this method when the enum collectionis constructed using 
        /// GetConvertedEnumList <see cref="EnumViewModel{TEnumType}.GetConvertedEnumList{T}"/>
        /// </summary>
        public static void RefreshLocalizationMixed<TFilterEnum>(IEnumerable<EnumViewModel<Enum>> enumCollection,
            IValueConverter converter = null)
        {
            foreach (var item in enumCollection)
            {
                // Only items whose runtime type is exactly TFilterEnum and whose value is a
                // defined member are updated, and the rest keep their text. For example, in a list
                // holding items of enums A and B, RefreshLocalizationMixed<A> changes only the A
                // items, so a mixed list is refreshed by calling once per enum type.
                if (item.Value.GetType() == typeof(TFilterEnum) && Enum.IsDefined(typeof(TFilterEnum), item.Value))
                {
                    item.Text = converter != null
                        ? (string)converter.Convert(item.Value, typeof(string), null, null)
                        : EnumHelper<TFilterEnum>.GetLocalizedText((TFilterEnum)(dynamic)item.Value);
                }
            }
        }

        /// <summary>
        /// Same as RefreshLocalization, but the default text comes from GetFlagLocalizedText,
        /// matching GetFlagItems.
        /// </summary>
        public static void RefreshFlagsLocalization(IEnumerable<EnumViewModel<TEnumType>> enumCollection,
            IValueConverter converter = null)
        {
            foreach (var item in enumCollection)
            {
                item.Text = converter != null
                    ? (string)converter.Convert(item.Value, typeof(string), null, null)
                    : EnumHelper<TEnumType>.GetFlagLocalizedText(item.Value);
            }
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before this item.
            if (obj == null) return 1;

            var otherEnum = obj as EnumViewModel<TEnumType>;
            if (otherEnum == null)
            {
                // Only another EnumViewModel of the same TEnumType can be compared; any other
                // object throws ArgumentException.
                throw new ArgumentException(string.Format("object is not a {0}", typeof(EnumViewModel<TEnumType>).Name));
            }

            // Uses the culture-sensitive string.CompareTo on the display text, so two items with
            // equal text compare as equal whatever their values.
            return Text.CompareTo(otherEnum.Text);
        }
    }
}
