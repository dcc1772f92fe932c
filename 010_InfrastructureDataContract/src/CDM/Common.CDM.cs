#pragma warning disable 1591

#region Begin Start

using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;

#endregion

#region CDM

namespace Infrastructure.DataContract.CDM
{
#region Security/Role/Data contracts

#region ReadUsersWithAccessDataContract

/// <summary>
/// Request for the users who hold access in one tenant; Feature is carried as a raw 16-bit integer
/// rather than an enum type, so no enum check applies to it in this contract.
/// </summary>
[DataContract]
public class ReadUsersWithAccessDataContract
{
    /// <summary>
    /// TenantId is a plain int with no validation attribute, so zero or negative values are
    /// serialized as they are set.
    /// </summary>
    [DataMember]
    public int TenantId { get; set; }

    /// <summary>
    /// Selects which RoleAccessApplication the access list is read for, alongside the tenant and
    /// feature.
    /// </summary>
    [DataMember]
    public RoleAccessApplication Application { get; set; }

    [DataMember]
    public Int16 Feature { get; set; }
}


#endregion

#region SetUserCyvivexAccessDataContract

/// <summary>
/// Changes one user's access level for one RoleAccessCyvivex entry.
/// </summary>
[DataContract]
public class SetUserCyvivexAccessDataContract
{
    /// <summary>
    /// No NonEmptyGuid attribute is applied here, unlike the inventory history id below, so
    /// Guid.Empty is accepted by this contract.
    /// </summary>
    [DataMember]
    public Guid UserUid { get; set; }

    [DataMember]
    public RoleAccessCyvivex RoleAccessCyvivex { get; set; }

    /// <summary>
    /// NewValue and ResetValue are both serialized on every request; this type holds no rule
    /// linking them, so any precedence between the two is settled by the code that consumes the
    /// request.
    /// </summary>
    [DataMember]
    public RoleAccessLevel NewValue { get; set; }

    [DataMember]
    public Boolean ResetValue { get; set; }
}

#endregion

#endregion

#region Configuration/TaskScheduler

#region TaskImportExportDataContract

/// <summary>
/// Carries a task definition file as raw bytes plus its file name, on top of the fields inherited
/// from DataContractBase, so a whole file moves in a single message.
/// </summary>
[DataContract]
public class TaskImportExportDataContract : DataContractBase
{
    /// <summary>
    /// The whole file is held in memory as one byte array and serialized inline with the message;
    /// no Required attribute is present, so a null array is a legal value.
    /// </summary>
    [DataMember]
    public Byte[] FileData { get; set; }

    [DataMember]
    public string FileName { get; set; }
}

#endregion

#endregion

#region TenantThirdPartyConfiguration

#region TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract

/// <summary>
/// Defines a third party configuration
/// </summary>
[DataContract]
public class TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract
{
    /// <summary>
    /// Required rejects only a null array; an empty array still passes validation, so a consumer
    /// can receive a request naming zero third parties.
    /// </summary>
    [DataMember, Required]
    public Guid[] ThirdParties { get; set; }
}

#endregion

#endregion

#region Inventory

#region UpdateMinMaxDataContract

/// <summary>
/// Sets the minimum and maximum stock levels of one inventory record, picked by InventoryUniqueId.
/// </summary>
[DataContract]
public class UpdateMinMaxDataContract
{
    /// <summary>
    /// Min and Max are decimals, so fractional quantities are accepted; no attribute here
    /// constrains their range or requires Min to be below Max.
    /// </summary>
    [DataMember]
    public decimal Min { get; set; }

    [DataMember]
    public decimal Max { get; set; }

    /// <summary>
    /// Unlike InventoryHistoryDataContract, this id carries no NonEmptyGuid attribute.
    /// </summary>
    [DataMember]
    public Guid InventoryUniqueId { get; set; }
}

#endregion

#region UpdateProductGroupMinMaxDataContract

/// <summary>
/// Same shape as UpdateMinMaxDataContract, but the limits target a products group by its unique id
/// instead of a single inventory record.
/// </summary>
[DataContract]
public class UpdateProductsGroupMinMaxDataContract
{
    [DataMember]
    public decimal Min { get; set; }

    [DataMember]
    public decimal Max { get; set; }

