/*
 * Serves fixed reference data to the rest of the program through static members: claim time zones
 * keyed by an integer index, inventory operation ids, countries, provinces, license masks, tax
 * settings, service subtypes and coverages, banners, service addresses, and assorted ids, lists
 * and codes. Many collections sit in private arrays behind getters that clone each element and
 * sort the copies by current display text, so callers can edit what they get without touching the
 * shared rows. Others return the stored array itself or build a fresh array on every call. The tax
 * rate list is the only collection this code changes after start-up: it starts empty, grows
 * through LoadTaxRateConfigurations, and is read by GetTaxRates and IsTaxRatesConfigurationLoaded,
 * so rates exist only after a load.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.ProfessionalService;
using Infrastructure.DataContract.ProfessionalService.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// All members are static and the class holds no instance state. The private arrays are built
    /// once, when the type is first used. Expression-bodied getters such as InventoryOperations,
    /// Countries or Provinces rebuild their result on every access, so reading one repeatedly
    /// inside a loop repeats the clone and sort work each time.
    /// </summary>
    public static class HardcodedCollections
    {
        #region ClaimTimeZone

        /// <summary>
        /// Index is the integer key used by the two lookup methods below; it is not the array
        /// position. The values are sparse (11, 36, 23, 62 and so on), and 0 is never used. Two Ids
        /// appear twice: "Mountain Standard Time (Mexico)" under 62 and 67, and "Newfoundland
        /// Standard Time" under 98 and 102. The mapping from Id back to Index is therefore not one
        /// to one. For GetTimeZoneInfoFromIndex to succeed, each Id must equal a TimeZoneInfo Id
        /// known to the host. DisplayName holds two language texts per row.
        /// </summary>
        private static readonly ClaimTimeZone[] ClaimTimeZoneArray =
        {
            new() { Index = 11, DisplayName = new StringDataContract("(UTC-08:00) Alaska", "(UTC-08:00) Alaska"), Id = "Alaskan Standard Time", Culture = "en-CA" },
            new() { Index = 36, DisplayName = new StringDataContract("(UTC-07:00) Arizona", "(UTC-07:00) Arizona"), Id = "US Mountain Standard Time", Culture = "en-CA" },
            new() { Index = 23, DisplayName = new StringDataContract("(UTC-10:00) Aleutian Islands", "(UTC-10:00) Aléoutien"), Id = "Aleutian Standard Time", Culture = "fr-CA" },
            new() { Index = 62, DisplayName = new StringDataContract("(UTC-07:00) Chihuahua, La Paz, Mazatlan", "(UTC-07:00) Chihuahua, La Paz, Mazatlan"), Id = "Mountain Standard Time (Mexico)", Culture = "es-MX" },
            new() { Index = 64, DisplayName = new StringDataContract("(UTC-06:00) Central America", "(UTC-06:00) Amérique centrale"), Id = "Central America Standard Time", Culture = "fr-CA" },
            new() { Index = 67, DisplayName = new StringDataContract("(UTC-06:00) Chihuahua, La Paz, Mazatlan", "(UTC-06:00) Chihuahua, La Paz, Mazatlan"), Id = "Mountain Standard Time (Mexico)", Culture = "es-MX" },
            new() { Index = 73, DisplayName = new StringDataContract("(UTC-04:00) Atlantic Time (Canada)", "(UTC-04:00) Heure de l’Atlantique (Canada)"), Id = "Atlantic Standard Time", Culture = "fr-CA" },
            new() { Index = 98, DisplayName = new StringDataContract("(UTC-03:30) Newfoundland", "(UTC-03:30) Terre-Neuve"), Id = "Newfoundland Standard Time", Culture = "fr-CA" },
            new() { Index = 99, DisplayName = new StringDataContract("(UTC-03:00) Brasilia", "(UTC-03:00) Brasilia"), Id = "E. South America Standard Time", Culture = "pt-BR" },
            new() { Index = 101, DisplayName = new StringDataContract("(UTC-03:00) Buenos Aires, Georgetown", "(UTC-03:00) Buenos Aires, Georgetown"), Id = "SA Eastern Standard Time", Culture = "es-AR" },
            new() { Index = 102, DisplayName = new StringDataContract("(UTC-02:30) Heure de Terre-Neuve (Canada)", "(UTC-02:30) Heure de Terre-Neuve (Canada)"), Id = "Newfoundland Standard Time", Culture = "fr-CA" },
            new() { Index = 106, DisplayName = new StringDataContract("(UTC-01:00) Cabo Verde Is.", "(UTC-01:00) Iles du Cap-Vert"), Id = "Cape Verde Standard Time", Culture = "fr-CA" },
            new() { Index = 113, DisplayName = new StringDataContract("(UTC-00:00) Dublin, Edinburgh, Lisbon, London", "(UTC-00:00) Dublin, Edinburgh, Lisbon, London"), Id = "GMT Standard Time", Culture = "en-GB" },
            new() { Index = 115, DisplayName = new StringDataContract("(UTC+01:00) West Central Africa", "(UTC+01:00) Afrique du Nord-Ouest"), Id = "W. Central Africa Standard Time", Culture = "fr-CA" },
            new() { Index = 120, DisplayName = new StringDataContract("(UTC+02:00) Cairo", "(UTC+02:00) Cairo"), Id = "Egypt Standard Time", Culture = "en-EG" },
            new() { Index = 180, DisplayName = new StringDataContract("(UTC+02:00) Athens, Bucharest", "(UTC+02:00) Athens, Bucharest"), Id = "E. Europe Standard Time", Culture = "en-XM" },
            new() { Index = 234, DisplayName = new StringDataContract("(UTC+05:00) Islamabad, Karachi", "(UTC+05:00) Islamabad, Karachi"), Id = "Pakistan Standard Time", Culture = "en-GB" },
            new() { Index = 260, DisplayName = new StringDataContract("(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi", "(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi"), Id = "India Standard Time", Culture = "en-IN" },
            new() { Index = 279, DisplayName = new StringDataContract("(UTC+08:00) Singapore", "(UTC+08:00) Singapore"), Id = "Singapore Standard Time", Culture = "en-GB" },
            new() { Index = 295, DisplayName = new StringDataContract("(UTC+09:00) Tokyo, Seoul", "(UTC+09:00) Tokyo, Seoul"), Id = "Tokyo Standard Time", Culture = "ja-JP" },
            new() { Index = 325, DisplayName = new StringDataContract("(UTC+10:00) Canberra, Melbourne, Sydney", "(UTC+10:00) Canberra, Melbourne, Sydney"), Id = "AUS Eastern Standard Time", Culture = "en-US" },
            new() { Index = 327, DisplayName = new StringDataContract("(UTC+10:00) Brisbane", "(UTC+10:00) Brisbane"), Id = "E. Australia Standard Time", Culture = "en-GB" },
            new() { Index = 355, DisplayName = new StringDataContract("(UTC+12:00) Auckland, Wellington", "(UTC+12:00) Auckland, Wellington"), Id = "New Zealand Standard Time", Culture = "en-PH" }
        };

        /// <summary>
        /// Returns the stored array itself rather than a copy. Any element change or slot
        /// assignment a caller makes is therefore seen by every later reader, including the two
        /// lookup methods below.
        /// </summary>
        public static ClaimTimeZone[] ClaimTimeZones => ClaimTimeZoneArray;

        /// <summary>
        /// Returns the TimeZoneInfo from an index read from JEDS 
        /// </summary>
        public static TimeZoneInfo GetTimeZoneInfoFromIndex(int index)
        {
            // This is a linear search by Index. FirstOrDefault yields null when no row carries the
            // number, for example 0 or 12. Rows that share an Id still each have their own Index,
            // so both 98 and 102 resolve to the same host zone.
            var matchingClaimTimeZone = ClaimTimeZones.FirstOrDefault(c => c.Index == index);

            // An unknown index is reported as null rather than as an exception, so callers must
            // test the result before using it.
            if (matchingClaimTimeZone == null)
            {
                return null;
            }

            // Do not create a TimeZoneInfo from id with the TimeZoneInfo.CreateCustomTimeZone()
            // Windows handle well the daylight saving time but Linux cannot handle it, you have to manage it all the year!
            // To avoid this case, all TimeZoneInfo must be taken from the host configuration
            var matchingTimeZoneInfoFromPc = TimeZoneInfo.GetSystemTimeZones().First(item => item.Id == matchingClaimTimeZone.Id);
            // The value returned is the host's own TimeZoneInfo instance found just above. That
            // search uses First rather than FirstOrDefault, so a known index still throws
            // InvalidOperationException on a machine whose system time zone list has no entry with
            // that row's Id. The host list is read again on every call.
            return matchingTimeZoneInfoFromPc;
        }

        /// <summary>
        /// Performs the reverse lookup, from a TimeZoneInfo Id to the Index stored with it in
        /// ClaimTimeZoneArray.
        /// </summary>
        public static int GetIndexFromTimeZoneId(string id)
        {
            // FirstOrDefault takes the earliest matching row in array order. "Newfoundland
            // Standard Time" therefore maps to 98, never 102, and "Mountain Standard Time
            // (Mexico)" maps to 62, never 67. A round trip from index 102 through
            // GetTimeZoneInfoFromIndex and back here yields 98. The == comparison is ordinal and
            // case-sensitive, so "newfoundland standard time" finds nothing.
            var matchingClaimTimeZone = ClaimTimeZones.FirstOrDefault(c => c.Id == id);
            // An Id with no row, including null, gives 0. No row uses 0 as its Index, so 0 works
            // as the not-found value, and passing it to GetTimeZoneInfoFromIndex returns null.
            return matchingClaimTimeZone?.Index ?? 0;
        }

        #endregion ClaimTimeZone

        #region InventoryOperation

        /// <summary>
        /// Each of these properties parses its constant text again on every read, so the value is
        /// the same on every call and in every process. These ids are the UniqueId values of the
        /// rows built by InventoryOperations, which is how a stored operation can be matched back
        /// to its name and sign.
        /// </summary>
        public static Guid InventoryOperationSale => Guid.Parse("B00D960E-6ED7-4D9E-9247-A13C2B196963");

        /// <summary>
        /// In InventoryOperations this id is tagged Minus, while the positive adjustment below it
        /// is tagged Plus.
        /// </summary>
        public static Guid InventoryOperationNegativeAdjustment => Guid.Parse("C034798D-A2C3-48E1-A314-854500E2C6BA");

        public static Guid InventoryOperationPositiveAdjustment => Guid.Parse("01363AC2-C3F4-47AF-8B67-CC995BF606A0");

        /// <summary>
        /// Stocktaking is one of the three operations that InventoryOperations tags Equal rather
        /// than Plus or Minus.
        /// </summary>
        public static Guid InventoryOperationStocktaking => Guid.Parse("BDB24210-EE68-425C-BBAD-E6937F333FA1");

        public static Guid InventoryOperationPurchase => Guid.Parse("1BD4C73D-CC1A-4282-A852-2160BC1A8886");

        public static Guid InventoryOperationExpiredItem => Guid.Parse("9E24C0DE-A561-413E-B43D-C28FFB8700FD");

        public static Guid InventoryOperationBrokenItem => Guid.Parse("5FB2FDAC-5CA8-4EE1-A0B4-9AEA2F7D0634");

        public static Guid InventoryOperationReturn => Guid.Parse("2F145C3C-550C-4805-ABE5-EB172B642A16");

        /// <summary>
        /// Tagged Plus in InventoryOperations, unlike the free item and theft operations next to
        /// it, which are both tagged Minus.
        /// </summary>
        public static Guid InventoryOperationOnHandNoFee => Guid.Parse("E9D58907-63FF-44EC-94FD-CF574A7F392B");

        public static Guid InventoryOperationFreeItem => Guid.Parse("38D0EBD6-2C62-4A78-B620-B823E37BC58F");

        public static Guid InventoryOperationOnHandTheft => Guid.Parse("5D4862CF-B85C-44EF-B66B-FDEC2D061292");

        public static Guid InventoryOperationDestroyed => Guid.Parse("7E97E74F-4429-419F-BE06-5A43D6D65DB8");

        /// <summary>
        /// Receiving from a representative is tagged Plus and giving to one is tagged Minus, so
        /// these two form an opposite pair.
        /// </summary>
        public static Guid InventoryOperationItemFromRepresentative => Guid.Parse("D3F6BC67-782C-4A41-8252-1CE3224EEADB");

        public static Guid InventoryOperationItemGivenToRepresentative => Guid.Parse("A290BD86-C781-4872-88A4-ED25127A7AD5");

        /// <summary>
        /// The included and excluded operations are both tagged Equal, like stocktaking.
        /// </summary>
        public static Guid InventoryOperationIncludedInInventory => Guid.Parse("087E200E-9EE0-4BE4-8A45-CA998284A7C3");

        public static Guid InventoryOperationExcludedFromInventory => Guid.Parse("C2DDAB70-DF13-4F26-BD9E-ADCF3441686A");

        /// <summary>
        /// Builds a fresh array with new element objects on every read, so callers may edit the
        /// result freely. Each row ties one of the id properties above to a two-language name and a
        /// Sign of Plus, Minus or Equal. Every id property declared above appears exactly once. Of
        /// the sixteen rows, four are Plus, three are Equal and nine are Minus. The rows come back
        /// in the listed order, not sorted by name.
        /// </summary>
        public static CdmInventoryOperationSupportedDataContract[] InventoryOperations =>
            new CdmInventoryOperationSupportedDataContract[]
            {
                new()  { UniqueId = InventoryOperationSale, Name = new StringDataContract("Sale", "Vente"), Sign = CDM.Enum.InventoryOperation.Minus },
                new()  { UniqueId = InventoryOperationPurchase, Name = new StringDataContract("Purchase", "Achat"), Sign = CDM.Enum.InventoryOperation.Plus },
                new()  { UniqueId = InventoryOperationStocktaking, Name = new StringDataContract("Stocktaking", "Inventaire"), Sign = CDM.Enum.InventoryOperation.Equal },
                new()  { UniqueId = InventoryOperationExpiredItem, Name = new StringDataContract("Expired Item", "Article expiré"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationBrokenItem, Name = new StringDataContract("Broken Item", "Article abimé"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationReturn, Name = new StringDataContract("Return", "Retour"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationOnHandNoFee, Name = new StringDataContract("On Hand No Fee", "En stock sans frais"), Sign = CDM.Enum.InventoryOperation.Plus },
                new() { UniqueId = InventoryOperationFreeItem, Name = new StringDataContract("Free Item", "Article gratuit"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationOnHandTheft, Name = new StringDataContract("Theft", "Vol"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationDestroyed, Name = new StringDataContract("Item to be Destroyed", "Article à détruire"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationItemFromRepresentative, Name = new StringDataContract("Item Received from Representative", "Article reçu du représentant"), Sign = CDM.Enum.InventoryOperation.Plus },
                new() { UniqueId = InventoryOperationItemGivenToRepresentative, Name = new StringDataContract("Item Given to Representative","Article donné au représentant"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationPositiveAdjustment, Name = new StringDataContract("Positive Adjustment", "Ajustement positif"), Sign = CDM.Enum.InventoryOperation.Plus },
                new() { UniqueId = InventoryOperationNegativeAdjustment, Name = new StringDataContract("Negative Adjustment","Ajustement négatif"), Sign = CDM.Enum.InventoryOperation.Minus },
                new() { UniqueId = InventoryOperationIncludedInInventory, Name = new StringDataContract("Included in inventory management","Inclus dans la gestion d'inventaire"), Sign = CDM.Enum.InventoryOperation.Equal },
                new() { UniqueId = InventoryOperationExcludedFromInventory, Name = new StringDataContract("Excluded from inventory management","Exclus de la gestion d'inventaire"), Sign = CDM.Enum.InventoryOperation.Equal }
            };

        #endregion InventoryOperation

        #region Countries

        /// <summary>
        /// Every province row in ProvincesArray points at this same object for its Country, so a
        /// property changed through this field shows up in every stored province. CountriesArray
        /// holds its own separate Canada object with the same name and id. Comparing the two by
        /// reference fails, while comparing their UniqueId succeeds.
        /// </summary>
        public static readonly CountryDataContract CountryCanada = new CountryDataContract
        {
            Name = new StringDataContract("Canada", "Canada"),
            UniqueId = ConstantUniqueIds.CountryCanada
        };

        /// <summary>
        /// Backing rows for Countries; callers reach them only through the cloning getter below.
        /// </summary>
        private static readonly CountryDataContract[] CountriesArray =
        {
            new CountryDataContract { Name = new StringDataContract("Canada", "Canada"), UniqueId = ConstantUniqueIds.CountryCanada},
            new CountryDataContract { Name = new StringDataContract("United States", "États-Unis"), UniqueId = ConstantUniqueIds.CountryUs}
        };

        /// <summary>
        /// Each read clones every stored country and sorts the copies by Name.Current, so the order
        /// follows whatever text Current yields at that moment. Editing a returned element leaves
        /// CountriesArray untouched.
        /// </summary>
        public static CountryDataContract[] Countries => CountriesArray.Select(c => c.Clone() as CountryDataContract).OrderBy(p => p.Name.Current).ToArray();

        #endregion Countries

        #region Provinces

        /// <summary>
        /// Stands for "no province". Its own UniqueId and its country's UniqueId are Guid.Empty,
        /// its second-language name and abbreviation texts are null, and its Province enum is left
        /// at the default value. It is not part of ProvincesArray, so Provinces and the three
        /// lookups below never return it.
        /// </summary>
        public static readonly ProvinceDataContract NoProvince = new ProvinceDataContract
        {
            Name = new SortableStringDataContract("N/A", null, StringDataContractType.TwoLanguages, 10),
            Abbreviation = new StringDataContract("N/A", null),
            Country = new CountryDataContract { Name = new StringDataContract("N/A", null), UniqueId = Guid.Empty },
            UniqueId = Guid.Empty
        };

        /// <summary>
        /// Holds thirteen rows, one per Canadian province or territory. Each row points at
        /// CountryCanada and carries its EnumCanadaProvince value. The two abbreviation forms
        /// differ in several rows (BC/CB, NL/TN, NT/TNO, NS/NÉ, PE/IPÉ), and the lookups below
        /// accept either form.
        /// </summary>
        private static readonly ProvinceDataContract[] ProvincesArray =
        {
            new ProvinceDataContract
            {
                // The last argument counts up from 1 for Alberta to 13 for Yukon, following the
                // alphabetical order of the first-language names.
                Name = new SortableStringDataContract("Alberta", "Alberta", StringDataContractType.TwoLanguages, 1),
                Abbreviation = new StringDataContract("AB", "AB"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceAlberta,
                Province = EnumCanadaProvince.Alberta
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("British Columbia", "Colombie-Britannique", StringDataContractType.TwoLanguages, 2),
                Abbreviation = new StringDataContract("BC", "CB"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceBc,
                Province = EnumCanadaProvince.BritishColumbia
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Manitoba", "Manitoba", StringDataContractType.TwoLanguages, 3),
                Abbreviation = new StringDataContract("MB", "MB"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceManitoba,
                Province = EnumCanadaProvince.Manitoba
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("New Brunswick", "Nouveau-Brunswick", StringDataContractType.TwoLanguages, 4),
                Abbreviation = new StringDataContract("NB", "NB"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceNb,
                Province = EnumCanadaProvince.NewBrunswick
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Newfoundland and Labrador", "Terre-Neuve-et-Labrador", StringDataContractType.TwoLanguages, 5),
                Abbreviation = new StringDataContract("NL", "TN"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceNfl,
                Province = EnumCanadaProvince.NewfoundlandAndLabrador
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Northwest Territories", "Territoires du Nord-Ouest", StringDataContractType.TwoLanguages, 6),
                Abbreviation = new StringDataContract("NT", "TNO"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceNwt,
                Province = EnumCanadaProvince.NorthwestTerritories
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Nova Scotia", "Nouvelle-Écosse", StringDataContractType.TwoLanguages, 7),
                Abbreviation = new StringDataContract("NS", "NÉ"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceNs,
                Province = EnumCanadaProvince.NovaScotia
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Nunavut", "Nunavut", StringDataContractType.TwoLanguages, 8),
                Abbreviation = new StringDataContract("NU", "NU"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceNvt,
                Province = EnumCanadaProvince.Nunavut
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Ontario", "Ontario", StringDataContractType.TwoLanguages, 9),
                Abbreviation = new StringDataContract("ON", "ON"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceOn,
                Province = EnumCanadaProvince.Ontario
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Prince Edward Island", "Île-du-Prince-Édouard", StringDataContractType.TwoLanguages, 10),
                Abbreviation = new StringDataContract("PE", "IPÉ"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvincePei,
                Province = EnumCanadaProvince.PrinceEdwardIsland
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Quebec", "Québec", StringDataContractType.TwoLanguages, 11),
                Abbreviation = new StringDataContract("QC", "QC"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceQc,
                Province = EnumCanadaProvince.Quebec
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Saskatchewan", "Saskatchewan", StringDataContractType.TwoLanguages, 12),
                Abbreviation = new StringDataContract("SK", "SK"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceSk,
                Province = EnumCanadaProvince.Saskatchewan
            },
            new ProvinceDataContract
            {
                Name = new SortableStringDataContract("Yukon", "Yukon", StringDataContractType.TwoLanguages, 13),
                Abbreviation = new StringDataContract("YT", "YT"),
                Country = CountryCanada,
                UniqueId = ConstantUniqueIds.ProvinceYt,
                Province = EnumCanadaProvince.Yukon
            }
        };

        /// <summary>
        /// Every read clones the thirteen rows and sorts the copies by Name.Current. Each lookup
        /// below therefore pays for a full clone and sort, and whatever it returns is a copy the
        /// caller may change without affecting ProvincesArray.
        /// </summary>
        public static ProvinceDataContract[] Provinces => ProvincesArray.Select(p => p.Clone() as ProvinceDataContract)
                                                                        .OrderBy(p => p.Name.Current).ToArray();

        /// <summary>
        /// Finds a province by either of its abbreviations, ignoring the case of the input.
        /// </summary>
        public static ProvinceDataContract GetProvinceFromAbbreviation(string abbreviation)
        {
            // Null or empty input returns null without building the province list.
            if (!string.IsNullOrEmpty(abbreviation))
            {
                // The input is upper-cased with ToUpper, which follows the current culture, then
                // compared exactly with both stored abbreviations, which are already upper case.
                // "qc" becomes "QC" and matches Quebec. "cb" becomes "CB" and matches British
                // Columbia through its French form. "né" becomes "NÉ" and matches Nova Scotia.
                // "Que" becomes "QUE" and matches nothing, giving null. Spaces are not trimmed, so
                // " ON" also fails.
                return Provinces.FirstOrDefault(p => p.Abbreviation.English == abbreviation.ToUpper() || p.Abbreviation.French == abbreviation.ToUpper());
            }
            return null;
        }

        /// <summary>
        /// Like GetProvinceFromAbbreviation, but it also accepts either full name.
        /// </summary>
        public static ProvinceDataContract GetProvinceFromAbbreviationOrName(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Abbreviations are compared after ToUpper, as above. Names use an
                // invariant-culture, case-insensitive comparison of the whole string. "quebec"
                // matches the English name, and "QUÉBEC" matches the French one. "Quebec City" and
                // "Quebec " match nothing. Accents are not folded, so an unaccented spelling of an
                // accented French name fails. The first match in the sorted copies wins.
                return Provinces.FirstOrDefault(p => p.Abbreviation.English == value.ToUpper()
                                                  || p.Abbreviation.French == value.ToUpper()
                                                  || string.Equals(p.Name.English, value, StringComparison.InvariantCultureIgnoreCase)
                                                  || string.Equals(p.Name.French, value, StringComparison.InvariantCultureIgnoreCase));
            }
            // Null or empty input gives null, as in GetProvinceFromAbbreviation.
            return null;
        }

        /// <summary>
        /// Finds the province row that carries the given enum value.
        /// </summary>
        public static ProvinceDataContract GetProvinceFromEnum(EnumCanadaProvince value)
        {
            // Returns a clone, or null for an enum value that no stored row carries.
            return Provinces.FirstOrDefault(p => p.Province == value);
        }

        #endregion Provinces

        #region HealthProfessionalScheduleInformation

        /// <summary>
        /// Lists every declared StandardSchedule value.
        /// </summary>
        public static StandardSchedule[] StandardSchedules
        {
            get
            {
                // Enum.GetValues builds a new array on each call, ordered by underlying numeric
                // value, so callers may reorder or overwrite it without affecting later calls.
                return System.Enum.GetValues(typeof(StandardSchedule)) as StandardSchedule[];
            }
        }

        #endregion HealthProfessionalScheduleInformation

        #region Legal Statuses (deprecated professional statuses)

        /// <summary>
        /// Each row pairs a two-language description with an id from ConstantUniqueIds. Callers
        /// read them only through LegalStatuses.
        /// </summary>
        private static readonly LegalStatusDataContract[] LegalStatusesArray =
        {
            new LegalStatusDataContract
            {
                // These descriptions are the sort key of LegalStatuses, so the order callers see
                // depends on the language Current picks.
                Description = new StringDataContract("Full professional of the order", "Professionnel à part entière de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusFullProfessionalOfOrder
            },
            new LegalStatusDataContract
            {
                Description = new StringDataContract("Occasional professional of the order", "Professionnel occasionel de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusOccasionalProfessionalOfOrder
            },
            new LegalStatusDataContract
            {
                Description = new StringDataContract("Occasional professional not from the order", "Professionnel occasionel pas de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusOccasionalProfessionalNotOfOrder
            },
            new LegalStatusDataContract
            {
                Description = new StringDataContract("Part-time professional from the order", "Professionnel à temps partiel de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusPartTimeProfessionalOfOrder
            },
            new LegalStatusDataContract
            {
                Description = new StringDataContract("Part-time professional not from the order", "Professionnel à temps partiel pas de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusPartTimeProfessionalNotOfOrder
            },
            new LegalStatusDataContract
            {
                Description = new StringDataContract("Resident working professional not from the order", "Professionnel résident en pratique pas de l'ordre"),
                UniqueId = ConstantUniqueIds.LegalStatusResidentWorkingProfessionalNotOfOrder
            }
        };

        /// <summary>
        /// Each read clones the six rows and sorts the copies by Description.Current.
        /// </summary>
        public static LegalStatusDataContract[] LegalStatuses => LegalStatusesArray.Select(l => l.Clone() as LegalStatusDataContract)
                                                                                   .OrderBy(l => l.Description.Current).ToArray();

        #endregion Legal Statuses (deprecated professional statuses)

        #region LicenseMasks

        /// <summary>
        /// Every stored row has both ProvinceHealthProfessional and ProvinceLocation set to
        /// Alberta, so only an Alberta request finds stored rows. Each StandardProfessionalType
        /// appears at most once. The rows for AlbertaPharmacist,
        /// AlbertaPharmacistDiscontinuedPractice and AlbertaNurseDiscontinuedPractice use 20; every
        /// other row uses 10.
        /// </summary>
        private static readonly LicenseMaskDataContract[] LicenseMasksArray =
        {
            new LicenseMaskDataContract
            {
                // The mask is a run of 'A' characters, and in every row its length equals
                // MaxLength.
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.MultiSpecialistAvailableAcrossTheCountry,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.MultiSpecialistOutsideOfAlberta,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAAAAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaPharmacist,
                MaxLength = 20
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAAAAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaPharmacistDiscontinuedPractice,
                MaxLength = 20
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaPharmacist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.PharmacistDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaMedicalDoctor,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaMedicalDoctorDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaMedicalDoctor,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.MedicalDoctorDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaNurse,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAAAAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaNurseDiscontinuedPractice,
                MaxLength = 20
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaNurse,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.NurseDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaPractitionerAssistant,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaPractitionerAssistant,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.PractitionerAssistantDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaDentist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaDentistDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaDentist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.DentistDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaDentalHygienist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaDentalHygienistDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaDentalHygienist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.DentalHygienistDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaOptometrist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaOptometristDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaOptometrist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OptometristDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaPodiatrist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.AlbertaPodiatristDiscontinuedPractice,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.OutsideAlbertaPodiatrist,
                MaxLength = 10
            },
            new LicenseMaskDataContract
            {
                ProfessionalLicenseMask = "AAAAAAAAAA",
                ProvinceHealthProfessional = EnumCanadaProvince.Alberta,
                ProvinceLocation = EnumCanadaProvince.Alberta,
                StandardProfessionalType = StandardProfessionalType.PodiatristDiscontinuedPractice,
                MaxLength = 10
            }
        };

        public static LicenseMaskDataContract[] GetLicenseMasks(EnumCanadaProvince provinceLocation)
        {
            // Stored rows for the requested location are cloned first. For Alberta this returns
            // the preset rows with their own lengths; for any other location the list starts
            // empty.
            var licenseMasks = LicenseMasksArray.Where(item => item.ProvinceLocation == provinceLocation)
                                                .Select(l => l.Clone() as LicenseMaskDataContract).ToList();

            // Every StandardProfessionalType value with no row yet then gets a default row, so the
            // result holds one row per distinct enum value. The Where re-checks licenseMasks
            // lazily for each value, and each added row covers only the value just tested, so no
            // value is added twice. Stored rows come first in array order, followed by defaults in
            // enum order. For Ontario, every type gets a default 10-character mask. For Alberta,
            // only types missing from the table get defaults, and those are 20 characters long.
            foreach (var professionalType in System.Enum.GetValues(typeof(StandardProfessionalType))
                                                 .OfType<StandardProfessionalType>()
                                                 .Where(x => !licenseMasks.Any(l => l.StandardProfessionalType == x)))
            {
                // Each added row is a new object built by CreateDefaultLicenseMask, so no default
                // row is shared between calls.
                licenseMasks.Add(CreateDefaultLicenseMask(provinceLocation, professionalType));
            }

            // The copy to an array also fixes the result, so later calls cannot add to it.
            return licenseMasks.ToArray();
        }

        /// <summary>
        /// Builds the fallback mask for a professional type with no stored row. Both the
        /// professional's province and the location are set to the requested location.
        /// </summary>
        private static LicenseMaskDataContract CreateDefaultLicenseMask(EnumCanadaProvince provinceLocation, StandardProfessionalType standardProfessionalType)
        {
            // Only Alberta and Newfoundland and Labrador get 20-character defaults; every other
            // province gets 10. For Alberta this differs from most stored Alberta rows, which use
            // 10, so a stored row and a default row for the same province can disagree in length.
            var provinceWithMaxLicenseLength20 = new[] { EnumCanadaProvince.Alberta, EnumCanadaProvince.NewfoundlandAndLabrador };
            // The mask text and MaxLength come from the same Contains test, so they always agree:
            // 20 'A' characters with 20, or 10 with 10.
            return new LicenseMaskDataContract
            {
                StandardProfessionalType = standardProfessionalType,
                ProvinceHealthProfessional = provinceLocation,
                ProvinceLocation = provinceLocation,
                ProfessionalLicenseMask = provinceWithMaxLicenseLength20.Contains(provinceLocation) ? "AAAAAAAAAAAAAAAAAAAA" : "AAAAAAAAAA",
                MaxLength = provinceWithMaxLicenseLength20.Contains(provinceLocation) ? 20 : 10
            };
        }

        #endregion LicenseMasks

        #region Taxes configuration

        public static TaxConfigurationDataContract[] GetTaxRates(EnumCanadaProvince province)
        {
            // Reads the rows added by LoadTaxRateConfigurations. That method only ever adds Quebec
            // rows, so before any load, or for any other province, the result is an empty array.
            // Each returned row is a clone.
            return TaxRatesConfigurationArray.Where(item => item.Province == province)
                                             .Select(l => l.Clone() as TaxConfigurationDataContract).ToArray();
        }

        public static EnumTaxable[] GetApplicableTaxes(EnumCanadaProvince province)
        {
            // The dictionary indexer throws KeyNotFoundException for a province without an entry;
            // all thirteen provinces and territories have one. The array is cloned, so a caller
            // cannot change the shared entry. Quebec yields Federal then Provincial, Yukon yields
            // Federal alone, and Ontario yields an empty array.
            return (EnumTaxable[])ApplicableTaxesByProvince[province].Clone();
        }

        /// <summary>
        /// Lists which tax kinds apply in each province. An empty array means neither Federal nor
        /// Provincial is listed for that province. Array order is the order callers receive.
        /// </summary>
        private static readonly Dictionary<EnumCanadaProvince, EnumTaxable[]> ApplicableTaxesByProvince = new Dictionary<EnumCanadaProvince, EnumTaxable[]>
        {
            { EnumCanadaProvince.BritishColumbia, new[] { EnumTaxable.Provincial } }, // PST
            { EnumCanadaProvince.Alberta, new EnumTaxable[] { } },
            { EnumCanadaProvince.Manitoba, new[] { EnumTaxable.Provincial } }, // PST
            { EnumCanadaProvince.NewBrunswick, new[] { EnumTaxable.Provincial } }, // PST
            { EnumCanadaProvince.NewfoundlandAndLabrador, new[] { EnumTaxable.Provincial } }, // PST
            { EnumCanadaProvince.NorthwestTerritories, new EnumTaxable[] { } },
            { EnumCanadaProvince.NovaScotia, new EnumTaxable[] { } }, // HST
            { EnumCanadaProvince.Nunavut, new EnumTaxable[] { } },
            { EnumCanadaProvince.Ontario, new EnumTaxable[] { } }, // HST
            { EnumCanadaProvince.PrinceEdwardIsland, new[] { EnumTaxable.Provincial } }, // PST
            { EnumCanadaProvince.Quebec, new[] { EnumTaxable.Federal, EnumTaxable.Provincial } }, // GST, QST
            { EnumCanadaProvince.Saskatchewan, new[] { EnumTaxable.Federal, EnumTaxable.Provincial } }, // GST, PST
            { EnumCanadaProvince.Yukon, new[] { EnumTaxable.Federal } } // GST
        };

        /// <summary>
        /// Becomes true once at least one rate row exists, which means after
        /// LoadTaxRateConfigurations has run for Quebec and found a parsable rate. A load for any
        /// other province leaves it false.
        /// </summary>
        public static bool IsTaxRatesConfigurationLoaded =>
            TaxRatesConfigurationArray != null && TaxRatesConfigurationArray.Length > 0;

        /// <summary>
        /// Starts as an empty array rather than null, so GetTaxRates and the Any checks below work
        /// before any load. Adding a rate replaces the whole array; the array is never changed in
        /// place.
        /// </summary>
        private static TaxConfigurationDataContract[] TaxRatesConfigurationArray { get; set; } = Array.Empty<TaxConfigurationDataContract>();

        public static void LoadTaxRateConfigurations(ConfigurationsDataContract configurations, EnumCanadaProvince province)
        {
            // Each configuration item is examined on its own. Order matters only when two items
            // carry the same parameter: the first parsable value is kept, and the id checks below
            // ignore later ones.
            foreach (var configuration in configurations)
            {
                // Parses the value text to a decimal, accepting either a comma or a dot as the
                // decimal mark.
                var convertTaxRateToAcceptedDotOrComma = ConvertTaxRateToDecimal(configuration.Value);

                // An unparsable value is skipped silently and never adds a row, so any rate
                // already loaded stays in place.
                if (convertTaxRateToAcceptedDotOrComma == null) continue;

                // The federal rate is stored only when the province passed in is Quebec. For any
                // other province, this method adds nothing at all.
                if (configuration.Parameter.UniqueId == ConfigurationProperty.FederalTaxRate
                    && province.IsQuebec())
                {
                    // The fixed id marks the Quebec federal row. Checking for it before adding
                    // makes repeated calls harmless, but it also means a second load never
                    // replaces the first rate, so a changed rate is not picked up within the same
                    // process.
                    if (!TaxRatesConfigurationArray.Any(c => c.UniqueId == Guid.Parse("31FADE5F-B876-4CE4-8BC3-4BD73E616452")))
                    {
                        // Append yields a new sequence, ToArray materializes it, and the property
                        // is reassigned. Arrays already returned by GetTaxRates are clones and
                        // stay unchanged.
                        TaxRatesConfigurationArray = TaxRatesConfigurationArray.Append(new TaxConfigurationDataContract
                        {
                            UniqueId = Guid.Parse("31FADE5F-B876-4CE4-8BC3-4BD73E616452"),
                            TaxableAttribute = EnumTaxable.Federal,
                            Rate = convertTaxRateToAcceptedDotOrComma.Value,
                            Province = EnumCanadaProvince.Quebec
                        }).ToArray();
                    }
                }

                // Follows the same steps for the provincial rate, again only when the province
                // passed in is Quebec.
                if (configuration.Parameter.UniqueId == ConfigurationProperty.ProvincialTaxRate
                    && province.IsQuebec())
                {
                    // This row has its own fixed id, so the federal and provincial rows coexist,
                    // and each is added at most once.
                    if (!TaxRatesConfigurationArray.Any(c => c.UniqueId == Guid.Parse("D2F53366-EE0A-4047-8E8B-427AD2582154")))
                    {
                        // The row is always tagged Provincial and Quebec, matching the Quebec
                        // entry in ApplicableTaxesByProvince.
                        TaxRatesConfigurationArray = TaxRatesConfigurationArray.Append(new TaxConfigurationDataContract
                        {
                            UniqueId = Guid.Parse("D2F53366-EE0A-4047-8E8B-427AD2582154"),
                            TaxableAttribute = EnumTaxable.Provincial,
                            Rate = convertTaxRateToAcceptedDotOrComma.Value,
                            Province = EnumCanadaProvince.Quebec
                        }).ToArray();
                    }
                }
            }
        }

        private static decimal? ConvertTaxRateToDecimal(string value)
        {
            // The first attempt turns every comma into a dot and parses with the current culture's
            // rules. Under a culture whose decimal mark is a dot, "9,975" becomes "9.975" and
            // parses as 9.975.
            value = value.Replace(",", ".");
            if (decimal.TryParse(value, out var taxRate))
            {
                return taxRate;
            }

            // The second attempt turns every dot, including those just produced, into a comma, for
            // cultures whose decimal mark is a comma. "9.975" then becomes "9,975" and parses as
            // 9.975 there.
            value = value.Replace(".", ",");
            if (decimal.TryParse(value, out taxRate))
            {
                return taxRate;
            }

            // Returns null when neither form parses, for example "abc". The caller then skips that
            // item.
            return null;
        }

        #endregion Taxes configuration

        #region HealthProfessionalPanel "Procedures" and "Capabilities

        /// <summary>
        /// Each element sets only its subtype enum; the lookups below match on the Code and
        /// ClinicalServiceId that the element type derives. Readonly fixes only the array
        /// reference, so slots and elements can still be changed by any caller. NurseComplex24,
        /// NurseComplex365AnyshiftIncludeSaturdaysAndSundays, BillingGeneralHomeCare,
        /// MedicationReviewHomeCare and ReviewWithActiveInterventionPractice have no rows in
        /// ProfessionalServiceCoveragesArray.
        /// </summary>
        public static readonly ProfessionalServiceSubtypeDataContract[] ProfessionalServiceSubtypes = new[]
        {
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.NurseComplex24 },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.NurseComplex365AnyshiftIncludeSaturdaysAndSundays },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.InjectableImmunizationSolidFormNotLicensedForHomeCare },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.CosmeticInjectableImmunizationSolidForm },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.InjectableImmunizationNonSolidFormOrNotLicensedForHomeCare },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.IntravenousTherapyWithOrWithoutPcaLicensedForHomeCare },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.HomeBasedIntravenousTherapy },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.BillingGeneralHomeCare },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.MedicationReviewHomeCare },
            new ProfessionalServiceSubtypeDataContract { ProfessionalServiceSubtype = ProfessionalServiceSubtype.ReviewWithActiveInterventionPractice },
        };

        public static ProfessionalServiceSubtypeDataContract GetProfessionalServiceSubtype(string subtypeCode)
        {
            // Matches the text against either Code or ClinicalServiceId using ordinal comparison.
            // SingleOrDefault returns null when nothing matches, and throws
            // InvalidOperationException when two elements match, for example if one element's Code
            // equals another's ClinicalServiceId. Matches are cloned before they are returned, so
            // the stored element never leaves this method.
            return ProfessionalServiceSubtypes.Where(item => item.Code == subtypeCode || item.ClinicalServiceId == subtypeCode)
                                              .Select(l => l.Clone() as ProfessionalServiceSubtypeDataContract)
                                              .SingleOrDefault();
        }

        public static ProfessionalServiceSubtypeDataContract GetProfessionalServiceSubtype(ProfessionalServiceSubtype subtype)
        {
            // Follows the same pattern, keyed by the enum. Each enum value appears once in the
            // array, so an unlisted value gives null and no listed value throws.
            return ProfessionalServiceSubtypes.Where(item => item.ProfessionalServiceSubtype == subtype)
                                              .Select(l => l.Clone() as ProfessionalServiceSubtypeDataContract)
                                              .SingleOrDefault();
        }

        #endregion HealthProfessionalPanel "Procedures" and "Capabilities

        #region ProfessionalServiceCoverage

        public static ProfessionalServiceCoverageDataContract[] ProfessionalServiceCoverages()
        {
            // Works on clones sorted by subtype, then by Priority, so within one subtype the rows
            // come out as priority 1, 2, 3. The stored array is grouped by third party, so this
            // sort regroups the rows by subtype.
            var coverages = ProfessionalServiceCoveragesArray.Select(p => p.Clone() as ProfessionalServiceCoverageDataContract)
                                                            .OrderBy(p => p.ProfessionalServiceSubType)
                                                            .ThenBy(p => p.Priority)
                                                            .ToArray();

            // Rows flagged AffectedByNewLaw31 are rewritten on the copies only. The stored rows
            // keep the flag set, so the same adjustment happens again on every call.
            foreach (var contract in coverages)
            {
                if (contract.AffectedByNewLaw31)
                {
                    // A flagged row whose third party is RamqThirdPartyUniqueId gets patient
                    // coverage turned off and ProvincePhn set to Quebec. In the stored data, every
                    // flagged row is such a row and already holds Quebec.
                    if (contract.ThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId)
                    {
                        contract.PatientCoverageRequired = false;
                        contract.ProvincePhn = EnumCanadaProvince.Quebec;
                    }
                    // The flag is cleared on every flagged copy, whatever its third party.
                    contract.AffectedByNewLaw31 = false;
                }
            }

            return coverages.Where(i => !i.AffectedByNewLaw31).ToArray();
        }

        /// <summary>
        /// Five subtypes are each covered by three third parties, fifteen rows in all. Priority 1
        /// rows use RamqThirdPartyUniqueId with Quebec and the flag set. Priority 2 rows use
        /// HealthAssistThirdPartyUniqueId with Alberta, do not require patient coverage, and
        /// request the patient pay amount code. Priority 3 rows use PhtAhsThirdPartyUniqueId with
        /// Alberta and leave the other fields at their defaults. Callers that read this public
        /// field directly see the unadjusted rows.
        /// </summary>
        public static readonly ProfessionalServiceCoverageDataContract[] ProfessionalServiceCoveragesArray =
        {
            new ProfessionalServiceCoverageDataContract
            {
                // Every subtype used here has an entry in ProfessionalServiceSubtypes, so
                // GetProfessionalServiceSubtype can resolve each coverage row's subtype.
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationSolidFormNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Quebec,
                Priority = 1,
                AffectedByNewLaw31 = true
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationNonSolidFormOrNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Quebec,
                Priority = 1,
                AffectedByNewLaw31 = true
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.CosmeticInjectableImmunizationSolidForm,
                ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Quebec,
                Priority = 1,
                AffectedByNewLaw31 = true
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.IntravenousTherapyWithOrWithoutPcaLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Quebec,
                Priority = 1,
                AffectedByNewLaw31 = true
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.HomeBasedIntravenousTherapy,
                ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Quebec,
                Priority = 1,
                AffectedByNewLaw31 = true
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationSolidFormNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.HealthAssistThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 2,
                PatientCoverageRequired = false,
                InformationRequested = AdditionalInformationRequestCode.PatientPayAmountCode,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationNonSolidFormOrNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.HealthAssistThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 2,
                PatientCoverageRequired = false,
                InformationRequested = AdditionalInformationRequestCode.PatientPayAmountCode,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.CosmeticInjectableImmunizationSolidForm,
                ThirdPartyUniqueId = ConstantUniqueIds.HealthAssistThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 2,
                PatientCoverageRequired = false,
                InformationRequested = AdditionalInformationRequestCode.PatientPayAmountCode,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.IntravenousTherapyWithOrWithoutPcaLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.HealthAssistThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 2,
                PatientCoverageRequired = false,
                InformationRequested = AdditionalInformationRequestCode.PatientPayAmountCode,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.HomeBasedIntravenousTherapy,
                ThirdPartyUniqueId = ConstantUniqueIds.HealthAssistThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 2,
                PatientCoverageRequired = false,
                InformationRequested = AdditionalInformationRequestCode.PatientPayAmountCode,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationSolidFormNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.PhtAhsThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 3,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.InjectableImmunizationNonSolidFormOrNotLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.PhtAhsThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 3,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.CosmeticInjectableImmunizationSolidForm,
                ThirdPartyUniqueId = ConstantUniqueIds.PhtAhsThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 3,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.IntravenousTherapyWithOrWithoutPcaLicensedForHomeCare,
                ThirdPartyUniqueId = ConstantUniqueIds.PhtAhsThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 3,
            },
            new ProfessionalServiceCoverageDataContract
            {
                ProfessionalServiceSubType = ProfessionalServiceSubtype.HomeBasedIntravenousTherapy,
                ThirdPartyUniqueId = ConstantUniqueIds.PhtAhsThirdPartyUniqueId,
                ProvincePhn = EnumCanadaProvince.Alberta,
                Priority = 3,
            },
        };

        #endregion ProfessionalServiceCoverage

        #region CompliancePack

        /// <summary>
        /// Holds one compliance pack row, whose ids both come from ConstantUniqueIds.
        /// </summary>
        private static readonly CompliancePackDataContract[] CompliancePackCollection =
        {
            new CompliancePackDataContract
            {
                UniqueId = ConstantUniqueIds.PsufPackUniqueId,
                CompliancePackId = ConstantUniqueIds.PsufPackInternalId,
                Name = new StringDataContract("PSUF", "PSUF"),
                Description = new StringDataContract("Pharmaceutical Services User Fee", "Droit d’exercice des services pharmaceutiques")
            }
        };

        public static CompliancePackDataContract[] GetCompliancePacks()
        {
            // Returns the stored array, not a copy, so a change by one caller reaches every later
            // reader.
            return CompliancePackCollection;
        }

        #endregion CompliancePack

        #region Banner

        /// <summary>
        /// Each row pairs a fixed UniqueId with a numeric BannerId and a name. Three rows take
        /// their UniqueId from ConstantUniqueIds instead of a literal. The BannerId values are
        /// unique but not listed in ascending order, so a search by BannerId has to scan rather
        /// than index.
        /// </summary>
        private static readonly BannerDataContract[] BannerCollection =
        {
            new BannerDataContract
            {
                // Guid.Parse accepts the braced form used in these literals as well as the plain
                // form used elsewhere in this class.
                UniqueId = Guid.Parse("{8B54222A-D3A5-4933-BC5E-70CC384B194B}"),
                BannerId = 1,
                Name = new StringDataContract("ZalnoNix", "ZalnoNix")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{07CF76AA-12F2-4D49-B619-EBE43BEEBB07}"),
                BannerId = 88,
                Name = new StringDataContract("Syrafen", "Syrafen")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{B786C0FA-22CD-45C5-A1C3-1E415AE13EBF}"),
                BannerId = 89,
                Name = new StringDataContract("Staging", "Staging")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{D3EE5BAC-08DA-417E-B1C5-4E59FBA851AF}"),
                BannerId = 90,
                Name = new StringDataContract("Solneto", "Solneto")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{7BE4E6F8-B21E-465C-8802-A826A357C605}"),
                BannerId = 91,
                Name = new StringDataContract("Dalrozo", "Dalrozo")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{80BC4396-6BC4-4A81-8690-AD723579A4F6}"),
                BannerId = 92,
                Name = new StringDataContract("Σ:Suite-Desktop", "Σ:Suite-Desktop")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{BB676A2F-DE00-46E1-8F3F-8B724A32B02E}"),
                BannerId = 93,
                Name = new StringDataContract("Σ:Suite-Mobile", "Σ:Suite-Mobile")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{0A962243-8BEB-428D-9DA7-245F7A30E3FE}"),
                BannerId = 94,
                Name = new StringDataContract("Shoppers", "Shoppers")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{A8F597F5-6129-414F-BC73-C7914D82189D}"),
                BannerId = 95,
                Name = new StringDataContract("LanbeLix", "LanbeLix")
            },
            new BannerDataContract
            {
                UniqueId = ConstantUniqueIds.BannerBravenex,
                BannerId = 96,
                Name = new StringDataContract("Bravenex", "Bravenex")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{23485372-0194-4265-9992-314B95FEB9DD}"),
                BannerId = 997,
                Name = new StringDataContract("ZALDALIO", "ZALDALIO")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{A5491640-F2BB-484F-8D33-1D9548CC7144}"),
                BannerId = 998,
                Name = new StringDataContract("SOLMETOR", "SOLMETOR")
            },
            new BannerDataContract
            {
                UniqueId = ConstantUniqueIds.BannerValsalio,
                BannerId = 114,
                Name = new StringDataContract("Valsalio", "Valsalio")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{CD8B3A45-3E22-47FD-9CB1-23D9571FD66E}"),
                BannerId = 115,
                Name = new StringDataContract("PrisaVex", "PrisaVex")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{12AA331F-2DCE-44C8-850E-001731DBD13C}"),
                BannerId = 116,
                Name = new StringDataContract("MelvoNia Test", "MelvoNia Test")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{00CB916C-C2C9-44E2-BDC3-DDB2D42FB6DF}"),
                BannerId = 117,
                Name = new StringDataContract("MelleVo", "MelleVo")
            },
            new BannerDataContract
            {
                UniqueId = ConstantUniqueIds.BannerMetro,
                BannerId = 118,
                Name = new StringDataContract("Metro", "Metro")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{22031C67-93FF-4C69-8081-54C64BF8BA49}"),
                BannerId = 132,
                Name = new StringDataContract("Callerex", "Callerex")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{06C2C737-0A37-4F1D-B453-CF52F4C98C0F}"),
                BannerId = 147,
                Name = new StringDataContract("Crime", "Crime")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{7B122334-6EBA-4580-9597-D14558A717CB}"),
                BannerId = 153,
                Name = new StringDataContract("Ixtevio", "Ixtevio")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{B970B099-6F95-41FE-8293-409C6CC84513}"),
                BannerId = 169,
                Name = new StringDataContract("Qubit", "Qubit")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{FB2533BC-BCE6-40E7-BB7A-A6E48125A3C8}"),
                BannerId = 180,
                Name = new StringDataContract("Care", "Care")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{B599BB92-123D-4787-9ABE-9299A04F2701}"),
                BannerId = 183,
                Name = new StringDataContract("Cru", "Cru")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{8CB18571-E6CE-404E-8EB2-ED90623E19CC}"),
                BannerId = 191,
                Name = new StringDataContract("RenriFen", "RenriFen")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{D83D561A-8B5F-43C7-A7EB-AF17D91EF085}"),
                BannerId = 100,
                Name = new StringDataContract("Gallavia", "Gallavia")
            },
            new BannerDataContract
            {
                UniqueId = Guid.Parse("{F1ED480A-B1E5-4CEB-80E4-EBB5F82643F6}"),
                BannerId = 101,
                Name = new StringDataContract("Jalvavia", "Jalvavia")
            },
        };

        public static BannerDataContract[] GetBanners()
        {
            // Returns the stored array itself, in listed order and unsorted, so changes made by a
            // caller are shared.
            return BannerCollection;
        }

        #endregion Banner

        #region WebServices / ManagerPortal URL

        /// <summary>
        /// Method to provide the Webservices uris to the settings Window
        /// </summary>
        /// <returns>array of WebServicesUrlDataContract</returns>
        public static WebServicesUrlDataContract[] GetWebServicesUrl()
        {
            // Builds a new array on every call. Each row's Banner text equals the first-language
            // name of a row in BannerCollection, which lets a caller pair an address with a banner
            // by name. The host part of a Url does not always match its Banner text, so rows must
            // be found by Banner, not derived from the address.
            return new[]
            {
                new WebServicesUrlDataContract
                {
                    // The rows have no key other than Banner, so a lookup by Banner text must
                    // match its exact spelling and case.
                    Banner = "Gallavia",
                    Url = "https://gallavia.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Bravenex",
                    Url = "https://dalriria.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Metro",
                    Url = "https://metro.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "PrisaVex",
                    Url = "https://prisavex.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Solneto",
                    Url = "https://solneto.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Shoppers",
                    Url = "https://shoppers.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Staging",
                    Url = "https://syrafen.stagingws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Syrafen",
                    Url = "https://syrafen.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Valsalio",
                    Url = "https://valsalio.rx-legacy.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Jalvavia",
                    Url = "https://jalvavia.ws.pharmacy-hub.example/1_1_0/"
                },
            };
        }

        /// <summary>
        /// Method to provide the Webservices uris without brands mapped to the settings Window to test webservices connectivity only
        /// </summary>
        /// <returns>array of WebServicesUrlDataContract</returns>
        public static WebServicesUrlDataContract[] GetWebServicesMultiUrl()
        {
            // This list is meant for connectivity tests, and its rows are not matched to a banner.
            // It differs from GetWebServicesUrl only in the Valsalio address.
            return new[]
            {
                new WebServicesUrlDataContract
                {
                    // Uses the same Banner texts in the same order as GetWebServicesUrl, so rows
                    // at the same position in the two lists belong to the same banner.
                    Banner = "Gallavia",
                    Url = "https://gallavia.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Bravenex",
                    Url = "https://dalriria.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Metro",
                    Url = "https://metro.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "PrisaVex",
                    Url = "https://prisavex.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Solneto",
                    Url = "https://solneto.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Shoppers",
                    Url = "https://shoppers.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Staging",
                    Url = "https://syrafen.stagingws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Syrafen",
                    Url = "https://syrafen.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Valsalio",
                    Url = "https://valsalio.ws.pharmacy-hub.example/1_1_0/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Jalvavia",
                    Url = "https://jalvavia.ws.pharmacy-hub.example/1_1_0/"
                },
            };
        }

        /// <summary>
        /// Method to provide the Manager Portal uris to the settings Window
        /// </summary>
        /// <returns>array of WebServicesUrlDataContract</returns>
        public static WebServicesUrlDataContract[] GetManagerPortalUrl()
        {
            // Builds a new array on every call, with the same ten Banner texts in the same order
            // as GetWebServicesUrl. The web service row and the manager portal row at one position
            // therefore belong to the same banner.
            return new[]
            {
                new WebServicesUrlDataContract
                {
                    // The manager portal addresses end at the site root with no versioned path,
                    // unlike the web service addresses.
                    Banner = "Gallavia",
                    Url = "https://gallavia.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Bravenex",
                    Url = "https://dalriria.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Metro",
                    Url = "https://metro.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "PrisaVex",
                    Url = "https://prisavex.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Solneto",
                    Url = "https://solneto.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Shoppers",
                    Url = "https://shoppers.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Staging",
                    Url = "https://syrafen.stagingmanager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Syrafen",
                    Url = "https://syrafen.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Valsalio",
                    Url = "https://valsalio.rx-legacy.example/Manager/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Jalvavia",
                    Url = "https://jalvavia.manager.pharmacy-hub.example/"
                },
            };
        }

        /// <summary>
        /// Method to provide the Manager Portal uris without brands mapped to the settings Window to test webservices connectivity only
        /// </summary>
        /// <returns>array of WebServicesUrlDataContract</returns>
        public static WebServicesUrlDataContract[] GetManagerPortalMultiUrl()
        {
            // This list is meant for connectivity tests, and its rows are not matched to a banner.
            // It differs from GetManagerPortalUrl only in the Valsalio address.
            return new[]
            {
                new WebServicesUrlDataContract
                {
                    // Uses the same order and Banner texts as GetManagerPortalUrl, so a caller can
                    // compare the two lists position by position.
                    Banner = "Gallavia",
                    Url = "https://gallavia.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Bravenex",
                    Url = "https://dalriria.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Metro",
                    Url = "https://metro.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "PrisaVex",
                    Url = "https://prisavex.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Solneto",
                    Url = "https://solneto.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Shoppers",
                    Url = "https://shoppers.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Staging",
                    Url = "https://syrafen.stagingmanager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Syrafen",
                    Url = "https://syrafen.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Valsalio",
                    Url = "https://valsalio.manager.pharmacy-hub.example/"
                },
                new WebServicesUrlDataContract
                {
                    Banner = "Jalvavia",
                    Url = "https://jalvavia.manager.pharmacy-hub.example/"
                },
            };
        }

        #endregion WebServices / ManagerPortal URL

        #region Professional Type Unique IDS

        /// <summary>
        /// SortedDictionary enumerates by ascending key whatever the declaration order, so key 58,
        /// though written second, comes last. A duplicate key in this initializer would throw
        /// during type initialization. Readonly fixes only the reference, so callers can still add
        /// or remove entries.
        /// </summary>
        public static readonly SortedDictionary<short, Guid> ProfessionalTypeReference = new SortedDictionary<short, Guid>
        {
            { 1,  Guid.Parse("{3EE898EE-7B0D-4562-AA48-35B23713C811}") },
            { 58, Guid.Parse("{3917B5C1-9492-41B8-BA3F-132A35EC23D8}") },
            { 2 , Guid.Parse("{C63345F1-3480-44E3-86E6-5F2796098A58}") },
            { 18, Guid.Parse("{61AC304E-4D3A-46C7-BEDA-F46859F3659F}") },
            { 19, Guid.Parse("{7FBF1AD8-F99C-4AFA-8EDA-EA95E968C4C5}") },
            { 20, Guid.Parse("{94DC4108-5E19-44BF-8ED7-4D6CE281C4EA}") },
            { 21, Guid.Parse("{65E3B65A-E8DC-49AB-95FB-6076E9F3FF21}") },
            { 22, Guid.Parse("{BE3F276B-D4B9-402A-B407-CEC58745EDD8}") },
            { 24, Guid.Parse("{C03466BD-E51C-4AB7-AC20-3EE6E63FFE4F}") },
            { 25, Guid.Parse("{81AD0159-ACCF-49BF-A18C-9618784D03DD}") }
        };

        /// <summary>
        /// Method to obtain the unique ids of a list of professional types
        /// </summary>
        public static Guid[] GetProfessionalTypeUniqueIds(List<short> types)
        {
            // Returns the ids whose key appears in types, in ascending key order rather than the
            // order of types. Unknown codes are dropped, and a repeated code gives one id. For
            // example, types [58, 1, 99, 1] yields the id for 1 followed by the id for 58.
            // List.Contains is linear, so the cost grows with the number of keys times the list
            // length.
            return ProfessionalTypeReference.Where(t => types.Contains(t.Key)).Select(t => t.Value).ToArray();
        }

        #endregion Professional Type Unique IDS

        #region ServiceType

        /// <summary>
        /// Both service types are marked IsDefault, and callers read them only through
        /// ServiceTypes.
        /// </summary>
        private static readonly ServiceTypeDataContract[] ServiceTypesArray =
        {
            new ServiceTypeDataContract
            {
                // The descriptions are the sort key of ServiceTypes, so which row comes first
                // depends on the language Current picks.
                Description = new StringDataContract("Spot service", "Service ponctuel"),
                IsDefault = true,
                UniqueId = ConstantUniqueIds.ServiceTypeSpotServiceUniqueId
            },

            new ServiceTypeDataContract
            {
                Description = new StringDataContract("Other", "Autre"),
                IsDefault = true,
                UniqueId = ConstantUniqueIds.ServiceTypeOtherUniqueId
            }
        };

        /// <summary>
        /// Each read clones the two rows and sorts the copies by Description.Current.
        /// </summary>
        public static ServiceTypeDataContract[] ServiceTypes => ServiceTypesArray.Select(l => l.Clone() as ServiceTypeDataContract)
                                                                                 .OrderBy(l => l.Description.Current).ToArray();

        #endregion ServiceType

        #region ReportedReactions

        /// <summary>
        /// Holds three reaction kinds, none marked IsDefault, each with an id from
        /// ConstantUniqueIds.
        /// </summary>
        private static readonly ReportedReactionDataContract[] ReportedReactionsArray =
        {
            new ReportedReactionDataContract
            {
                // The id comes from ConstantUniqueIds, so other code can recognise this kind by
                // id, whatever its description text.
                UniqueId = ConstantUniqueIds.ReportedReactionAllergiesId,
                IsDefault = false,
                Description = new StringDataContract("Allergies", "Allergies")
            },

            new ReportedReactionDataContract
            {
                UniqueId = ConstantUniqueIds.ReportedReactionSensitivitiesId,
                IsDefault = false,
                Description = new StringDataContract("Sensitivities", "Sensibilités")
            },

            new ReportedReactionDataContract
            {
                UniqueId = ConstantUniqueIds.ReportedReactionSideEffectsId,
                IsDefault = false,
                Description = new StringDataContract("Side effects", "Effets secondaires")
            }
        };

        /// <summary>
        /// Each read clones the three rows and sorts the copies by Description.Current.
        /// </summary>
        public static ReportedReactionDataContract[] ReportedReactions => ReportedReactionsArray.Select(l => l.Clone() as ReportedReactionDataContract)
                                                                                                       .OrderBy(l => l.Description.Current).ToArray();

        #endregion ReportedReactions

        #region Roles

        /// <summary>
        /// Grants the read access type to two role ids. The array is exposed directly, so its
        /// elements are shared with every caller.
        /// </summary>
        public static readonly RoleAccessDataContract[] ReadOnlyRoleAccesses =
        {
            new RoleAccessDataContract
            {
                // Both rows use the same AccessTypeReadUniqueId and differ only in the role id.
                RoleCodeUniqueId = ConstantUniqueIds.ClinicalStakeholderUniqueId,
                AccessTypeUniqueId = ConstantUniqueIds.AccessTypeReadUniqueId,
            },
            new RoleAccessDataContract
            {
                RoleCodeUniqueId = ConstantUniqueIds.GrandPharmacistManagerUniqueId,
                AccessTypeUniqueId = ConstantUniqueIds.AccessTypeReadUniqueId,
            }
        };

        #endregion Roles

        #region SignOffs

        /// <summary>
        /// Lists the sign-off choices in display order; labels are resource keys, not text. Only
        /// the counter-proposal row is the default selection and has a default reason key; the
        /// others use string.Empty. Only the accept row has SignOffAccept set to true. The field is
        /// not readonly, so any code can replace the whole array.
        /// </summary>
        public static SignOffListItemDataContract[] SignOffListItems = new[]
        {
            new SignOffListItemDataContract
            {
                // Each ListValue maps one choice to a SignOffUserSelection value, one distinct
                // value per row.
                ActionNameResourceKey = "SignOffLabelAccept",
                DefaultReasonNameResourceKey = string.Empty,
                IsDefaultSelection = false,
                ListValue = SignOffUserSelection.UserAccepts,
                SignOffAccept = true
            },
            new SignOffListItemDataContract
            {
                ActionNameResourceKey = "SignOffLabelCounterProposal",
                DefaultReasonNameResourceKey = "CounterProposalClarificationRequest",
                IsDefaultSelection = true,
                ListValue = SignOffUserSelection.UserWantsToModifyCounterProposal,
                SignOffAccept = false
            },
            new SignOffListItemDataContract
            {
                ActionNameResourceKey = "SignOffLabelRefuse",
                DefaultReasonNameResourceKey = string.Empty,
                IsDefaultSelection = false,
                ListValue = SignOffUserSelection.UserRefuseRequest,
                SignOffAccept = false
            }
        };

        #endregion SignOffs

        #region Demo Refrigeration Data to Load

        /// <summary>
        /// Holds the two warning code ids used to mark refrigerable items. Like the other fields in
        /// this region, it is public and not readonly, so the array can be replaced or edited by
        /// any code.
        /// </summary>
        public static Guid[] OrderingRefrigerableWarningCodes = new[]
        {
            ConstantUniqueIds.WarningCodeIsRefrigerableUniqueId,
            ConstantUniqueIds.WarningCodeIsRefrigerableReadyToDispenseUniqueId
        };

        /// <summary>
        /// Holds one dose form id, which OrderingNonSolidForm also contains.
        /// </summary>
        public static Guid[] OrderingInjectableForm = new[] { ConstantUniqueIds.DoseFormInjectableAbdominalCavityFormId };

        /// <summary>
        /// Includes the injectable form id as well as the cream form id, so an injectable item
        /// matches both OrderingInjectableForm and this list.
        /// </summary>
        public static Guid[] OrderingNonSolidForm = new[] { ConstantUniqueIds.DoseFormCreamFormId, ConstantUniqueIds.DoseFormInjectableAbdominalCavityFormId };

        /// <summary>
        /// Each of these three arrays holds one classification element with only ClassId set.
        /// </summary>
        public static ClassificationDataContract[] Antibiotics = new[] { new ClassificationDataContract { ClassId = ConstantUniqueIds.ClassificationCompendiumAntibiotics } };

        public static ClassificationDataContract[] Corticosteroids = new[] { new ClassificationDataContract { ClassId = ConstantUniqueIds.ClassificationCompendiumCorticosteroids } };

        public static ClassificationDataContract[] Anticoagulants = new[] { new ClassificationDataContract { ClassId = ConstantUniqueIds.ClassificationCompendiumAnticoagulants } };

        #endregion Demo Refrigeration Data to Load

        #region Ingredient Type

        /// <summary>
        /// Only British Columbia and Alberta have entries. British Columbia lists Hm, Nhp and
        /// Pharmaceutical; Alberta lists Nhp and Pharmaceutical.
        /// </summary>
        private static readonly Dictionary<EnumCanadaProvince, EnumIngredientType[]> ApplicableIngredientTypesByProvince = new Dictionary<EnumCanadaProvince, EnumIngredientType[]>
        {
            { EnumCanadaProvince.BritishColumbia, new [] { EnumIngredientType.Hm, EnumIngredientType.Nhp, EnumIngredientType.Pharmaceutical }},
            { EnumCanadaProvince.Alberta, new [] { EnumIngredientType.Nhp, EnumIngredientType.Pharmaceutical }}
        };

        public static EnumIngredientType[] GetApplicableIngredientTypes(EnumCanadaProvince province)
        {
            // The indexer throws KeyNotFoundException for any other province, including Quebec and
            // Ontario, so calls must stay within the two listed provinces or handle the error. The
            // array is cloned, so a caller cannot change the shared entry.
            return (EnumIngredientType[])ApplicableIngredientTypesByProvince[province].Clone();
        }

        #endregion Ingredient Type

        #region External File Consultation

        /// <summary>
        /// Holds the consent type code as a public static field that is neither const nor readonly,
        /// so any code can reassign it at run time.
        /// </summary>
        public static string ExternalFileConsultationConsentType = "EXT_FILE_CONSULT";

        #endregion External File Consultation

        #region Pre-Authorized Refills

        /// <summary>
        /// Also holds a consent type code that is not readonly and can be reassigned, like
        /// ExternalFileConsultationConsentType.
        /// </summary>
        public static string PreAuthorizedRefillsConsentType = "PS-PA-REFILLS";

        #endregion Pre-Authorized Refills
    }
}
