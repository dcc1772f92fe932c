/*
 * Serves prescription-detail screens with reference data read from the CDM service client, and
 * with monograph counts read from the professional-services client. Each public method that takes
 * a callback hands its argument, a private or public worker, and that callback to Enqueue on a
 * QueueableController. Most take that controller by position from a static list shared by every
 * instance; ReadList uses its own separate one. The worker is what actually calls the client.
 * SearchGenericEquivalent, the non-callback ReadProductPack and InternalReadListItem call the
 * client directly and return. ReadPack puts a lazily created pack cache in front of its queue, and
 * the image methods answer null at once when module access is denied.
 */
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
	public class PrescriptionDetailController : IPrescriptionDetailController
	{
		/// <summary>
		/// One controller per name, and the methods below pick them by position: index 0 serves
		/// GetPrescriptionDetail, 8 serves ProductIsAnyGenericForProduct and 14 serves
		/// ReadClinicalServiceSubType. Inserting or reordering a name shifts every later index, so
		/// the Enqueue calls must be renumbered with it. Being static, the list is shared by every
		/// instance of this controller.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(new[]
		{
			"PrescriptionDetailController.GetPrescriptionDetail",
			"PrescriptionDetailController.GetProductImagesWithoutImageData",
			"PrescriptionDetailController.ReadImage",
			"PrescriptionDetailController.ReadProductPack",
			"PrescriptionDetailController.ReadAllProductSigs",
			"PrescriptionDetailController.ReadProduct",
			"PrescriptionDetailController.ReadEstablishment",
			"PrescriptionDetailController.ReadIndicationCode",
			"PrescriptionDetailController.ProductIsAnyGenericForProduct",
            "PrescriptionDetailController.ReadProductCategory",
            "PrescriptionDetailController.ReadPack",
            "PrescriptionDetailController.ReadListItem",
			"PrescriptionDetailController.ReadAdministrationRouteCode",
            "PrescriptionDetailController.GetMonographCount",
            "PrescriptionDetailController.ReadClinicalServiceSubType"
		});

		/// <summary>
		/// Kept outside the indexed list and used only by ReadList.
		/// </summary>
		private static readonly QueueableController ReadListQueueableController =
			new QueueableController("PrescriptionDetailController.ReadListQueueableController", false);

		/// <summary>
		/// These are factories rather than clients, so each worker obtains a client when it runs.
		/// GetPrescriptionDetail keeps one in a local for both of its calls, while the two code
		/// lookups invoke the factory again for every call.
		/// </summary>
		protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;
		protected readonly Func<IProfessionalServiceSimpleClient> ProfessionalServicesClient;

        /// <summary>
        /// Wraps the injected factory so the pack cache is only created on the first read of
        /// CachePacks, which only ReadPack does.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<PackDataContract>> _cachePacks;
        protected DictionnaryCacheManager<PackDataContract> CachePacks
        {
            get { return _cachePacks.Value; }
        }

        /// <summary>
        /// Stores the factories without invoking any of them, so nothing is contacted or built
        /// until a method runs.
        /// </summary>
        public PrescriptionDetailController(Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IProfessionalServiceSimpleClient> professionalServicesClient, Func<DictionnaryCacheManager<PackDataContract>> cachePacks)
        {
            CdmClient = cdmClient;
            this.ProfessionalServicesClient = professionalServicesClient;
            _cachePacks = new Lazy<DictionnaryCacheManager<PackDataContract>>(cachePacks);
        }

		public void ProductIsAnyGenericForProduct(Guid param, Action<bool> callback)
		{
			QueueableControllers[8].Enqueue<Guid, bool>(param, ProductIsAnyGenericEquivalent, callback);
		}

		private bool ProductIsAnyGenericEquivalent(Guid param)
		{
			return CdmClient().ProductIsAnyGeneric(param);
		}

		/// <summary>
		/// Not queued: it blocks on the client call and returns the aggregate result directly.
		/// </summary>
		public AggregateSearchResultDataContract<SearchProductResultDataContract> SearchGenericEquivalent(
			GenericEquivalentProductSearchParam param)
		{
			// Page 1 with a size of Int32.MaxValue asks for every match in a single page.
			// SearchType selects the generic-equivalent search, with the generic code passed as
			// Keywords.
			var criteria = new CdmProductSearchCriteriaDataContract()
			{
				Keywords = param.GenericCode,
                PageSize = Int32.MaxValue,
                PageNumber = 1,
				Date = param.Date,
                ThirdPartyUniqueIdList = param.PrescriptionThirdParties,
			    SearchType = (byte) ProductSearchType.GenericEquivalent
			};
			return CdmClient().ProductSearch(criteria);
		}

		public void GetPrescriptionDetail(ReloadPrescriptionDetailParam param, Action<ReloadPrescriptionDetailResult> callback)
		{
			QueueableControllers[0].Enqueue<ReloadPrescriptionDetailParam, ReloadPrescriptionDetailResult>(param, GetPrescriptionDetail, callback);
		}

		/// <summary>
		/// Makes up to two calls on one client, and any part whose input is absent keeps its
		/// default. For example, an empty ProductPackUniqueId and a null RxStatusDetail give a
		/// result with neither ProductPack nor DiscontinuationReason set, and no service call is
		/// made.
		/// </summary>
		private ReloadPrescriptionDetailResult GetPrescriptionDetail(ReloadPrescriptionDetailParam param)
		{
			var result = new ReloadPrescriptionDetailResult();
			var client = CdmClient();
			if (param.ProductPackUniqueId != Guid.Empty)
			{
				result.ProductPack = client.ReadProductPack(new ReadProductPackDataContract
				                                            {
				                                            	PackUniqueId = param.ProductPackUniqueId,
                                                                Language = param.Language
				                                            });
			}
			if (param.RxStatusDetail.HasValue)
			{
				// RxStatusDetail is used as a list-item id, and that list item becomes the
				// discontinuation reason.
				result.DiscontinuationReason = client.ReadListItem(param.RxStatusDetail.Value);
			}
			return result;
		}

		public void GetProductImagesWithoutImageData(Guid? productUniqueId, bool accessToModule, Action<ProductImageDataContract[]> callback)
		{
			// Without module access the callback is invoked with null synchronously within this
			// call, and nothing is queued.
			if (accessToModule)
			{
				QueueableControllers[1].Enqueue<Guid?, ProductImageDataContract[]>(productUniqueId, GetProductImagesWithoutImageData, callback);
			}
			else
			{
				callback(null);
			}
		}

		private ProductImageDataContract[] GetProductImagesWithoutImageData(Guid? productUniqueId)
		{
			ProductImageDataContract[] result = null;
			// A null id and an empty id both give null without a service call. Otherwise a
			// one-element id array is sent.
			if (productUniqueId.HasValue && productUniqueId != Guid.Empty)
			{
				result = CdmClient().ReadAllProductImages(new[] { productUniqueId.Value });
			}
			return result;
		}

		/// <summary>
		/// Same access gate as GetProductImagesWithoutImageData: denied access gives an immediate
		/// null callback.
		/// </summary>
		public void ReadImage(Guid uniqueId, bool accessToModule, Action<ImageDataContract> callback)
		{
			if (accessToModule)
			{
				QueueableControllers[2].Enqueue<Guid, ImageDataContract>(uniqueId, ReadImage, callback);
			}
			else
			{
				callback(null);
			}
		}

		private ImageDataContract ReadImage(Guid uniqueId)
		{
			return CdmClient().ReadImage(uniqueId);
		}

		public void ReadProductPack(ReadProductPackDataContract dataContract, Action<ProductPackDataContract> callback)
		{
			QueueableControllers[3].Enqueue<ReadProductPackDataContract, ProductPackDataContract>(dataContract, ReadProductPack, callback);
		}

		/// <summary>
		/// Public blocking counterpart, which also serves as the worker for the queued overload.
		/// </summary>
		public ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract)
		{
			return CdmClient().ReadProductPack(dataContract);
		}

		public void ReadAllProductSigs(Guid productUniqueId, Action<ProductSigDataContract[]> callback)
		{
			QueueableControllers[4].Enqueue<Guid, ProductSigDataContract[]>(productUniqueId, ReadAllProductSigs, callback);
		}

		private ProductSigDataContract[] ReadAllProductSigs(Guid productUniqueId)
		{
			return CdmClient().ReadAllProductSigs(productUniqueId);
		}

		public void ReadProduct(Guid productUniqueId, Action<ProductDataContract> callback)
		{
			QueueableControllers[5].Enqueue<Guid, ProductDataContract>(productUniqueId, ReadProduct, callback);
		}

		private ProductDataContract ReadProduct(Guid productUniqueId)
		{
			return CdmClient().ReadProduct(productUniqueId);
		}

		public void ReadEstablishment(Guid uniqueId, Action<EstablishmentDataContract> callback)
		{
			QueueableControllers[6].Enqueue<Guid, EstablishmentDataContract>(uniqueId, ReadEstablishment, callback);
		}

		private EstablishmentDataContract ReadEstablishment(Guid uniqueId)
		{
			return CdmClient().ReadEstablishment(uniqueId);
		}

		public void ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
		{
			QueueableControllers[7].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
		}


		/// <summary>
		/// Combines two lookups on the same id: the list item gives the description and the
		/// reference codeset, filtered by province and third party, gives the code. Only the first
		/// codeset entry is read, so an empty first Value yields an empty Code even if later
		/// entries have values. Missing data becomes an empty string, not null.
		/// </summary>
		private IndicationCodeDataContract ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract)
		{
			var readListItemResult = CdmClient().ReadListItem(readIndicationCodeDataContract.IndicationCodeUniqueId);
			var dataContractRef = new ReadCodesetFromReferenceDataContract
			                      	{
										ReferenceUniqueId = readIndicationCodeDataContract.IndicationCodeUniqueId,
			                      		CodeSystem = Infrastructure.DataContract.CDM.Enum.CodeSystemType.OtherIndicationCodeSystem.ToString(),
			                      		Province = readIndicationCodeDataContract.Province,
										ThirdPartyUniqueId = readIndicationCodeDataContract.ThirdPartyUniqueId
			                      	};
			var codesetFromReference = CdmClient().ReadCodesetFromReference(dataContractRef);

			return new IndicationCodeDataContract
			{
				IndicationCodeUniqueId = readIndicationCodeDataContract.IndicationCodeUniqueId,
				Code = codesetFromReference != null && codesetFromReference.Any() && !string.IsNullOrEmpty(codesetFromReference[0].Value) ? codesetFromReference[0].Value : string.Empty,
				Description = readListItemResult != null && readListItemResult.Text != null ? readListItemResult.Text.Current : string.Empty
			};
		}

		public void ReadAdministrationRouteCode(ReadAdministrationRouteCodeDataContract readAdministrationRouteCodeDataContract, Action<AdministrationRouteDataContract> callback)
		{
			QueueableControllers[12].Enqueue<ReadAdministrationRouteCodeDataContract,AdministrationRouteDataContract>(readAdministrationRouteCodeDataContract, ReadAdministrationRouteCode, callback);
		}

		private AdministrationRouteDataContract ReadAdministrationRouteCode(ReadAdministrationRouteCodeDataContract readAdministrationRouteCodeDataContract)
		{
			// Only Quebec requests with a non-empty route id are resolved. A null request, any
			// other province or an empty id returns null with no service call.
			if (readAdministrationRouteCodeDataContract == null ||
				readAdministrationRouteCodeDataContract.Province != EnumCanadaProvince.Quebec ||
				readAdministrationRouteCodeDataContract.AdministrationRouteCodeUniqueId == Guid.Empty)
			{
				return null;
			}

			//On fait une première requête sur CDM pour savoir si le AdministrationRoute existe dans la table ReferenceUid de CDM
			var dataContractRef = new ReadCodesetFromReferenceDataContract
			                      {
			                      	ReferenceUniqueId = readAdministrationRouteCodeDataContract.AdministrationRouteCodeUniqueId,
			                      	ThirdPartyUniqueId = ConstantUniqueIds.VigilanceThirdPartyUniqueId
			                      };
			// This first lookup uses the fixed vigilance third-party id, while the later source
			// lookup uses the caller's ThirdPartyUniqueId.
			var codesetFromReference = CdmClient().ReadCodesetFromReference(dataContractRef);
			var codesetReference = codesetFromReference.FirstOrDefault();

			// The chain stops at the first missing link: no reference codeset, no mapped source,
			// or a list item without text each yields null, so callers must handle null for
			// unresolved routes.
			if (codesetReference == null || !codesetReference.HasValue)
			{
				return null;
			}

			//On fait une 2e requête CDM pour récupérer l'uniqueID propre à la liste de CDM
			var dataContractValue = new ReadCodesetFromThirdPartyDataContract
			                        {
			                        	Values = new List<CodesetLookupDataContract>
			                        	         	{
			                        	         		CodesetLookupDataContract.Make(codesetReference.Value, Infrastructure.DataContract.CDM.Enum.CodeSystemType.AdministrationRouteToListItem.ToString())
			                        	         	},
			                        	ThirdPartyUniqueId = readAdministrationRouteCodeDataContract.ThirdPartyUniqueId
			                        };

			// The value found in step one is looked up under the administration-route-to-list-item
			// code system. The ReferenceUniqueId returned is the list-item id read next.
			var codesetFromSource = CdmClient().ReadCodesetFromSource(dataContractValue);
			var codesetSource = codesetFromSource.FirstOrDefault();
			if (codesetSource == null || codesetSource.ReferenceUniqueId == Guid.Empty)
			{
				return null;
			}

			//On fait une 3e requête CDM pour récupérer le listItem à partir de l'uniqueID propre à la liste de CDM
			var listItem = CdmClient().ReadListItem(codesetSource.ReferenceUniqueId);

			if (listItem == null || listItem.Text == null)
			{
				return null;
			}

			// Name takes the whole Text object, unlike the indication lookup, which keeps only
			// Text.Current.
			return new AdministrationRouteDataContract
			       {
			       	UniqueId = listItem.UniqueId,
			       	Name = listItem.Text
			       };
		}

		public void ReadList(ReadListArgumentDataContract readListParam, Action<ListDataContract> callback)
		{
			// Uses the separate ReadListQueueableController instead of an indexed entry.
			ReadListQueueableController.Enqueue<ReadListArgumentDataContract, ListDataContract>(readListParam, InternalReadList, callback);
		}

		private ListDataContract InternalReadList(ReadListArgumentDataContract readListParam)
		{
			return CdmClient().ReadList(readListParam);
		}

		public void ReadListItem(Guid listItemUid, Action<ListItemDataContract> callback)
		{
			QueueableControllers[11].Enqueue<Guid, ListItemDataContract>(listItemUid, InternalReadListItem, callback);
		}

        /// <summary>
        /// Public and also the worker for ReadListItem's queue, so it can be called directly for a
        /// blocking read.
        /// </summary>
        public ListItemDataContract InternalReadListItem(Guid listItemUid)
		{
			return CdmClient().ReadListItem(listItemUid);
		}

        public void ReadProductCategory(Guid productUniqueId, Action<ProductCategoryDataContract> callback)
		{
			QueueableControllers[9].Enqueue<Guid, ProductCategoryDataContract>(productUniqueId, ReadProductCategory, callback);
		}

		private ProductCategoryDataContract ReadProductCategory(Guid productUniqueId)
		{
			ProductCategoryDataContract[] readAllProductCategoriesResult = CdmClient().ReadAllProductCategories(productUniqueId);
			// Null, or every category marked deleted, gives null. Otherwise the first entry not
			// marked deleted is returned.
			return readAllProductCategoriesResult?.FirstOrDefault(pc => pc.Deleted == null);
		}

        public void ReadPack(Guid packUniqueId, Action<PackDataContract> callback)
        {
            // A cached pack is returned synchronously only when the id is non-empty, the pack is
            // cached and a callback exists. A null callback always goes through the queue, so the
            // call still fetches the pack and can fill the cache.
            if (packUniqueId != Guid.Empty && CachePacks.ContainsKey(packUniqueId) && callback != null)
            {
                callback(CachePacks[packUniqueId]);
            }
            else
            {
                var innerCallback = new Action<PackDataContract>(dc =>
                {
                    // ContainsKey is checked again so an entry already stored is never
                    // overwritten; the first non-null result kept for an id wins. Null results and
                    // empty ids are never cached, so they are fetched again on every call.
                    if (packUniqueId != Guid.Empty && !CachePacks.ContainsKey(packUniqueId) && dc != null)
                    {
                        CachePacks[packUniqueId] = dc;
                    }

                    if (callback != null)
                    {
                        callback(dc);
                    }
                });

				// Queue 10 runs the private ReadPack worker. The caller's callback is reached only
				// through innerCallback, after the cache step.
				QueueableControllers[10].Enqueue<Guid, PackDataContract>(packUniqueId, ReadPack, innerCallback);
            }
        }

        private PackDataContract ReadPack(Guid packUniqueId)
        {
            return CdmClient().ReadPack(packUniqueId);
        }

        public void GetMonographCount(string productIdentifier, Action<Dictionary<MonographType, int>> callback)
		{
            QueueableControllers[13].Enqueue<string, Dictionary<MonographType, int>>(productIdentifier, GetMonographCount, callback);
		}

		private Dictionary<MonographType, int> GetMonographCount(string productIdentifier)
		{
			// Goes to the professional-services client, not CDM. The identifier is wrapped in a
			// MonographDIN request, and only the per-type count dictionary from the response is
			// passed back.
			return ProfessionalServicesClient().GetMonographCount(
				new MonographDIN
				{
					ProductIdentifier = productIdentifier
				}).MonographCount;
		}


        public void ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId, Action<ClinicalServiceSubTypeDataContract> callback)
        {
            QueueableControllers[14].Enqueue<Guid, ClinicalServiceSubTypeDataContract>(clinicalServiceSubTypeUniqueId, ReadClinicalServiceSubType, callback);
        }

        private ClinicalServiceSubTypeDataContract ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId)
        {
            var client = CdmClient();
            return client.ReadClinicalServiceSubType(new ReadClinicalServiceSubTypeDataContract()
            {
                ClinicalServiceSubTypeUniqueId = clinicalServiceSubTypeUniqueId
            });
        }
    }
}