    /// <summary>
    /// Like the inventory id above, this group id has no NonEmptyGuid attribute.
    /// </summary>
    [DataMember]
    public Guid ProductsGroupUniqueId { get; set; }
}

#endregion

#region CdmInventoryOperationSupportedDataContract

/// <summary>
/// Defines an inventory operation supported
/// </summary>
[DataContract]
public class CdmInventoryOperationSupportedDataContract : DataContractBase
{
    /// <summary>
    /// Inventory operation name
    /// </summary>
    [DataMember]
    public StringDataContract Name { get; set; }

    /// <summary>
    /// Inventory operation sign
    /// </summary>
    [DataMember]
    public InventoryOperation Sign { get; set; }
   

    /// <summary>
    /// Retrieves the sign formated.
    /// </summary>
    public string FormatedSign { 
        // Not a DataMember, so the sign is never serialized; it is recomputed from Sign on each
        // access.
        get
        {
            // Maps each supported operation to one character: Equal gives "=", Minus gives "-",
            // Plus gives "+".
            switch (Sign)
            {
                case InventoryOperation.Equal:
                    return "=";
                case InventoryOperation.Minus:
                    return "-";
                case InventoryOperation.Plus:
                    return "+";
                // Any other InventoryOperation value, including an undefined integer cast to the
                // enum, throws instead of yielding a blank sign, so a new operation value needs
                // its own case here before FormatedSign or FormatedName can show it.
                default:
                    throw new Exception("Inventory Sign not supported.");
            }
        }}

    /// <summary>
    /// Retrieves formated name (with sign if needed).
    /// </summary>
    public string FormatedName
    {
        // Also computed on read and not serialized, so it reflects the current Sign, UniqueId and
        // Name each time it is read.
        get
        {
            // Operations whose UniqueId matches either hardcoded excluded-from-inventory or
            // included-in-inventory id are shown by name alone; this check runs before
            // FormatedSign is read, so those two operations never reach the exception for an
            // unsupported sign.
            if (UniqueId == Common.HardcodedCollections.InventoryOperationExcludedFromInventory ||
                UniqueId == Common.HardcodedCollections.InventoryOperationIncludedInInventory)
            {
                return Name.Current;
            }

            // Every other operation gets its sign in parentheses before the name: Sign Minus with
            // Name.Current "Loss" yields "(-) Loss", and Sign Equal with "Count" yields "(=)
            // Count".
            return "(" + FormatedSign + ") " + Name.Current;
        }
    }
}

#endregion

#region InventoryHistoryDataContract

/// <summary>
/// Defines Inventory History
/// </summary>
[DataContract]
public class InventoryHistoryDataContract : CdmDataContractBase
{
    /// <summary>
    /// Links the history entry to its inventory record; the id is tagged with the custom
    /// NonEmptyGuid and RecordMeaningful attributes from the validator and attribute namespaces.
    /// </summary>
    [DataMember, NonEmptyGuid, RecordMeaningful]
    public Guid InventoryUniqueId { get; set; }

    /// <summary>
    /// EnumValueExists applies to the pack size level, and Display takes the field label "Level"
    /// from the InventoryHistoryDataContractRes resources rather than from the property name.
    /// </summary>
    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "Level"), EnumValueExists]
    public PackSizeLevel PackSizeLevel { get; set; }

    /// <summary>
    /// Holds the full operation contract rather than just its id, so code holding a history entry
    /// can read FormatedName on it directly.
    /// </summary>
    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "InventoryOperation")]
    public CdmInventoryOperationSupportedDataContract InventoryOperation { get; set; }

    /// <summary>
    /// PackSizeQuantity, Quantity and QuantityMoved are independent decimals; none of them is
    /// derived from the others in this type.
    /// </summary>
    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "PackSizeQuantity")]
    public decimal PackSizeQuantity { get; set; }

    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "Quantity")]
    public decimal Quantity { get; set; }

    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "QuantityMoved")]
    public decimal QuantityMoved { get; set; }

    /// <summary>
    /// StringLength caps Comment at 250 characters and reports a longer value with the
    /// Comment_MaximumLength resource message; a null comment passes, because StringLengthAttribute
    /// treats null as valid.
    /// </summary>
    [DataMember, StringLength(250,
        ErrorMessageResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        ErrorMessageResourceName = "Comment_MaximumLength"),
    Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "Comment")]
    public String Comment { get; set; }

    /// <summary>
    /// RxNumber and TxNumber are nullable 64-bit numbers, so a movement with no such number can
    /// leave them null.
    /// </summary>
    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "RxNumber")]
    public Int64? RxNumber { get; set; }

    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "TxNumber")]
    public Int64? TxNumber { get; set; }

    /// <summary>
    /// The before and after on-hand quantities are nullable and stored independently; this type
    /// does not relate them to QuantityMoved.
    /// </summary>
    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "QtyOnHandBeforeMovement")]
    public decimal? QtyOnHandBeforeMovement { get; set; }

    [DataMember, Display(ResourceType = typeof(Resources.CDM.InventoryHistoryDataContractRes),
        Name = "QtyOnHandAfterMovement")]
    public decimal? QtyOnHandAfterMovement { get; set; }
}

