/*
 * Translates configuration values between their stored string form and typed objects. Convert
 * picks a parser by FormatType: enums, integers, booleans, decimals, Guids and cultures are
 * parsed, several settings become data contracts built from the string or deserialized with
 * DataContractSerializerHelper or Newtonsoft.Json, and any unlisted type returns the string as is.
 * ConvertBack turns such an object back into a string, writing selected enums as their integer
 * value, data contracts through their own database form or serializer, and everything else with
 * ToString. ConvertEnum and ConvertBackEnum do the same for an enum type known only at run time.
 * Failed parses mostly fall back to a default value rather than throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Authentication;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.PharmacyLink;

using Newtonsoft.Json;

namespace Infrastructure.Common.Converter
{
	public static class FormatTypeConverter
	{
		/// <summary>
		/// Text stored for a NullableInt setting to mean it has no value. Only the NullableInt
		/// branch of Convert compares against it, with case-sensitive equality, so "null" or "NULL"
		/// fall through to int.TryParse, which fails, and also end as null.
		/// </summary>
		private const string NullConfigurationValue = "Null";
		/// <summary>
		/// Converts the given value in arg to his real type (based on the configType .. eg:  string => bool, string => guid ...).
		/// </summary>
		/// <param name="formatType">Configuration type.</param>
		/// <param name="value">The value to convert in a formatType.</param>
		/// <returns>
		/// If the configType is a known type than the value it'll return the converted value.
		/// If the configType is unknown (aka In our case, a string .. we don't have to convert it) we just return the value received in argument.
		/// </returns>
		public static object Convert(FormatType formatType, string value)
		{
			// Each enum branch uses the generic Enum.TryParse without ignoreCase. Names must match
			// case exactly. A numeric string is also accepted even when no member has that value,
			// so "17" yields the value 17. A null, empty or unknown text yields the enum's zero
			// value instead of an error, so an unparsable setting and one set to the zero member
			// give the same result.
			switch (formatType)
			{
				case FormatType.EnumPriceType:
					PriceType priceType;
					Enum.TryParse(value, out priceType);
					return priceType;
				case FormatType.EnumProvince:
					EnumCanadaProvince canadaProvince;
					Enum.TryParse(value, out canadaProvince);
					return canadaProvince;
				// All these settings are plain integers parsed with the current culture. A failure
				// or an out-of-range number such as "3000000000" gives 0, so a 0 result can also
				// mean the text was invalid.
				case FormatType.Int:
				case FormatType.PharmacyLinkWaitTime:
				case FormatType.PharmacyLinkDueTime:
				case FormatType.PharmacyLinkExpirationTime:
				case FormatType.MinimumPatientAge:
				case FormatType.MaximumPatientAge:
				case FormatType.MaximumLockTime: // This will retrun 0 if fail to convert. Validation should be done else where.
				case FormatType.MaximumPost:
				case FormatType.MaximumPatientAgeForSecondLevelRegistration:
				case FormatType.PharmacyLinkMaximumRefillForPrescriptionWithNarcoticRx:
				case FormatType.PrimaryServicesSort:
				case FormatType.PharmacyLinkWeeksAhead:
				case FormatType.DrugUsageEvaluationServicesSort:
				case FormatType.AppointmentStartPosition:
				case FormatType.MultidoseRemainingDays:
					int intValue;
					int.TryParse(value, out intValue);
					return intValue;
				// bool.TryParse accepts only "True" or "False", ignoring case and surrounding
				// spaces; "1", "yes" or an empty value all give false.
				case FormatType.Bool:
					bool checkboxValue;
					bool.TryParse(value, out checkboxValue);
					return checkboxValue;
				case FormatType.CultureInfo:
					// Unlike most branches this one can throw. GetCultureInfo raises
					// ArgumentNullException for null and CultureNotFoundException for a name the
					// platform does not recognize. On success it returns a cached read-only
					// instance.
					return CultureInfo.GetCultureInfo(value);
				case FormatType.Decimal:
					// Commas are turned into dots before parsing with a dot decimal separator, so
					// "12,5" and "12.5" both give 12.5 whatever the machine culture. A comma is
					// never treated as a thousands separator, so "1,234" becomes 1.234. Null,
					// blank or unparsable text gives 0.
					string decimalString = value;
					if (!string.IsNullOrWhiteSpace(decimalString))
					{
						// This also reads back decimals that ConvertBack's default branch wrote
						// with ToString under a culture whose decimal separator is a comma.
						decimalString = decimalString.Replace(',', '.');
					}
					decimal decimalVal;
					// NumberStyles.Any allows signs, spaces, parentheses and exponent notation, so
					// "(3.5)" parses as -3.5 and "1e2" as 100.
					decimal.TryParse(decimalString, NumberStyles.Any, new NumberFormatInfo { NumberDecimalSeparator = "." }, out decimalVal);
					return decimalVal;
				case FormatType.EnumLabelAutomaticPreviewType:
					LabelAutomaticPreviewType enumVal;
					Enum.TryParse(value, out enumVal);
					return enumVal;
				case FormatType.EnumCounsellingSheetAutomaticPreviewType:
					CounsellingSheetAutomaticPreviewType counsellingSheetType;
					Enum.TryParse(value, out counsellingSheetType);
					return counsellingSheetType;
				case FormatType.EnumFilingCardPrintOption:
					FilingCardPrintOptionType filingCardPrintOption;
					Enum.TryParse(value, out filingCardPrintOption);
					return filingCardPrintOption;
				case FormatType.EnumNarcoticsRxFilingCardPrintOption:
					NarcoticsRxFilingCardPrintOptionType narcoticsFilingCardPrintOption;
					Enum.TryParse(value, out narcoticsFilingCardPrintOption);
					return narcoticsFilingCardPrintOption;
				// A malformed or null value yields default(Guid) rather than an error. TryParse
				// accepts the usual Guid formats, with or without braces and hyphens.
				case FormatType.Guid:
					Guid parsedGuid;
					Guid.TryParse(value, out parsedGuid);
					return parsedGuid;
				case FormatType.OnDemandServiceActivation:
					OnDemandService onDemandService;
					Enum.TryParse(value, out onDemandService);
					return onDemandService;
				case FormatType.OnDemandServiceActivationWombat:
					OnDemandServiceWombat onDemandServiceWombat;
					Enum.TryParse(value, out onDemandServiceWombat);
					return onDemandServiceWombat;
				case FormatType.EnumAbilityToWaive:
					AbilityToWaive abilityToWaive;
					Enum.TryParse(value, out abilityToWaive);
					return abilityToWaive;
				case FormatType.EnumBarCodeType:
					BarCodeType barCodeType;
					Enum.TryParse(value, out barCodeType);
					return barCodeType;
				case FormatType.RxDisplaySummary:
					RxDisplaySummary rxDisplaySummary;
					Enum.TryParse(value, out rxDisplaySummary);
					return rxDisplaySummary;
				case FormatType.ServicePickupOptions:
					ServicePickupOptions servicePickupOptions;
					Enum.TryParse(value, out servicePickupOptions);
					return servicePickupOptions;
				case FormatType.CompliancePackActivations:
					// Parsing is delegated to CompliancePackSupportedPrintingFormatsConverter,
					// whose other overload is used by ConvertBack to write the value back.
					return CompliancePackSupportedPrintingFormatsConverter.Convert(value);
				case FormatType.StringDataContract:
					// Null or empty text gives a new default instance without calling the
					// deserializer. The same pattern is used for HoaCalendarDefinition,
					// StoreHoursOfOperation and PharmacyLinkDueDateConfiguration.
					if (string.IsNullOrEmpty(value))
					{
						return new StringDataContract();
					}
					return DataContractSerializerHelper.DeserializeFromString<StringDataContract>(value);
				case FormatType.GlobalBillingState:
					GlobalBillingState globalBillingState;
					Enum.TryParse(value, out globalBillingState);
					return globalBillingState;
				case FormatType.AskForRefillNarcotic:
					AskForRefillNarcotic narcoticAskForRefill;
					Enum.TryParse(value, out narcoticAskForRefill);
					return narcoticAskForRefill;
				case FormatType.RxCreationFocusField:
					RxCreationFocusField rxCreationFocusField;
					Enum.TryParse(value, out rxCreationFocusField);
					return rxCreationFocusField;
				case FormatType.StopRxWhenCopyingRx:
					StopRxWhenCopyingRx stopRxWhenCopyingRx;
					Enum.TryParse(value, out stopRxWhenCopyingRx);
					return stopRxWhenCopyingRx;
				case FormatType.DefaultTransferOutMode:
					DefaultTransferOutMode defaultTransferOutMode;
					Enum.TryParse(value, out defaultTransferOutMode);
					return defaultTransferOutMode;
				case FormatType.ConversionProduct:
					ConversionProduct conversionProduct;
					Enum.TryParse(value, out conversionProduct);
					return conversionProduct;
				case FormatType.SortingOptions:
					SortingOptions sortingOptions;
					Enum.TryParse(value, out sortingOptions);
					return sortingOptions;
				case FormatType.QuickSelectionOptionsActivation:
					QuickSelectionOptionsActivation quickSelectionOptionsActivation;
					Enum.TryParse(value, out quickSelectionOptionsActivation);
					return quickSelectionOptionsActivation;
				case FormatType.StorageType:
					StorageType storageType;
					Enum.TryParse(value, out storageType);
					return storageType;
				case FormatType.EnumFaxType:
					FaxType faxType;
					Enum.TryParse(value, out faxType);
					return faxType;
				case FormatType.CopyRxNotes:
					CopyRxNotesType copyRxNotesType;
					Enum.TryParse(value, out copyRxNotesType);
					return copyRxNotesType;
				case FormatType.DurStopProcess:
					DurStopProcess durStopProcess;
					Enum.TryParse(value, out durStopProcess);
					return durStopProcess;
				case FormatType.RxLabelTemplate:
					LabelTemplateType LabelTemplateType;
					Enum.TryParse(value, out LabelTemplateType);
					return LabelTemplateType;
				case FormatType.FullNameFormat:
					FullNameFormat fullNameFormat;
					Enum.TryParse(value, out fullNameFormat);
					return fullNameFormat;
				case FormatType.RemainingDaysCalculation:
					RemainingDaysCalculation remainingDaysCalculation;
					Enum.TryParse(value, out remainingDaysCalculation);
					return remainingDaysCalculation;
				case FormatType.MissingRxEntryValidationSignOff:
					// The data contract is built from the raw string by its constructor, and
					// ConvertBack writes it back with ToDatabaseValue. CompliancePackFee,
					// PharmacyLinkSendDeferredRx and MissingContentContainerValidationSignOff
					// follow the same pairing.
					return new IndicatorRxEntryValidationSignOffDataContract(value);
				case FormatType.ReceiptBreakdownLaw92:
					ReceiptBreakdownLaw92 receiptBreakdownLaw92;
					Enum.TryParse(value, out receiptBreakdownLaw92);
					return receiptBreakdownLaw92;
				case FormatType.TorsaTroEnrollmentMethod:
					TorsaTroEnrollmentMethodType TorsaTroEnrollmentMethodType;
					Enum.TryParse(value, out TorsaTroEnrollmentMethodType);
					return TorsaTroEnrollmentMethodType;
				case FormatType.FaxNumberPrintingConfiguration:
					PrintFaxNumberOnDocument printFaxNumberOnDocument;
					Enum.TryParse(value, out printFaxNumberOnDocument);
					return printFaxNumberOnDocument;
				case FormatType.DsqMessageVersion:
					DsqMessageVersion dsqMessageVersion;
					Enum.TryParse(value, out dsqMessageVersion);
					return dsqMessageVersion;
				case FormatType.AutomaticPrintOrPreviewOption:
					AutomaticPrintOrPreviewOption automaticPrintOrPreviewOption;
					Enum.TryParse(value, out automaticPrintOrPreviewOption);
					return automaticPrintOrPreviewOption;
				case FormatType.PrintReceiptLinkedToAccountReceivableOption:
					PrintReceiptLinkedToAccountReceivableOption printReceiptLinkedToAccountReceivableOption;
					Enum.TryParse(value, out printReceiptLinkedToAccountReceivableOption);
					return printReceiptLinkedToAccountReceivableOption;
				// SslProtocols is a flags enum, so a comma-separated list such as "Tls11, Tls12"
				// is combined into one value by Enum.TryParse.
				case FormatType.SslProtocols:
					SslProtocols sslProtocols;
					Enum.TryParse(value, out sslProtocols);
					return sslProtocols;
				case FormatType.PrintFormat:
					PrintFormat printFormat;
					Enum.TryParse(value, out printFormat);
					return printFormat;
				case FormatType.EnumDeliveryReceiptPrintingOption:
					DeliveryReceiptPrintingOptions deliveryReceiptPrintingOptions;
					Enum.TryParse(value, out deliveryReceiptPrintingOptions);
					return deliveryReceiptPrintingOptions;
				case FormatType.EnumExperimentalModule:
					ExperimentalModule experimentalModule;
					Enum.TryParse(value, out experimentalModule);
					return experimentalModule;
				case FormatType.ProductsPriorityNotifications:
					ProductsPriorityNotifications productsPriorityNotifications;
					Enum.TryParse(value, out productsPriorityNotifications);
					return productsPriorityNotifications;
				// Parsed the same way as the Guid format type; malformed text gives default(Guid).
				case FormatType.ProfessionalServiceConfigurationId:
					Guid guid;
					Guid.TryParse(value, out guid);
					return guid;
				case FormatType.HoaCalendarDefinition:
					if (string.IsNullOrEmpty(value))
					{
						return new HoaCalendarDefinitionDataContract();
					}

					return DataContractSerializerHelper.DeserializeFromString<HoaCalendarDefinitionDataContract>(value);
				case FormatType.TransferOutNarcoticControlledAction:
					TransferOutNarcoticControlledAction transferOutNarcoticControlledAction;
					Enum.TryParse(value, out transferOutNarcoticControlledAction);
					return transferOutNarcoticControlledAction;
				case FormatType.CompliancePackFee:
					return new CompliancePackFeeDataContract(value);
				case FormatType.EnumDurationPeriod:
					DurationPeriod durationPeriod;
					Enum.TryParse(value, out durationPeriod);
					return durationPeriod;
				case FormatType.EnumProductsToOrderManagement:
					ProductsToOrderManagement productsToOrderManagement;
					Enum.TryParse(value, out productsToOrderManagement);
					return productsToOrderManagement;
				case FormatType.EnumIncludeNewPrescriptionSynchronizationProgram:
					IncludeNewPrescriptionSynchronizationProgram includeNewProgram;
					Enum.TryParse(value, out includeNewProgram);
					return includeNewProgram;
				case FormatType.EnumRefillPickUpSMSNotification:
					RefillPickUpNotification refillPickUpNotification;
					Enum.TryParse(value, out refillPickUpNotification);
					return refillPickUpNotification;
				case FormatType.EnumAutomaticPostdatedReceiptPrintingOptions:
					AutomaticPostdatedReceiptPrintingOptions automaticPostdatedReceiptPrintingOptions;
					Enum.TryParse(value, out automaticPostdatedReceiptPrintingOptions);
					return automaticPostdatedReceiptPrintingOptions;
				case FormatType.EnumSMSSendOnSignOffStep:
					NotificationSendOnSignOffStep notificationSendOnSignOffStep;
					Enum.TryParse(value, out notificationSendOnSignOffStep);
					return notificationSendOnSignOffStep;
				case FormatType.EnumPostdatedInventoryOptions:
					PostdatedInventoryOptions postdatedInventoryOptions;
					Enum.TryParse(value, out postdatedInventoryOptions);
					return postdatedInventoryOptions;
				case FormatType.EnumSMSDefaultMessageType:
					NotificationDefaultMessageType notificationDefaultMessageType;
					Enum.TryParse(value, out notificationDefaultMessageType);
					return notificationDefaultMessageType;
				case FormatType.EnumInChargeAppointmentReminderMethod:
					InChargeAppointmentReminderMethod inChargeAppointmentReminderMethod;
					Enum.TryParse(value, out inChargeAppointmentReminderMethod);
					return inChargeAppointmentReminderMethod;
				case FormatType.TorsaTroSynchroTenantsDistributionMode:
					TorsaTroSynchroTenantsDistributionMode torsaTroSynchroTenantsDistributionMode;
					Enum.TryParse(value, out torsaTroSynchroTenantsDistributionMode);
					return torsaTroSynchroTenantsDistributionMode;
				case FormatType.StoreHoursOfOperation:
					if (string.IsNullOrEmpty(value))
					{
						return new StoreHoursOfOperationDataContract();
					}

					// These settings are stored as JSON and read with Newtonsoft.Json.
					// HoaCalendarDefinition and StringDataContract use
					// DataContractSerializerHelper instead, and ConvertBack must use the matching
					// serializer for each.
					return JsonConvert.DeserializeObject<StoreHoursOfOperationDataContract>(value);
				case FormatType.PharmacyLinkDueDateConfiguration:
					if (string.IsNullOrEmpty(value))
					{
						return new PharmacyLinkDueDateConfigurationDataContract();
					}

					return JsonConvert.DeserializeObject<PharmacyLinkDueDateConfigurationDataContract>(value);
				case FormatType.EnumOnlinePaymentMethod:
					OnlinePaymentMethod onlinePaymentMethod;
					Enum.TryParse(value, out onlinePaymentMethod);
					return onlinePaymentMethod;
				case FormatType.EnumOnlineAppointmentRequestValidation:
					OnlineAppointmentRequestValidation onlineAppointmentRequestValidation;
					Enum.TryParse(value, out onlineAppointmentRequestValidation);
					return onlineAppointmentRequestValidation;
				case FormatType.PharmacyLinkEnablingOptions:
					PharmacyLinkEnablingOptions pharmacyLinkEnablingOptions;
					Enum.TryParse(value, out pharmacyLinkEnablingOptions);
					return pharmacyLinkEnablingOptions;
				case FormatType.PharmacyLinkEnablingOptionsSystem:
					PharmacyLinkEnablingOptionsSystem pharmacyLinkEnablingOptionsSystem;
					Enum.TryParse(value, out pharmacyLinkEnablingOptionsSystem);
					return pharmacyLinkEnablingOptionsSystem;
				case FormatType.AllowedAppointmentCommunicationMethods:
					AllowedAppointmentCommunicationMethods allowedAppointmentCommunicationMethods;
					Enum.TryParse(value, out allowedAppointmentCommunicationMethods);
					return allowedAppointmentCommunicationMethods;
				// Unlike Int, this case can express "no value". Null, blank, the "Null" marker and
				// unparsable or overflowing text all return null, while "42" returns a boxed 42.
				case FormatType.NullableInt:
					if (!string.IsNullOrWhiteSpace(value))
					{
						if (value == NullConfigurationValue)
						{
							return null;
						}
						int intParsedValue;
						if (int.TryParse(value, out intParsedValue))
						{
							return intParsedValue;
						}
					}
					return null;
				case FormatType.EnumRxSortingOrder:
					RxSortingOrder rxSortingOrder;
					Enum.TryParse(value, out rxSortingOrder);
					return rxSortingOrder;
				case FormatType.QuickDateFilter:
					QuickDateFilter quickDateFilter;
					Enum.TryParse(value, out quickDateFilter);
					return quickDateFilter;
				case FormatType.EnumProfessionalServiceTimeOfDisplayingFinalDocument:
					ProfessionalServiceTimeOfDisplayingFinalDocument professionalServiceTimeOfDisplayingFinalDocument;
					Enum.TryParse(value, out professionalServiceTimeOfDisplayingFinalDocument);
					return professionalServiceTimeOfDisplayingFinalDocument;
				case FormatType.EnumFtpEncoding:
					FtpEncoding ftpEncoding;
					Enum.TryParse(value, out ftpEncoding);
					return ftpEncoding;
				case FormatType.PharmacyLinkSendDeferredRx:
					return new PharmacyLinkSendDeferredRxDataContract(value);
				case FormatType.EnumProfessionalServiceSaveAutomaticallyRxGenerated:
					ProfessionalServiceSaveAutomaticallyRxGenerated professionalServiceSaveAutomaticallyRxGenerated;
					Enum.TryParse(value, out professionalServiceSaveAutomaticallyRxGenerated);
					return professionalServiceSaveAutomaticallyRxGenerated;
				case FormatType.EnumWorkOrderDeliveryFormPrintingFormat:
					WorkOrderDeliveryFormPrintingFormat workOrderDeliveryFormPrintingFormat;
					Enum.TryParse(value, out workOrderDeliveryFormPrintingFormat);
					return workOrderDeliveryFormPrintingFormat;
				case FormatType.EnumTabStopField:
					TabStopField tabStopField;
					Enum.TryParse(value, out tabStopField);
					return tabStopField;
				case FormatType.EnumVigilanceSessionKeyCacheType:
					VigilanceSessionKeyCacheType vigilanceSessionKeyCacheType;
					Enum.TryParse(value, out vigilanceSessionKeyCacheType);
					return vigilanceSessionKeyCacheType;
				case FormatType.EnumDashboardDisplay:
					DashboardDisplay dashboardDisplay;
					Enum.TryParse(value, out dashboardDisplay);
					return dashboardDisplay;
				case FormatType.EnumNotCoveredAmountRxDisplay:
					NotCoveredAmountRxDisplay notCoveredAmountRxDisplay;
					Enum.TryParse(value, out notCoveredAmountRxDisplay);
					return notCoveredAmountRxDisplay;
				case FormatType.EnumDeliveryRouteTypeActivation:
					DeliveryRouteTypeActivation deliveryRouteTypeActivation;
					Enum.TryParse(value, out deliveryRouteTypeActivation);
					return deliveryRouteTypeActivation;
				case FormatType.EnumConsentOnCreateOrConsultPatient:
					ConsentOnCreateOrConsultPatient consentOnCreateOrConsultPatient;
					Enum.TryParse(value, out consentOnCreateOrConsultPatient);
					return consentOnCreateOrConsultPatient;
				case FormatType.EnumPharmacyLinkCostBreakdown:
					PharmacyLinkCostBreakdown pharmacyLinkCostBreakdown;
					Enum.TryParse(value, out pharmacyLinkCostBreakdown);
					return pharmacyLinkCostBreakdown;
				case FormatType.MissingContentContainerValidationSignOff:
					return new IndicatorContentContainerValidationSignOffDataContract(value);
				case FormatType.EnumMiddleSecondNameFormat:
					EnumMiddleSecondNameFormat enumMiddleSecondNameFormat;
					Enum.TryParse(value, out enumMiddleSecondNameFormat);
					return enumMiddleSecondNameFormat;
				case FormatType.EnumRxEntryValidationSignatureDeletionAttribute:
					RxEntryValidationSignatureDeletionAttribute rxEntryValidationSignatureDeletionAttribute;
					Enum.TryParse(value, out rxEntryValidationSignatureDeletionAttribute);
					return rxEntryValidationSignatureDeletionAttribute;
				case FormatType.EnumContentContainerValidationSignatureDeletionAttribute:
					ContentContainerValidationSignatureDeletionAttribute contentContainerValidationSignatureDeletionAttribute;
					Enum.TryParse(value, out contentContainerValidationSignatureDeletionAttribute);
					return contentContainerValidationSignatureDeletionAttribute;
				case FormatType.EnumRefillAuthorizationBarcodeLinkingMode:
					RefillAuthorizationBarcodeLinkingMode refillAuthorizationBarcodeLinkingMode;
					Enum.TryParse(value, out refillAuthorizationBarcodeLinkingMode);
					return refillAuthorizationBarcodeLinkingMode;
				case FormatType.EnumNotifyDurationAndNextQtyOnRxBecomesDeferred:
					NotifyDurationAndNextQtyOnRxBecomesDeferred notifyDurationAndNextQtyOnRxBecomesDeferred;
					Enum.TryParse(value, out notifyDurationAndNextQtyOnRxBecomesDeferred);
					return notifyDurationAndNextQtyOnRxBecomesDeferred;
			}

			// Any FormatType not handled above, including plain strings, gets the input back
			// unchanged, possibly null.
			return value;
		}

		/// <summary>
		/// Converts the back.
		/// </summary>
		/// <param name="formatType">Configuration type.</param>
		/// <param name="value">The value.</param>
		/// <returns>The value desirialize.</returns>
		public static string ConvertBack(FormatType formatType, object value)
		{
			// Checked before the switch so every branch can cast or call ToString without a null
			// check. A null setting is therefore returned as null, not as the "Null" marker.
			if (value == null)
			{
				return null;
			}

			// value is expected to be the object Convert produced for the same FormatType; a value
			// of an unrelated type makes the cast in the matching branch throw
			// InvalidCastException.
			switch (formatType)
			{
				case FormatType.OnDemandServiceActivation:
					// These enums are written as their numeric value in invariant culture, so a
					// member with value 3 becomes "3". Convert's Enum.TryParse accepts numeric
					// text, so the round trip restores the same member.
					return ((int)(OnDemandService)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.RxDisplaySummary:
					return ((int)(RxDisplaySummary)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.OnDemandServiceActivationWombat:
					return ((int)(OnDemandServiceWombat)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.CompliancePackActivations:
					return CompliancePackSupportedPrintingFormatsConverter.Convert((CompliancePackSupportedPrintingFormatsDataContract)value);
				case FormatType.FaxNumberPrintingConfiguration:
					return ((int)(PrintFaxNumberOnDocument)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.CompliancePackFee:
					return ((CompliancePackFeeDataContract)value).ToDatabaseValue();
				case FormatType.MissingRxEntryValidationSignOff:
					return ((IndicatorRxEntryValidationSignOffDataContract)value).ToDatabaseValue();
				case FormatType.StringDataContract:
				case FormatType.HoaCalendarDefinition:
					// Both go through DataContractSerializerHelper to mirror their Convert
					// branches.
					return DataContractSerializerHelper.SerializeToString(value);
				case FormatType.StoreHoursOfOperation:
				case FormatType.PharmacyLinkDueDateConfiguration:
					// Serialized with Newtonsoft.Json default settings, the counterpart of
					// JsonConvert.DeserializeObject in Convert.
					return JsonConvert.SerializeObject(value);
				case FormatType.PharmacyLinkSendDeferredRx:
					return ((PharmacyLinkSendDeferredRxDataContract)value).ToDatabaseValue();
				case FormatType.EnumDashboardDisplay:
					return ((int)(DashboardDisplay)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.MissingContentContainerValidationSignOff:
					return ((IndicatorContentContainerValidationSignOffDataContract)value).ToDatabaseValue();
				case FormatType.EnumMiddleSecondNameFormat:
					return ((int)(EnumMiddleSecondNameFormat)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.EnumRefillAuthorizationBarcodeLinkingMode:
					return ((int)(RefillAuthorizationBarcodeLinkingMode)value).ToString(CultureInfo.InvariantCulture);
				case FormatType.EnumNotifyDurationAndNextQtyOnRxBecomesDeferred:
					return ((int)(NotifyDurationAndNextQtyOnRxBecomesDeferred)value).ToString(CultureInfo.InvariantCulture);
				// Every other type relies on ToString. Enums not listed above are written by name,
				// which Convert parses back, and flags combine as "Tls11, Tls12". bool gives
				// "True" or "False". int and decimal use the current culture, and Convert's
				// comma-to-dot replacement handles that for decimals. Guid and CultureInfo give
				// text that their parsers accept.
				default:
					return value.ToString();
			}
		}

		/// <summary>
		/// Converts text to a value of an enum type known only at run time. It tries an integer
		/// first, then a member name, then the EnumStringAttribute lookup, and returns null when
		/// value is null or nothing matches.
		/// </summary>
		public static Enum ConvertEnum(Type enumType, string value)
		{
			// A null or non-enum type is rejected up front because every later step needs an enum
			// type.
			if (enumType == null || !enumType.IsEnum)
			{
				throw new ArgumentException("The enumType provided is not of an Enum type.");
			}
			if (value != null)
			{
				int intValue;
				// Integer text is mapped directly with Enum.ToObject, even when no member has that
				// value, so "99" yields the value 99. This is how the output of ConvertBackEnum is
				// read back.
				if (int.TryParse(value, out intValue))
				{
					return (Enum)Enum.ToObject(enumType, intValue);
				}

				// Names are compared after trimming and ignoring case, so " active " matches a
				// member named Active. Enum.Parse with ignoreCase then produces the member, and it
				// also ignores surrounding spaces.
				var doesEnumTypeExist = Enum.GetNames(enumType).Any(e => string.Equals(e.Trim(), value.Trim(), StringComparison.InvariantCultureIgnoreCase));
				if (doesEnumTypeExist)
				{
					return (Enum)Enum.Parse(enumType, value, true);
				}

				// Only when the enum type is marked for EnumStringAttribute support is the text
				// looked up through GetEnumValueFromString. This happens after both numeric and
				// name matching have failed.
				if (EnumStringAttribute.EnumSupportAttribute(enumType))
				{
					return EnumStringAttribute.GetEnumValueFromString(value);
				}
			}

			// Reached for null input or text that matched nothing.
			return null;
		}

		/// <summary>
		/// Converts the back enum.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The value deserialize into a string.</returns>
		public static string ConvertBackEnum(Enum value)
		{
			// Writes the enum's numeric value in invariant culture, so a member with value 5 gives
			// "5", which ConvertEnum reads back through its integer branch. Unboxing to int
			// requires an enum whose underlying type is int; any other underlying type makes it
			// throw InvalidCastException.
			return ((int)(object)value).ToString(CultureInfo.InvariantCulture);
		}
	}
}
