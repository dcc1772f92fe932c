/*
 * Turns a dispensing request into a Batch XML document for compliance-pack packaging and, from
 * that same XML, a flat list of administration records. Build first assembles the tree. A DrugList
 * comes first, with one Drug per distinct product across all patients. Then each patient gets up
 * to two PatientRxs blocks, one for single-drug bags and one for multi-drug bags, holding Rx,
 * RxItems, Dose and Administration elements expanded from the prescription's administration
 * calendar. Empty branches are pruned bottom-up as they are built. AssignNodeContent then reads
 * the finished tree back with XPath, so element names, the PatientID derivation and the date
 * format must match on both sides.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Base;
using Pharmacy.Dispensing.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.Dispensing.Pacmed.Builders
{
    /// <summary>
    /// Fills the base builder's contract: the string result is the Batch XML and the out value is
    /// the administration list. Keeps no state between calls; every node is created on the
    /// XmlDocument passed down from Build.
    /// </summary>
    public class PacmedRequestBuilder : RequestBuilderBase<PacmedInputDataContract, List<PacmedContent>>, IPacmedRequestBuilder
    {
        /// <summary>
        /// Used both to write Administration text and to parse it back in AssignNodeContent, so
        /// changing it here changes both sides together.
        /// </summary>
        const string PacmedDatetimeFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Order matters: AssignNodeContent must run after CreateNodeBatch has finished pruning,
        /// because it walks whatever Rx, Dose and Administration elements remain. messageId is not
        /// used. The returned string is the Batch element's markup only.
        /// </summary>
        public override string Build(Guid messageId, PacmedInputDataContract request, out List<PacmedContent> pacmedContents)
        {
            var xmlDocument = new XmlDocument();

            var xmlNodeBatch = CreateNodeBatch(request, xmlDocument);
            AssignNodeContent(request, xmlNodeBatch, out pacmedContents);

            return xmlNodeBatch.OuterXml;
        }

        private XmlNode CreateNodeBatch(PacmedInputDataContract request, XmlDocument xDoc)
        {
            // The Batch root carries the namespace declarations written as plain attributes;
            // DrugList is added before any patient block, so it is always the first child.
            var node = CreateNode(xDoc, "Batch", null);
            CreateAttribute(xDoc, "xmlns:drg", "http://tempuri.org/Drugs.xsd", node);
            CreateAttribute(xDoc, "xmlns:version", "0.3", node);
            CreateAttribute(xDoc, "xmlns", "http://tempuri.org/Batch.xsd", node);

            CreateNodeBatchDrugList(request, xDoc, node);
            
            // One iteration per payload entry; the same patient may produce two PatientRxs blocks,
            // the unidose one always ahead of the multidose one.
            for (var i = 0; i < request.Payload.Count; i++)
            {
                var patientIndex = i;
                var patient = request.Payload[patientIndex].Patient;
                var prescriptionServices = request.Payload[patientIndex].PrescriptionServices;


                // Materialised with ToList so the Except below compares against a fixed set.
                var prescriptionServicesForUnidose = GetPrescriptionServicesForUnidosePackagingType(patient, prescriptionServices).ToList();

                // Only the first patient group supplies facility and location details; a patient
                // with no groups gets none of those elements.
                PatientGroupDataContract patientGroup = null;
                if (patient.PatientGroups != null && patient.PatientGroups.Any())
                {
                    patientGroup = patient.PatientGroups.FirstOrDefault();
                }

                if (prescriptionServicesForUnidose.Any())
                {
                    CreateNodeBatchPatientRxs(request, xDoc, node, patientIndex, prescriptionServicesForUnidose, CompliancePackPackagingType.Unidose, patientGroup);
                }

                // Every service not picked for unidose falls to multidose. Except uses the element
                // type's equality and also drops repeats from the source list, so a service listed
                // twice appears once here.
                var prescriptionServicesForMultidose = prescriptionServices.Except(prescriptionServicesForUnidose).ToList();
                if (prescriptionServicesForMultidose.Any())
                {
                    CreateNodeBatchPatientRxs(request, xDoc, node, patientIndex, prescriptionServicesForMultidose, CompliancePackPackagingType.Multidose, patientGroup);
                }
            }

            return node;
        }

        /// <summary>
        /// Picks the services to be packed one drug per bag; null or empty input gives an empty
        /// list.
        /// </summary>
        private IEnumerable<PrescriptionServiceDataContract> GetPrescriptionServicesForUnidosePackagingType(PatientDataContract patient, List<PrescriptionServiceDataContract> prescriptionServices)
        {
            if (prescriptionServices == null || !prescriptionServices.Any())
            {
                return new List<PrescriptionServiceDataContract>();
            }

            // Single throws unless the hardcoded catalog holds exactly one pack with the PacMed
            // printing type; matches below are made on that pack's UniqueId.
            var pacmedCompliancePack = HardcodedCollections.GetCompliancePacks()
                .Single(cp => cp.CompliancePackPrintingType == CompliancePackPrintingType.PacMed);

            // With options from the prescription, a service needs IncludeInCompliancePack and a
            // pack of its own matching the PacMed catalog pack with Unidose packaging. With
            // options not from the prescription, the patient's pack collection must hold a
            // matching Unidose pack flagged as the default option. && binds tighter than ||, which
            // is what separates the two branches.
            return prescriptionServices.Where(ps => 
                   ps.PrescriptionSpecific.IncludeInCompliancePack && ps.PrescriptionSpecific.IsDispensingOptionsFromPrescription && ps.PrescriptionSpecific.PharmacyCompliancePacks != null &&
                   ps.PrescriptionSpecific.PharmacyCompliancePacks.Any(cp => cp.ItemCode != null && cp.ItemCode.UniqueId == pacmedCompliancePack.UniqueId && cp.PackagingType == (long)CompliancePackPackagingType.Unidose) ||
                    (!ps.PrescriptionSpecific.IsDispensingOptionsFromPrescription && patient.PharmacyCompliancePackCollection != null &&
                     patient.PharmacyCompliancePackCollection.Any(cp => 
                        cp.ItemCode != null && cp.ItemCode.UniqueId == pacmedCompliancePack.UniqueId && cp.PackagingType == (long)CompliancePackPackagingType.Unidose ? cp.IsDefaultOption : false)))
                .ToList();
        }

        /// <summary>
        /// Lists each product once for the whole batch, across every patient, so Rx entries can
        /// refer to it by mnemonic. Products with a ProductUniqueId are written first, grouped by
        /// that id; the rest follow, grouped by ProductName.
        /// </summary>
        private void CreateNodeBatchDrugList(PacmedInputDataContract request, XmlDocument xDoc, XmlNode batchNode)
        {
            var nodeDrugList = CreateNode(xDoc, "DrugList", batchNode);

            var prescriptionServices = new PrescriptionServicesDataContract();
            request.Payload.ForEach(p => prescriptionServices.AddRange(p.PrescriptionServices));

            // Sorting before GroupBy matters: GroupBy keeps source order, so groups come out
            // ordered by identifier and the first element of each group is the newest among those
            // sorted first. Example: two services for one product created on different days give a
            // single Drug built from the newer one.
            var prescriptionServicesWithMnemonic = prescriptionServices.Where(p => p.Common.ProductUniqueId != null)
                .OrderBy(p => p.Common.ProductIdentifier).ThenByDescending(p => p.Common.CreationDate);

            // Services without a product id are deduplicated by name instead, so two unlisted
            // products sharing a name produce one Drug.
            var prescriptionServicesWithoutMnemonic = prescriptionServices.Where(p => p.Common.ProductUniqueId == null)
                .OrderBy(p => p.Common.ProductName).ThenByDescending(p => p.Common.CreationDate);

            foreach (var prescriptionServiceGroupWithMnemonic in prescriptionServicesWithMnemonic.GroupBy(p => p.Common.ProductUniqueId))
            {
                // Groups from GroupBy are never empty, so this check does not drop any product.
                var prescriptionService = prescriptionServiceGroupWithMnemonic.FirstOrDefault();
                if (prescriptionService != null)
                {
                    CreateNodeBatchDrugListDrug(xDoc, nodeDrugList, prescriptionService);
                }
            }

            foreach (var prescriptionServiceGroupWithoutMnemonic in prescriptionServicesWithoutMnemonic.GroupBy(p => p.Common.ProductName))
            {
                var prescriptionService = prescriptionServiceGroupWithoutMnemonic.FirstOrDefault();
                if (prescriptionService != null)
                {
                    CreateNodeBatchDrugListDrug(xDoc, nodeDrugList, prescriptionService);
                }
            }
        }

        /// <summary>
        /// Child elements are appended in this fixed sequence; Manufacturer, Shape and some
        /// BottleSize children are optional and are skipped when their source values are empty.
        /// </summary>
        private void CreateNodeBatchDrugListDrug(XmlDocument xDoc, XmlNode drugListNode, PrescriptionServiceDataContract prescriptionService)
        {
            var nodeDrug = CreateNode(xDoc, "Drug", drugListNode);
            CreateNodeBatchDrugListDrugMnemonic(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugGenericName(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugBrandName(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugStrength(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugDin(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugManufacturer(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugBottleSize(xDoc, nodeDrug, prescriptionService);
            CreateNodeBatchDrugListDrugShape(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugForm(xDoc, nodeDrug, prescriptionService.Common);
            CreateNodeBatchDrugListDrugImprint1(xDoc, nodeDrug, prescriptionService.Common);
        }

        private void CreateNodeBatchDrugListDrugMnemonic(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            // Mnemonic and DIN both carry ProductIdentifier; DrugMnemonic in each RxItems uses the
            // same value to point back to this Drug.
            CreateNode(xDoc, "drg:Mnemonic", drugNode, prescriptionServiceCommon.ProductIdentifier.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugGenericName(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            CreateNode(xDoc, "drg:GenericName", drugNode, prescriptionServiceCommon.MedicationGenericName.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugBrandName(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            CreateNode(xDoc, "drg:BrandName", drugNode, prescriptionServiceCommon.ProductName.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugStrength(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            CreateNode(xDoc, "drg:Strength", drugNode, prescriptionServiceCommon.MedicationStrength.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugDin(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            CreateNode(xDoc, "drg:DIN", drugNode, prescriptionServiceCommon.ProductIdentifier.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugManufacturer(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            if (!string.IsNullOrEmpty(prescriptionServiceCommon.MedicationManufacturer))
            {
                CreateNode(xDoc, "drg:Manufacturer", drugNode, prescriptionServiceCommon.MedicationManufacturer.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
            }
        }

        private void CreateNodeBatchDrugListDrugShape(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            if (!string.IsNullOrEmpty(prescriptionServiceCommon.MedicationAppearance))
            {
                CreateNode(xDoc, "drg:Shape", drugNode, prescriptionServiceCommon.MedicationAppearance.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
            }
        }

        private void CreateNodeBatchDrugListDrugForm(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            CreateNode(xDoc, "drg:Form", drugNode, prescriptionServiceCommon.MedicationForm.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        /// <summary>
        /// Finds the PacMed entry among a prescription's compliance packs by matching the catalog
        /// pack's UniqueId, returning null when none matches. Called once for PackAlone and once
        /// for ToCrush on every dose, each call repeating the catalog lookup.
        /// </summary>
        private PharmacyCompliancePackDataContract GetPacmedCompliancePack(PharmacyCompliancePackDataContract[] pharmacyCompliancePackData)
        {
            var pacmedCompliancePack = HardcodedCollections.GetCompliancePacks()
                .Single(cp => cp.CompliancePackPrintingType == CompliancePackPrintingType.PacMed);

            return pharmacyCompliancePackData.FirstOrDefault(cp => cp.ItemCode.HasValue && cp.ItemCode.UniqueId == pacmedCompliancePack.UniqueId);
        }

        private void CreateNodeBatchDrugListDrugImprint1(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            // Joins brand name, strength and form with single spaces, for example "Name 5 mg
            // tablet"; a null part becomes empty text, leaving its spaces in place.
            CreateNode(xDoc, "drg:Imprint1", drugNode, (prescriptionServiceCommon.ProductName + ' ' + prescriptionServiceCommon.MedicationStrength + ' ' + prescriptionServiceCommon.MedicationForm).ToBoundToken(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugBottleSize(XmlDocument xDoc, XmlNode drugNode, PrescriptionServiceDataContract prescriptionService)
        {
            // BottleSize is a container element; its content comes from the Size, Cost and UPC
            // children below.
            var nodeBottleSize = CreateNode(xDoc, "drg:BottleSize", drugNode, string.Empty.ToBoundToken(), "http://tempuri.org/Drugs.xsd");
            CreateNodeBatchDrugListDrugBottleSizeSize(xDoc, nodeBottleSize, prescriptionService);
            CreateNodeBatchDrugListDrugBottleSizeCost(xDoc, nodeBottleSize, prescriptionService);
            CreateNodeBatchDrugListDrugBottleSizeUpc(xDoc, nodeBottleSize, prescriptionService);
        }

        private void CreateNodeBatchDrugListDrugBottleSizeSize(XmlDocument xDoc, XmlNode bottleSizeNode, PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService.PrescriptionServiceSpecific.PackSizeQuantity != null && prescriptionService.PrescriptionServiceSpecific.PackSizeQuantity > 0)
            {
                CreateNode(xDoc, "drg:Size", bottleSizeNode, Convert.ToInt32(prescriptionService.PrescriptionServiceSpecific.PackSizeQuantity).ToBoundToken(), "http://tempuri.org/Drugs.xsd");
            }
        }

        private void CreateNodeBatchDrugListDrugBottleSizeCost(XmlDocument xDoc, XmlNode bottleSizeNode, PrescriptionServiceDataContract prescriptionService)
        {
            // Cost is written on every Drug, with its text produced by ToDecimalString.
            CreateNode(xDoc, "drg:Cost", bottleSizeNode, prescriptionService.PrescriptionServiceSpecific.AcquisitionCost.ToDecimalString(), "http://tempuri.org/Drugs.xsd");
        }

        private void CreateNodeBatchDrugListDrugBottleSizeUpc(XmlDocument xDoc, XmlNode bottleSizeNode, PrescriptionServiceDataContract prescriptionService)
        {
            // Writes the last 12 characters of PackUpc, but only when everything before them is
            // zeros or absent. Example: "00123456789012" has prefix "00"; "000" parses to 0, so
            // UPC is "123456789012". A prefix of "12" parses to 12 and no UPC is written. A code
            // shorter than 12 characters is skipped too.
            if (!string.IsNullOrEmpty(prescriptionService.PrescriptionServiceSpecific.PackUpc))
            {
                var packUpcLenght = prescriptionService.PrescriptionServiceSpecific.PackUpc.Length;
                
                if (packUpcLenght >= 12)
                {
                    var upcOther = prescriptionService.PrescriptionServiceSpecific.PackUpc.Substring(0, packUpcLenght - 12);

                    int upcOtherNumber;

                    // Prepending "0" makes an empty prefix parse as zero, so a code of exactly 12
                    // characters passes.
                    if (int.TryParse("0" + upcOther, out upcOtherNumber) && upcOtherNumber == 0)
                    {
                        var upcDin = prescriptionService.PrescriptionServiceSpecific.PackUpc.Substring(upcOther.Length,
                            12);

                        CreateNode(xDoc, "drg:UPC", bottleSizeNode, upcDin, "http://tempuri.org/Drugs.xsd");
                    }
                }
            }
        }

        /// <summary>
        /// Writes one PatientRxs block for a patient and one packaging type: PatientInfo, then
        /// OrderType, then one Rx per service.
        /// </summary>
        private void CreateNodeBatchPatientRxs(PacmedInputDataContract request, XmlDocument xDoc, XmlNode batchNode, int patientIndex,
            List<PrescriptionServiceDataContract> prescriptionServices, CompliancePackPackagingType packagingType, PatientGroupDataContract patientGroup)
        {
            var nodePatientRxs = CreateNode(xDoc, "PatientRxs", batchNode);
            CreateNodeBatchPatientRxsPatientInfo(request.Payload[patientIndex].Patient, patientGroup, xDoc, nodePatientRxs);
            CreateNodeBatchPatientRxsDrugsPerBag(packagingType, xDoc, nodePatientRxs);
            CreateNodeBatchPatientRxsRx(request, xDoc, nodePatientRxs, prescriptionServices);

            // PatientInfo and OrderType are always present, so a count of 2 means every Rx was
            // pruned; the block is then removed so no patient appears without prescriptions.
            if (nodePatientRxs.ChildNodes.Count == 2)
            {
                batchNode.RemoveChild(nodePatientRxs);
            }
        }

        /// <summary>
        /// Appends the patient's identity, optional group location, optional home address, birth
        /// date and custom fields, in that order.
        /// </summary>
        private void CreateNodeBatchPatientRxsPatientInfo(PatientDataContract patient, PatientGroupDataContract patientGroup, XmlDocument xDoc, XmlNode patientRxsNode)
        {
            // The "N" format gives 32 hex digits with no hyphens; only the last 20 are sent as
            // PatientID.
            var patientUnniqueId = patient.UniqueId.ToString("N");
            var nodePatientInfo = CreateNode(xDoc, "PatientInfo", patientRxsNode);
            CreateNode(xDoc, "FirstName", nodePatientInfo, patient.FirstName.ToBoundToken());
            CreateNode(xDoc, "LastName", nodePatientInfo, patient.LastName.ToBoundToken());
            // AssignNodeContent rebuilds this same 20-character key to find the patient again, so
            // both derivations must stay identical.
            CreateNode(xDoc, "PatientID", nodePatientInfo, patientUnniqueId.Substring(patientUnniqueId.Length - 20, 20));
            CreateNode(xDoc, "Language", nodePatientInfo, LanguageHelper.ConvertToCultureInfo(patient.Language).TwoLetterISOLanguageName.ToBoundToken());

            if (patientGroup != null)
            {
                // Group fields map as Name to Facility, Wing to Location, Floor to Unit, Room to
                // Room and Bed to Bed; each is written only when non-empty.
                if (!string.IsNullOrEmpty(patientGroup.Group.Name))
                {
                    CreateNode(xDoc, "Facility", nodePatientInfo, patientGroup.Group.Name.ToBoundToken());
                }

                if (!string.IsNullOrEmpty(patientGroup.Wing))
                {
                    CreateNode(xDoc, "Location", nodePatientInfo, patientGroup.Wing.ToBoundToken());
                }

                if (!string.IsNullOrEmpty(patientGroup.Floor))
                {
                    CreateNode(xDoc, "Unit", nodePatientInfo, patientGroup.Floor.ToBoundToken());
                }

                if (!string.IsNullOrEmpty(patientGroup.Room))
                {
                    CreateNode(xDoc, "Room", nodePatientInfo, patientGroup.Room.ToBoundToken());
                }

                if (!string.IsNullOrEmpty(patientGroup.Bed))
                {
                    CreateNode(xDoc, "Bed", nodePatientInfo, patientGroup.Bed.ToBoundToken());
                }
            }

            // Address elements need both a home address and the SendPatientAddressToPacMed
            // configuration flag set to true.
            if (patient.AddressHome != null && ConfigurationHelper.GetConfiguration<bool>(ConfigurationProperty.SendPatientAddressToPacMed))
            {
                var patientAddress = patient.AddressHome.FormattedAddress();

                if (!string.IsNullOrEmpty(patientAddress))
                {
                    CreateNode(xDoc, "Address1", nodePatientInfo, patientAddress.ToBoundToken());
                }

                if (!string.IsNullOrEmpty(patient.AddressHome.City))
                {
                    CreateNode(xDoc, "City", nodePatientInfo, patient.AddressHome.City.ToBoundToken());
                }

                // State is written only when the province has a name and its enum value is
                // something other than None; a missing enum value counts as None.
                if (patient.AddressHome.Province?.Name != null && patient.AddressHome.Province.Province.GetValueOrDefault() != EnumCanadaProvince.None)
                {
                    CreateNode(xDoc, "State", nodePatientInfo, patient.AddressHome.Province.Name.Current.ToBoundToken());
                }

                if (patient.AddressHome.Country != null)
                {
                    // The country name comes from the hardcoded country list matched by UniqueId;
                    // an unknown id or an empty name writes no Country.
                    var countryName = HardcodedCollections.Countries.FirstOrDefault(c => c.UniqueId == patient.AddressHome.Country.UniqueId);

                    if (!string.IsNullOrEmpty(countryName?.Name?.Current))
                    {
                        CreateNode(xDoc, "Country", nodePatientInfo, countryName.Name.Current.ToBoundToken());
                    }
                }

                if (!string.IsNullOrEmpty(patient.AddressHome.PostalCode))
                {
                    CreateNode(xDoc, "PostalCode", nodePatientInfo, patient.AddressHome.PostalCode.ToBoundToken());
                }
            }

            if (patient.BirthDate != null)
            {
                // Only the date part is written, as year-month-day.
                CreateNode(xDoc, "DateOfBirth", nodePatientInfo, patient.BirthDate.Value.ToString("yyyy-MM-dd"));
            }

            if (patientGroup != null)
            {
                if (!string.IsNullOrEmpty(patientGroup.Table))
                {
                    var nodeCustomField1 = CreateNode(xDoc, "CustomField", nodePatientInfo);
                    CreateNode(xDoc, "FieldName", nodeCustomField1, "Table".ToBoundToken());
                    CreateNode(xDoc, "Value", nodeCustomField1, patientGroup.Table.ToBoundToken());
                }

                // CompleteLocation is written when any of the five location parts is present,
                // combining them through PatientGroupHelper; Table also has its own field above.
                if (!string.IsNullOrEmpty(patientGroup.Wing) || !string.IsNullOrEmpty(patientGroup.Floor) || !string.IsNullOrEmpty(patientGroup.Room) ||
                    !string.IsNullOrEmpty(patientGroup.Bed) || !string.IsNullOrEmpty(patientGroup.Table))
                {
                    var nodeCustomField2 = CreateNode(xDoc, "CustomField", nodePatientInfo);
                    CreateNode(xDoc, "FieldName", nodeCustomField2, "CompleteLocation".ToBoundToken());
                    CreateNode(xDoc, "Value", nodeCustomField2, PatientGroupHelper.PatientLocationFormatted(patientGroup.Wing, patientGroup.Floor, patientGroup.Room, patientGroup.Bed, patientGroup.Table).ToBoundToken());
                }
            }
        }

        /// <summary>
        /// Adds exactly one OrderType for the two packaging types CreateNodeBatch passes; any other
        /// value adds nothing, which would change the child count that CreateNodeBatchPatientRxs
        /// tests.
        /// </summary>
        private void CreateNodeBatchPatientRxsDrugsPerBag(CompliancePackPackagingType packagingType, XmlDocument xDoc, XmlNode patientRxsNode)
        {
            switch (packagingType)
            {
                case CompliancePackPackagingType.Multidose:
                    {
                        CreateNode(xDoc, "OrderType", patientRxsNode, "MultipleDrugsPerBag".ToBoundToken());
                    }
                    break;
                case CompliancePackPackagingType.Unidose:
                    {
                        CreateNode(xDoc, "OrderType", patientRxsNode, "SingleDrugPerBag".ToBoundToken());
                    }
                    break;
            }
        }

        /// <summary>
        /// Rx elements are emitted in ascending prescription number order. Each Rx gets RxItems
        /// first, then RxNumber, renewals, doctor and directions. When RxItems came back empty, the
        /// whole Rx is removed.
        /// </summary>
        private void CreateNodeBatchPatientRxsRx(PacmedInputDataContract request, XmlDocument xDoc, XmlNode patientRxsNode,
            IEnumerable<PrescriptionServiceDataContract> prescriptionServices)
        {
            // RxNumber must hold a value here; .Value throws on a missing number.
            foreach (var prescriptionService in prescriptionServices.OrderBy(p => p.PrescriptionSpecific.RxNumber.Value))
            {
                var nodeRx = CreateNode(xDoc, "Rx", patientRxsNode);
                var nodeRxItem = CreateNodeBatchPatientRxsRxRxItems(request, xDoc, nodeRx, prescriptionService);
                CreateNodeBatchPatientRxsRxRxNumber(xDoc, nodeRx, prescriptionService);
                CreateNodeBatchPatientRxsRxRxRemainingRenewals(xDoc, prescriptionService, nodeRx);
                CreateNodeBatchPatientRxsRxDoctorName(xDoc, nodeRx, prescriptionService);
                CreateNodeBatchPatientRxsRxDirectionsAndComment(xDoc, nodeRx, prescriptionService);

                if (nodeRxItem.ChildNodes.Count == 0)
                {
                    patientRxsNode.RemoveChild(nodeRx);
                }
            }
        }

        /// <summary>
        /// Builds DrugMnemonic and the Dose elements. If no Dose survived, only DrugMnemonic is
        /// left and RemoveAll empties the node, which the caller reads as the signal to drop the
        /// Rx.
        /// </summary>
        private XmlNode CreateNodeBatchPatientRxsRxRxItems(PacmedInputDataContract request, XmlDocument xDoc, XmlNode rxNode,
            PrescriptionServiceDataContract prescriptionService)
        {
            var nodeRxItems = CreateNode(xDoc, "RxItems", rxNode);
            CreateNodeBatchPatientRxsRxRxItemsDrugMnemonic(xDoc, prescriptionService, nodeRxItems);
            CreateNodeBatchPatientRxsRxRxItemsDose(request, xDoc, prescriptionService, nodeRxItems);

            if (nodeRxItems.ChildNodes.Count == 1)
            {
                nodeRxItems.RemoveAll();
            }

            return nodeRxItems;
        }

        private void CreateNodeBatchPatientRxsRxRxItemsDrugMnemonic(XmlDocument xDoc, PrescriptionServiceDataContract prescriptionService, XmlNode rxItemsNode)
        {
            CreateNode(xDoc, "DrugMnemonic", rxItemsNode, prescriptionService.Common.ProductIdentifier.ToBoundToken());
        }

        /// <summary>
        /// With an administration calendar, one Dose is written per distinct non-null dose amount.
        /// Example: slot values 1, 1, 0.5 and null give two Dose elements, for 1 and 0.5. Without a
        /// calendar, a single Dose carries QtyIssued, or 0 when it has no value, and gets no
        /// Administration children.
        /// </summary>
        private void CreateNodeBatchPatientRxsRxRxItemsDose(PacmedInputDataContract request, XmlDocument xDoc, PrescriptionServiceDataContract prescriptionService, XmlNode rxItemsNode)
        {
            var calendar = prescriptionService.PrescriptionSpecific.HoaCalendar;

            if (calendar != null)
            {
                var calendarDoses = calendar.Values.Where(calendarValue => calendarValue.Value != null).Select(calendarValue => calendarValue.Value).Distinct();

                foreach (var calendarDose in calendarDoses)
                {
                    var doseQuantity = Convert.ToDecimal(calendarDose);

                    var nodeDose = CreateNode(xDoc, "Dose", rxItemsNode);
                    CreateNodeBatchPatientRxsRxRxItemsDoseQuantity(xDoc, nodeDose, doseQuantity);
                    CreateNodeBatchPatientRxsRxRxItemsDoseAministration(request, xDoc, calendar, calendarDose, nodeDose);

                    if (prescriptionService.Common.IsPrn)
                    {
                        CreateNodeBatchPatientRxsRxRxItemsDosePrn(xDoc, nodeDose);
                    }

                    CreateNodeBatchPatientRxsRxRxItemsDosePackAlone(xDoc, nodeDose, prescriptionService.PrescriptionSpecific.PharmacyCompliancePacks);
                    CreateNodeBatchPatientRxsRxRxItemsDoseToCrush(xDoc, nodeDose, prescriptionService.PrescriptionSpecific.PharmacyCompliancePacks);

                    // Quantity is always the first child, so a count of 1 means the dose got no
                    // Administration, PRN, PackAlone or ToCrush element; such a dose is removed.
                    if (nodeDose.ChildNodes.Count == 1)
                    {
                        rxItemsNode.RemoveChild(nodeDose);
                    }
                }
            }
            else
            {
                // This branch never removes the Dose, so an Rx without a calendar is always kept.
                // It yields no entries in AssignNodeContent, which only counts Administration
                // elements.
                var nodeDose = CreateNode(xDoc, "Dose", rxItemsNode);
                CreateNodeBatchPatientRxsRxRxItemsDoseQuantity(xDoc, nodeDose, prescriptionService.PrescriptionServiceSpecific.QtyIssued.GetValueOrDefault());

                if (prescriptionService.Common.IsPrn)
                {
                    CreateNodeBatchPatientRxsRxRxItemsDosePrn(xDoc, nodeDose);
                }

                CreateNodeBatchPatientRxsRxRxItemsDosePackAlone(xDoc, nodeDose, prescriptionService.PrescriptionSpecific.PharmacyCompliancePacks);
                CreateNodeBatchPatientRxsRxRxItemsDoseToCrush(xDoc, nodeDose, prescriptionService.PrescriptionSpecific.PharmacyCompliancePacks);
            }
        }

        private void CreateNodeBatchPatientRxsRxRxItemsDoseQuantity(XmlDocument xDoc, XmlNode doseNode, decimal decimalQuantity)
        {
            CreateNode(xDoc, "Quantity", doseNode, decimalQuantity.ToDecimalString());
        }

        /// <summary>
        /// A null pack array writes nothing; otherwise ToCrush is "1" only when the PacMed entry
        /// exists and is flagged for crushing.
        /// </summary>
        private void CreateNodeBatchPatientRxsRxRxItemsDoseToCrush(XmlDocument xDoc, XmlNode doseNode, PharmacyCompliancePackDataContract[] pharmacyCompliancePackData)
        {
            if (pharmacyCompliancePackData == null)
            {
                return;
            }

            var pacmedPharmacyCompliancePack = GetPacmedCompliancePack(pharmacyCompliancePackData);
   
            if (pacmedPharmacyCompliancePack != null && pacmedPharmacyCompliancePack.ToCrush)
            {
                CreateNode(xDoc, "ToCrush", doseNode, "1");
            }
        }

        /// <summary>
        /// Same pattern as ToCrush, driven by the PackAlone flag.
        /// </summary>
        private void CreateNodeBatchPatientRxsRxRxItemsDosePackAlone(XmlDocument xDoc, XmlNode doseNode, PharmacyCompliancePackDataContract[] pharmacyCompliancePackData)
        {
            if (pharmacyCompliancePackData == null)
            {
                return;
            }

            var pacmedPharmacyCompliancePack = GetPacmedCompliancePack(pharmacyCompliancePackData);

            if (pacmedPharmacyCompliancePack != null && pacmedPharmacyCompliancePack.PackAlone)
            {
                CreateNode(xDoc, "PackAlone", doseNode, "1");
            }
        }

        private void CreateNodeBatchPatientRxsRxRxItemsDosePrn(XmlDocument xDoc, XmlNode doseNode)
        {
            CreateNode(xDoc, "PRN", doseNode, "1");
        }

        /// <summary>
        /// Writes one Administration timestamp for each calendar slot of this dose amount that
        /// falls on a packaging day. The loop covers NumberOfDays days from PackagingStartDate,
        /// skipping days before the calendar starts or after its end date. The calendar Type
        /// decides which days each slot applies to, and the slot column's Hour gives the time of
        /// day.
        /// </summary>
        private void CreateNodeBatchPatientRxsRxRxItemsDoseAministration(PacmedInputDataContract request, XmlDocument xDoc, HoaCalendarDataContract calendar, double? doubleQuantity, XmlNode rxItemsDoseNode)
        {
            Dictionary<int, DateTime> effectiveCalendarRowStart = null;

            var calendarStartDate = calendar.StartDate.Date;
            
            // Deferred query, re-run for every packaging day; slots are taken row by row, then by
            // hour, which sets the order of the Administration elements.
            var orderedCalendarValues = calendar.Values
                .Where(value => value.Value == doubleQuantity)
                .OrderBy(value => value.Row.RowIndex)
                .ThenBy(value => value.Column.Hour);

            if (calendar.Type == HoaCalendarType.Advanced)
            {
                // For Advanced calendars each row starts after all lower rows have run their
                // cycles. Example: rows 0, 1 and 2 with cycle lengths 3, 2 and 4 start 0, 3 and 5
                // days after the calendar start. Duplicate row indexes make ToDictionary throw.
                effectiveCalendarRowStart = calendar.Rows
                    .OrderBy(row => row.RowIndex)
                    .ToDictionary(row =>
                        row.RowIndex,
                        calendarRow =>
                            calendarStartDate.AddDays(calendar.Rows.Where(row => row.RowIndex < calendarRow.RowIndex).Sum(row => row.CycleLength)));
            }

            // The start, packaging and end dates are all truncated to the day, so times stored on
            // them do not shift which days are included.
            for (var i = 0; i < request.NumberOfDays; i++)
            {
                var currentPackagingDate = request.PackagingStartDate.Date.AddDays(i);
                if (currentPackagingDate < calendarStartDate)
                {
                    continue;
                }

                if (calendar.EndDate != null && currentPackagingDate > calendar.EndDate.Value.Date)
                {
                    continue;
                }

                foreach (var calendarValue in orderedCalendarValues)
                {
                    switch (calendar.Type)
                    {
                        case HoaCalendarType.Daily:
                        {
                            var admininistrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                            CreateNode(xDoc, "Administration", rxItemsDoseNode, admininistrationDate.ToString(PacmedDatetimeFormat));
                            break;
                        }
                        case HoaCalendarType.Weekly:
                        {
                            // RowIndex is read as a DayOfWeek value, so row 0 is Sunday through
                            // row 6 for Saturday.
                            if (currentPackagingDate.DayOfWeek == (DayOfWeek) calendarValue.Row.RowIndex)
                            {
                                var admininistrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                                CreateNode(xDoc, "Administration", rxItemsDoseNode, admininistrationDate.ToString(PacmedDatetimeFormat));
                            }
                            break;
                        }
                        case HoaCalendarType.Monthly:
                        {
                            // Fires on the day of the month the calendar started; a calendar
                            // starting on the 31st gets no dose in shorter months.
                            if (currentPackagingDate.Day == calendarStartDate.Day)
                            {
                                var admininistrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                                CreateNode(xDoc, "Administration", rxItemsDoseNode, admininistrationDate.ToString(PacmedDatetimeFormat));
                            }
                            break;
                        }
                        case HoaCalendarType.Advanced:
                            {
                                // The window is half-open: a row starting at day 3 with cycle 2
                                // covers days 3 and 4. There is no wraparound, so once the last
                                // row's cycle ends no more Administration entries appear.
                                if (currentPackagingDate >= effectiveCalendarRowStart[calendarValue.Row.RowIndex] &&
                                    currentPackagingDate < effectiveCalendarRowStart[calendarValue.Row.RowIndex].AddDays(calendarValue.Row.CycleLength))
                                {
                                    var admininistrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                                    CreateNode(xDoc, "Administration", rxItemsDoseNode, admininistrationDate.ToString(PacmedDatetimeFormat));
                                }

                                break;
                            }
                        case HoaCalendarType.Cyclic:
                        {
                            // Rows repeat in a cycle of Rows.Count days. Example: with 3 rows, the
                            // day 7 days after the start gives 7 % 3 = 1, so only row 1 slots
                            // fire.
                            var dayDifference = (currentPackagingDate - calendarStartDate).Days % calendar.Rows.Count;
                            var selectedRowIndex = calendarValue.Row.RowIndex;

                            if (selectedRowIndex == dayDifference)
                            {
                                var administrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                                CreateNode(xDoc, "Administration", rxItemsDoseNode, administrationDate.ToString(PacmedDatetimeFormat));
                            }

                            break;
                        }
                        case HoaCalendarType.EvenOddDay:
                        {
                            // Uses the day of the month, so after a month ending on the 31st the
                            // 1st is also odd and two odd days run back to back. A null EvenOddDay
                            // setting writes nothing.
                            if (calendar.EvenOddDay != null && (((calendar.EvenOddDay == HoaCalendarEvenOddDay.EvenDay && currentPackagingDate.Day % 2 == 0)) || ((calendar.EvenOddDay == HoaCalendarEvenOddDay.OddDay && currentPackagingDate.Day % 2 != 0))))
                            {
                                var administrationDate = currentPackagingDate.Add(calendarValue.Column.Hour);
                                CreateNode(xDoc, "Administration", rxItemsDoseNode, administrationDate.ToString(PacmedDatetimeFormat));
                            }
                            break;
                        }
                        default:
                            // Reached only for an unlisted calendar type, once a packaging day
                            // falls inside the calendar and a slot matches this dose.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        private void CreateNodeBatchPatientRxsRxRxNumber(XmlDocument xDoc, XmlNode rxNode, PrescriptionServiceDataContract prescriptionService)
        {
            // AssignNodeContent parses this text back with long.Parse.
            CreateNode(xDoc, "RxNumber", rxNode, prescriptionService.PrescriptionSpecific.RxNumber.Value.ToBoundToken());
        }

        private void CreateNodeBatchPatientRxsRxRxRemainingRenewals(XmlDocument xDoc, PrescriptionServiceDataContract prescriptionService, XmlNode rxNode)
        {
            // Written only when RemainingRefill returns non-empty text.
            var remainingRefillsValue = prescriptionService.RemainingRefill();
            if (!string.IsNullOrEmpty(remainingRefillsValue))
            {
                CreateNode(xDoc, "RemainingRenewals", rxNode, remainingRefillsValue);
            }
        }

        private void CreateNodeBatchPatientRxsRxDoctorName(XmlDocument xDoc, XmlNode rxNode, PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService.Common.HealthProfessional == null)
            {
                return;
            }

            // A title, when present, is placed before the full name with one space between them.
            var doctorName = string.IsNullOrEmpty(prescriptionService.Common.HealthProfessional.Title)
                ? prescriptionService.Common.HealthProfessional.FullName().ToBoundToken()
                : string.Format("{0} {1}", prescriptionService.Common.HealthProfessional.Title, prescriptionService.Common.HealthProfessional.FullName()).ToBoundToken();

            CreateNode(xDoc, "DoctorName", rxNode, doctorName);
        }

        private void CreateNodeBatchPatientRxsRxDirectionsAndComment(XmlDocument xDoc, XmlNode rxNode, PrescriptionServiceDataContract prescriptionService)
        {
            // Directions carries SigDecoded and Comments carries IndicationDecoded; each is
            // skipped when empty.
            if (!string.IsNullOrEmpty(prescriptionService.Common.SigDecoded))
            {
                CreateNode(xDoc, "Directions", rxNode, prescriptionService.Common.SigDecoded.ToBoundToken());
            }

            if (!string.IsNullOrEmpty(prescriptionService.Common.IndicationDecoded))
            {
                CreateNode(xDoc, "Comments", rxNode, prescriptionService.Common.IndicationDecoded.ToBoundToken());
            }
        }

        /// <summary>
        /// Not supported: building requires the overload that takes the request.
        /// </summary>
        public override string Build(Guid messageId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Flattens the pruned XML into one PacmedContent per Administration element. Example: a
        /// dose of 1 at two hours a day over seven packaging days yields 14 entries, each with
        /// quantity 1 and its own timestamp. A patient split into unidose and multidose blocks
        /// contributes entries from both.
        /// </summary>
        private void AssignNodeContent(PacmedInputDataContract request, XmlNode batchNode, out List<PacmedContent> pacmedContent)
        {
            pacmedContent = new List<PacmedContent>();

            // Keyed by the same last 20 hex digits written as PatientID; ToDictionary throws if
            // two payload patients share that key, including the same patient listed twice.
            var patientIndexed = request.Payload
                .Select(p => p.Patient)
                .ToDictionary(patient => patient.UniqueId.ToString("N").Substring(patient.UniqueId.ToString("N").Length - 20, 20));

            var nodePatientRxList = batchNode.SelectNodes(".//PatientRxs");
            if (nodePatientRxList == null)
            {
                return;
            }

            for (var patientRxIndex = 0; patientRxIndex < nodePatientRxList.Count; patientRxIndex++)
            {
                var nodePatientRx = nodePatientRxList[patientRxIndex];
                var nodePatientId = nodePatientRx.SelectSingleNode(".//PatientID");
                var patientId = nodePatientId == null
                    ? string.Empty
                    : nodePatientId.InnerText;

                // The indexer throws KeyNotFoundException when a PatientID is missing or unknown.
                var patient = patientIndexed[patientId];
                var patientUniqueId = Guid.Empty;
                // OutputUniqueId is the first Guid listed for the patient in OutputUniqueIds, or
                // Guid.Empty when there is none.
                if (request.OutputUniqueIds != null && request.OutputUniqueIds.ContainsKey(patient.UniqueId) && request.OutputUniqueIds[patient.UniqueId] != null && request.OutputUniqueIds[patient.UniqueId].Any())
                {
                    patientUniqueId = request.OutputUniqueIds[patient.UniqueId][0];
                }

                var nodeRxList = nodePatientRx.SelectNodes(".//Rx");
                if (nodeRxList != null)
                {
                    for (var rxIndex = 0; rxIndex < nodeRxList.Count; rxIndex++)
                    {
                        var nodeRx = nodeRxList[rxIndex];
                        var nodeRxNumber = nodeRx.SelectSingleNode(".//RxNumber");
                        // A missing RxNumber element passes an empty string, which long.Parse
                        // rejects with a FormatException.
                        var rxNumber = long.Parse(nodeRxNumber == null
                            ? string.Empty
                            : nodeRxNumber.InnerText);

                        var nodeRxItemsList = nodeRx.SelectNodes(".//RxItems");
                        if (nodeRxItemsList != null)
                        {
                            for (var rxItemIndex = 0; rxItemIndex < nodeRxItemsList.Count; rxItemIndex++)
                            {
                                var nodeDoseList = nodeRxItemsList[rxItemIndex].SelectNodes(".//Dose");
                                if (nodeDoseList != null)
                                {
                                    for (var doseIndex = 0; doseIndex < nodeDoseList.Count; doseIndex++)
                                    {
                                        var nodeDose = nodeDoseList[doseIndex];
                                        var nodeQuantity = nodeDose.SelectSingleNode(".//Quantity");
                                        // Quantity is read with the invariant culture; an absent
                                        // Quantity element gives 0.
                                        var quantity = nodeQuantity == null ? 0 : decimal.Parse(nodeQuantity.InnerText, CultureInfo.InvariantCulture);
                                        var nodeAdministrationList = nodeDose.SelectNodes(".//Administration");
                                        if (nodeAdministrationList != null)
                                        {
                                            for (var administrationIndex = 0; administrationIndex < nodeAdministrationList.Count; administrationIndex++)
                                            {
                                                // Must match the format used when the Administration
                                                // text was written; ParseExact throws otherwise.
                                                var administrationDate = DateTime.ParseExact(nodeAdministrationList[administrationIndex].InnerText, PacmedDatetimeFormat, CultureInfo.InvariantCulture);

                                                pacmedContent.Add(new PacmedContent
                                                {
                                                    AdministrationDate = administrationDate,
                                                    PatientId = patient.UniqueId,
                                                    Quantity = quantity,
                                                    RxNumber = rxNumber,
                                                    OutputUniqueId = patientUniqueId,
                                                    CompliancePackFileType = CompliancePackFileType.Pacmed
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