#endregion

#region InventoryManageableDataContract

/// <summary>
/// Reports for one inventory record whether it is managed and, optionally, its quantity on hand.
/// </summary>
[DataContract]
public class InventoryManageableDataContract
{
    [DataMember]
    public Guid InventoryUniqueId { get; set; }

    [DataMember]
    public Boolean Managed { get; set; }

    /// <summary>
    /// Nullable, so the quantity can be omitted; the contract does not tie its presence to the
    /// Managed flag.
    /// </summary>
    [DataMember]
    public decimal? QtyOnHand { get; set; }
}

#endregion

#region ReadInventoryHistoryCriteriaDataContract

/// <summary>
/// Defines Inventory History: History with search
/// </summary>
[DataContract]
public class ReadInventoryHistoryCriteriaDataContract
{
    /// <summary>
    /// Start date 
    /// </summary>
    [DataMember]
    public DateTime StartDate { get; set; }

    /// <summary>
    /// End date 
    /// </summary>
    [DataMember]
    public DateTime EndDate { get; set; }

    /// <summary>
    /// Kind of filter for a product.
    /// </summary>
    [DataMember]
    public Guid[] Products { get; set; }

    /// <summary>
    /// Kind of filter for a ingredient in product.
    /// </summary>
    [DataMember]
    public Guid[] Ingredients { get; set; }

    /// <summary>
    /// Kind of filter for a Manufacturers in product.
    /// </summary>
    [DataMember]
    public Guid[] Manufacturers { get; set; }

    /// <summary>
    /// Each Guid array here is a filter list; none is marked Required, so null and empty arrays are
    /// both legal values and their meaning is decided by the query that reads them.
    /// </summary>
    [DataMember]
    public Guid[] Suppliers { get; set; }

    /// <summary>
    ///Kind of filter for an inventory operation
    /// </summary>
    [DataMember]
    public CdmInventoryOperationSupportedDataContract InventoryOperation { get; set; }

    /// <summary>
    /// LegalStatuses filters by StandardLegalStatus values and follows the same array convention as
    /// the Guid filters above.
    /// </summary>
    [DataMember]
    public StandardLegalStatus[] LegalStatuses { get; set; }

    /// <summary>
    /// Chooses the sort order of the report rows through an InventoryHistoryReportOrderBy value.
    /// </summary>
    [DataMember]
    public InventoryHistoryReportOrderBy OrderBy { get; set; }

    /// <summary>
    /// A missing value deserializes to false, since the member is not marked as required.
    /// </summary>
    [DataMember]
    public Boolean ExcludedRxMovement { get; set; }

}

#endregion

#region ReadInventoryHistoryResultDataContract
/// <summary>
/// Defines Inventory History
/// </summary>
[DataContract]
public class ReadInventoryHistoryResultDataContract
{
    /// <summary>
    /// One flattened report row: product, supplier, manufacturer and user details arrive as plain
    /// strings rather than as ids or nested contracts.
    /// </summary>
    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string Din { get; set; }

    [DataMember]
    public string ProductName { get; set; }

    [DataMember]
    public string ProductStrength { get; set; }

    [DataMember]
    public string FormName { get; set; }

    [DataMember]
    public decimal QuantityMoved { get; set; }

    [DataMember]
    public decimal PackSizeQuantity { get; set; }

    [DataMember]
    public string SupplierCode { get; set; }

    [DataMember]
    public string ManufacturerName { get; set; }

    [DataMember]
    public string Upc { get; set; }

    [DataMember]
    public String Comment { get; set; }

    [DataMember]
    public String UserName { get; set; }

