using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Représente un dictionnaire qui associe à chaque SoftwareLanguage une chaine local à cette culture info.
    /// </summary>
    [CollectionDataContract]
    public class SoftwareLanguageDictionary : Dictionary<SoftwareLanguage, string>
    {
        /// <summary>
        /// Compared against CultureInfo.LCID in ConvertToSoftwareLanguage. These are const, so they
        /// are never serialized, whatever their attributes say.
        /// </summary>
        [NonSerialized][XmlIgnore][IgnoreDataMember][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public const int French = 3084;
        [NonSerialized][XmlIgnore][IgnoreDataMember][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public const int English = 4105;

        #region Constructor

        /// <summary>
        /// Empty dictionary. The LocalisedString, EnString and FrString getters throw
        /// KeyNotFoundException until the matching key is added.
        /// </summary>
        public SoftwareLanguageDictionary() : base() { }

        /// <summary>
        /// Dictionary.Add is used, so both keys are always present after this constructor. A null
        /// text is stored as a null value.
        /// </summary>
        public SoftwareLanguageDictionary(string frenchText, string englishText)
            : base()
        {
            this.Add(SoftwareLanguage.French, frenchText);
            this.Add(SoftwareLanguage.English, englishText);
        }

        /// <summary>
        /// Throws a NullReferenceException when message is null, because its members are read
        /// before the base constructor runs.
        /// </summary>
        public SoftwareLanguageDictionary(StringDataContract message)
            : this(message.French, message.English)
        {
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="dictionary">Dictionnaire de type SoftwareLanguageDictionary à copier.</param>
        public SoftwareLanguageDictionary(SoftwareLanguageDictionary dictionary)
            : base(dictionary) { }

        #endregion Constructor

        #region Property

        /// <summary>
        /// Obtient le message correspondant à la culture courante du thread.
        /// </summary>
        /// <value>
        /// Le message correspondant à la culture courante du thread.
        /// </value>
        [XmlIgnore]
        [IgnoreDataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LocalisedString
        {
            // Any UI culture other than the French LCID falls back to the English entry. This
            // throws when the matching key is missing.
            get { return this[SoftwareLanguageDictionary.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture)]; }
        }

        /// <summary>
        /// Obtient ou définit le message dans la langue anglaise.
        /// </summary>
        /// <value>Le message dans la langue anglaise.</value>
        [XmlIgnore]
        [IgnoreDataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EnString
        {
            // The getter throws KeyNotFoundException when there is no English entry. The setter
            // adds or replaces the entry.
            get { return this[SoftwareLanguage.English]; }
            set { this[SoftwareLanguage.English] = value; }
        }

        /// <summary>
        /// Obtient ou définit le message dans la langue française.
        /// </summary>
        /// <value>Le message dans la langue française.</value>
        [XmlIgnore]
        [IgnoreDataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FrString
        {
            // The getter throws KeyNotFoundException when there is no French entry. The setter
            // adds or replaces the entry.
            get { return this[SoftwareLanguage.French]; }
            set { this[SoftwareLanguage.French] = value; }
        }

        #endregion Property

        #region Methods

        /// <summary>
        /// Convertirs le informations de culture (CultureInfo) donné en SoftwareLanguage.
        /// </summary>
        /// <param name="cultureInfo">Culture courante du thread.</param>
        /// <returns>La culture simplifiée en SoftwareLanguage</returns>
        /// <exception cref="System.ArgumentNullException">Le paramètre cultureInfo est null.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static SoftwareLanguage ConvertToSoftwareLanguage(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
                throw new ArgumentNullException("cultureInfo");

            // Matching is on the exact LCID. Another French culture with a different LCID maps to
            // English, like every unknown culture.
            switch (cultureInfo.LCID)
            {
                case French:
                    return SoftwareLanguage.French;
                case English:
                    return SoftwareLanguage.English;
                default:
                    return SoftwareLanguage.English;
            }
        }

        /// <summary>
        /// Retourne la chaine localisée de façon fr-en selon specified resource name located in the specified resource manager.
        /// </summary>
        /// <param name="resourceManager">The ResourceManager object retrieves culture-specific resources at run time from the main assembly.</param>
        /// <param name="resourceName">The name of the resource to retrieve.</param>
        /// <param name="args">The objects to format in the resulting string</param>
        public static SoftwareLanguageDictionary GetLocalizedMessage(ResourceManager resourceManager, string resourceName, params object[] args)
        {
            // A null resourceManager throws a NullReferenceException here.
            var frString = resourceManager.GetString(resourceName, LanguageHelper.CultureConstant.CiFr);
            // When the resource has fewer placeholders than args, the extras are ignored. When it
            // references an index past args.Length, string.Format throws a FormatException.
            if (!string.IsNullOrEmpty(frString) && args != null)
                frString = string.Format(frString, args);

            var enString = resourceManager.GetString(resourceName, LanguageHelper.CultureConstant.CiEn);
            if (!string.IsNullOrEmpty(enString) && args != null)
                enString = string.Format(enString, args);

            return new SoftwareLanguageDictionary(frString, enString);
        }

        /// <summary>
        /// Returns the French-English value of the string resource localized
        /// for the specified resource name, from the resources contained in
        /// resourceManager and using default format for the French language and the arguments list.
        /// </summary>
        /// <param name="resourceManager">The resource set from which to retrieve the value of the resource named by name.</param>
        /// <param name="resourceName">The name of the resource to retrieve.</param>
        /// <param name="argsFr">The arguments of the message in French</param>
        /// <param name="argsEn">The arguments of the message in English</param>
        public static SoftwareLanguageDictionary GetLocalizedMessage(ResourceManager resourceManager, string resourceName, object[] argsFr, object[] argsEn)
        {
            var frString = resourceManager.GetString(resourceName, LanguageHelper.CultureConstant.CiFr);
            if (!string.IsNullOrEmpty(frString) && argsFr != null)
                frString = string.Format(frString, argsFr);

            var enString = resourceManager.GetString(resourceName, LanguageHelper.CultureConstant.CiEn);
            if (!string.IsNullOrEmpty(enString) && argsEn != null)
                enString = string.Format(enString, argsEn);

            return new SoftwareLanguageDictionary(frString, enString);
        }

        /// <summary>
        /// Joins the French texts and the English texts separately with the same separator. For
        /// example, ("a"/"A", "b"/"B") with " - " gives "a - b" and "A - B".
        /// </summary>
        public static SoftwareLanguageDictionary Join(string separator, params SoftwareLanguageDictionary[] strings)
        {
            // A null or empty array gives two empty strings. A null element throws a
            // NullReferenceException, because FrString and EnString are read on it.
            var frenchText = new StringBuilder(strings != null && strings.Length > 0 ? strings[0].FrString : string.Empty);
            var englishText = new StringBuilder(strings != null && strings.Length > 0 ? strings[0].EnString : string.Empty);

            if (strings != null && strings.Length > 1)
            {
                for (var i = 1; i < strings.Length; i++)
                {
                    // The separator goes before every element after the first, so it never leads
                    // or trails. A null separator appends nothing.
                    frenchText.Append(separator);
                    englishText.Append(separator);

                    var st = strings[i];

                    frenchText.Append(st.FrString);
                    englishText.Append(st.EnString);
                }
            }

            return new SoftwareLanguageDictionary(frenchText.ToString(), englishText.ToString());
        }

        #endregion Methods
    }
}