    /// <summary>
    /// Operation is the only nested contract in the row, so report code can call its FormatedName
    /// to show the signed operation label.
    /// </summary>
    [DataMember]
    public CdmInventoryOperationSupportedDataContract Operation { get; set; }

    [DataMember]
    public Int64? RxNumber { get; set; }

    [DataMember]
    public Int64? TxNumber { get; set; }

    [DataMember]
    public string UnitName { get; set; }

    /// <summary>
    /// Mirrors the nullable before and after quantities of InventoryHistoryDataContract, letting a
    /// report row show stock levels around each movement.
    /// </summary>
    [DataMember]
    public decimal? QtyOnHandBeforeMovement { get; set; }

    [DataMember]
    public decimal? QtyOnHandAfterMovement { get; set; }
}

#endregion

#endregion

#region Application User

#region ApplicationUserCreationResultDataContract

/// <summary>
/// Defini le résultat de la création d'un utilisateur
/// </summary>
public class ApplicationUserCreationResultDataContract : DataContractBase
{
    /// <summary>
    /// Leaves Password null; inherited fields hold whatever the base parameterless constructor
    /// sets.
    /// </summary>
    public ApplicationUserCreationResultDataContract()
    {
        
    }

    /// <summary>
    /// Builds the result from an existing contract: the source is passed to the base constructor
    /// for the inherited fields, then the temporary password is attached.
    /// </summary>
    public ApplicationUserCreationResultDataContract(DataContractBase dataContract, string password) : base(dataContract)
    {
        Password = password;
    }

    /// <summary>
    /// Mot de passe temporaire généré pour l'utilisateur
    /// </summary>
    [DataMember]
    public string Password { get; set; }
}

#endregion

#endregion

#region Authentification
#region AuthentificationAccountDataContract
/// <summary>
/// Contrat qui permet de retourner le résultat de la requete Check
/// Cette requete permet d'avoir les informations nécessaires pour créer un compte authentification
/// </summary>
[DataContract]
public class AuthentificationAccountDataContract
{
    /// <summary>
    /// All four values are plain strings with no validation attributes, so null or empty values
    /// pass through unchanged.
    /// </summary>
    [DataMember]
    public String Login { get; set; }

    [DataMember]
    public String LastName { get; set; } //Nom de famille de l'utilisateur dans le tenant, pour CYVIVEX

    [DataMember]
    public String FirstName { get; set; } //Prénom de l'utilisateur dans le tenant, pour CYVIVEX

    [DataMember]
    public String Email { get; set; }
}
#endregion
#endregion

#region AdjudicatorConfiguration

#region AdjudicatorConfigurationDataContract

/// <summary>
/// Defines an Adjudicator Configuration
/// </summary>
[DataContract]
public class AdjudicatorConfigurationDataContract : CdmDataContractBase, ICloneable
{
    /// <summary>
    /// Assureur
    /// </summary>
    [DataMember, NonEmptyGuid]
    [StandardImportField(Aliases = new[] { "ThirdParty" }, AttributeNameForValue = new[] { "UniqueId" })]
    public Guid ThirdPartyUniqueId { get; set; }

    /// <summary>
    /// Province
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes), Name = "Province"),
     EnumValueExists]
    [StandardImportField]
    public EnumCanadaProvince Province { get; set; }

    /// <summary>
    /// Type d'entente
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "AgreementType"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAgreementType AgreementType { get; set; }

    /// <summary>
    /// Numéro de l'assureur
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes), Name = "Bin"),
     StringLength(6,
         MinimumLength = 6,
         ErrorMessageResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         ErrorMessageResourceName = "BinLen")]
    [StandardImportField]
    public string Bin { get; set; }

    /// <summary>
    /// Electronic Summary Carrier Id
    /// </summary>
    [DataMember, Display(
      ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
      Name = "ElectronicSummaryCarrierId"), StringLength(2, ErrorMessageResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes), ErrorMessageResourceName =
                   "ElectronicSummaryCarrierIdLen")]
    [StandardImportField]
    public string ElectronicSummaryCarrierId { get; set; }

    /// <summary>
    /// Electronic Summary Group Number
    /// </summary>
    [DataMember, Display(
      ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
      Name = "ElectronicSummaryGroupNumber"), StringLength(10, ErrorMessageResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes), ErrorMessageResourceName =
                   "ElectronicSummaryGroupNumberLen")]
    [StandardImportField]
    public string ElectronicSummaryGroupNumber { get; set; }

    /// <summary>
    /// Electronic Summary Active Device Id
    /// </summary>
    [DataMember, Display(
      ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
      Name = "ElectronicSummaryActiveDeviceId"), StringLength(8, ErrorMessageResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes), ErrorMessageResourceName =
                   "ElectronicSummaryActiveDeviceIdLen")]
    [StandardImportField]
    public string ElectronicSummaryActiveDeviceId { get; set; }

    /// <summary>
    /// Jours de consevation du projet differé avant exportation
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "DaysBeforeArchivingDiffered")]
    [StandardImportField]
    public short DaysBeforeArchivingDiffered { get; set; }

    /// <summary>
    /// Jours de consevation du projet temps reele avant exportation
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "DaysBeforeArchivingRealTime")]
    [StandardImportField]
    public short DaysBeforeArchivingRealTime { get; set; }

    /// <summary>
    /// Champ cpha du montant du médicament
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "DrugCostField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountCphaField DrugCostField { get; set; }

    /// <summary>
    /// Champ cpha du montant de la marge
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "MarkupField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountCphaField MarkupField { get; set; }

    /// <summary>
    /// Champ cpha du montant des honoraires
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "FeeField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountCphaField FeeField { get; set; }

    /// <summary>
    /// Champ cpha du montant des honoraires de compounding
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "CompoundFeeField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountCphaField CompoundFeeField { get; set; }

    /// <summary>
    /// Champ cpha du spécial
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "SpecialFeeField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountCphaField SpecialFeeField { get; set; }

    /// <summary>
    /// Champ cpha du montant demandé
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "AmountClaimedField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorAmountClaimedCphaField AmountClaimedField { get; set; }

    /// <summary>
    /// Champ cpha du numéro d'établissement
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "InstitutionNumberField"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorInstitutionCphaField InstitutionNumberField { get; set; }

    /// <summary>
    /// Synchro montant du medicament
    /// </summary>
    [DataMember,
    Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
        Name = "DrugCostSynchro")]
    [StandardImportField]
    public bool DrugCostSynchro { get; set; }

    /// <summary>
    /// Synchro montant de la marge
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "MarkupSynchro")]
    [StandardImportField]
    public bool MarkupSynchro { get; set; }

    /// <summary>
    /// Synchro montant des honoraires
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "FeeSynchro")]
    [StandardImportField]
    public bool FeeSynchro { get; set; }

    /// <summary>
    /// Synchro montant des honoraires de compounding
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "CompoundFeeSynchro")]
    [StandardImportField]
    public bool CompoundFeeSynchro { get; set; }

    /// <summary>
    /// Synchro montant du spécial
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "SpecialFeeSynchro")]
    [StandardImportField]
    public bool SpecialFeeSynchro { get; set; }

    /// <summary>
    /// Envoyer les infos des ingrédients de compounding canadien
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "SendCompoundIngredient")]
    [StandardImportField]
    public bool SendCompoundIngredient { get; set; }

    /// <summary>
    /// Plafond negocié
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "NegotiatedCeiling")]
    [StandardImportField]
    public decimal? NegotiatedCeiling { get; set; }

    /// <summary>
    /// Marge negociée
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "NegotiatedMarkup")]
    [StandardImportField]
    public decimal? NegotiatedMarkup { get; set; }

    /// <summary>
    /// Tous les produits sont couverts
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "AllProductsCovered")]
    [StandardImportField]
    public bool AllProductsCovered { get; set; }

    /// <summary>
    /// Montant COB ajusté
    /// </summary>
    [DataMember,
   Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
       Name = "CobAmountAdjusted")]
    [StandardImportField]
    public bool CobAmountAdjusted { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    [DataMember,
     Display(ResourceType = typeof(Resources.CDM.AdjudicatorConfigurationDataContractRes),
         Name = "Type"), EnumValueExists]
    [StandardImportField]
    public AdjudicatorType Type { get; set; }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // Builds a new instance with every configuration property and the inherited Deleted flag
        // copied across; each value is a Guid, enum, bool, short, nullable decimal or immutable
        // string, so source and copy share no mutable state and editing one leaves the other
        // unchanged. The result is typed as object, as ICloneable requires, so callers cast it
        // back to AdjudicatorConfigurationDataContract.
        return new AdjudicatorConfigurationDataContract
        {
            ThirdPartyUniqueId = ThirdPartyUniqueId,
            Province = Province,
            AgreementType = AgreementType,
            Bin = Bin,
            ElectronicSummaryCarrierId = ElectronicSummaryCarrierId,
            ElectronicSummaryGroupNumber = ElectronicSummaryGroupNumber,
            ElectronicSummaryActiveDeviceId = ElectronicSummaryActiveDeviceId,
            DaysBeforeArchivingDiffered = DaysBeforeArchivingDiffered,
            DaysBeforeArchivingRealTime = DaysBeforeArchivingRealTime,
            DrugCostField = DrugCostField,
            MarkupField = MarkupField,
            FeeField = FeeField,
            CompoundFeeField = CompoundFeeField,
            SpecialFeeField = SpecialFeeField,
            AmountClaimedField = AmountClaimedField,
            InstitutionNumberField = InstitutionNumberField,
            DrugCostSynchro = DrugCostSynchro,
            MarkupSynchro = MarkupSynchro,
            FeeSynchro = FeeSynchro,
            CompoundFeeSynchro = CompoundFeeSynchro,
            SpecialFeeSynchro = SpecialFeeSynchro,
            SendCompoundIngredient = SendCompoundIngredient,
            NegotiatedCeiling = NegotiatedCeiling,
            NegotiatedMarkup = NegotiatedMarkup,
            AllProductsCovered = AllProductsCovered,
            CobAmountAdjusted = CobAmountAdjusted,
            Type = Type,
            Deleted = Deleted
        };
    }
}

#endregion

#endregion

#region Application Node

#region ApplicationNodeTenantsDataContract

/// <summary>
/// Defines an ApplicationNode
/// </summary>
[DataContract]
public class ApplicationNodeTenantsDataContract : ApplicationNodeDataContract
{
    /// <summary>
    /// Tenants is typed as the base DataContractBase, so a serializer only handles derived tenant
    /// types in this list when they are declared as known types.
    /// </summary>
    [DataMember]
    public List<DataContractBase> Tenants { get; set; }
}

#endregion

#region ApplicationNodeDataContract

/// <summary>
/// Defines an ApplicationNode
/// </summary>
[DataContract]
public class ApplicationNodeDataContract : DataContractBase, ICloneable
{
    /// <summary>
    /// ComputerName
    /// </summary>
    [DataMember,
     Required(ErrorMessageResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes),
         ErrorMessageResourceName = "ComputerName_Required")]
    [StringLength(15,
         ErrorMessageResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes),
         ErrorMessageResourceName = "ComputerName_MaximumLength")]
    [Display(ResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes), Name = "ComputerName")]
    public string ComputerName { get; set; }

    /// <summary>
    /// HostName
    /// </summary>
    [DataMember,
    StringLength(255,
         ErrorMessageResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes),
         ErrorMessageResourceName = "HostName_MaximumLength")]
    [Display(ResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes), Name = "HostName")]
    public string HostName { get; set; }


    /// <summary>
    /// WorkflowServer shares the 255-character ceiling of HostName but has no Required attribute,
    /// so it may be null.
    /// </summary>
    [DataMember,
     StringLength(255,
         ErrorMessageResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes),
         ErrorMessageResourceName = "WorkflowServer_MaximumLength")]
    [Display(ResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes), Name = "WorkflowServer")]
    public string WorkflowServer { get; set; }

    /// <summary>
    /// IsOnline
    /// </summary>
    [DataMember]
    [Display(ResourceType = typeof(Resources.CDM.ApplicationNodeDataContractRes), Name = "IsOnline")]
    public bool IsOnline { get; set; }

    #region Clone object

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // Copies the identity and node fields into a new object; all are value types or immutable
        // strings, so the copy shares nothing mutable with the source. The new object is always
        // the base type, so cloning an ApplicationNodeTenantsDataContract returns a node without
        // its Tenants list.
        return new ApplicationNodeDataContract
        {
            Id = Id,
            UniqueId = UniqueId,
            HostName = HostName,
            ComputerName = ComputerName,
            WorkflowServer = WorkflowServer,
            IsOnline = IsOnline
        };
    }
    #endregion

}

#endregion

#endregion

}

#endregion
