/*
 * Resolves indication codes through the CDM service client, with five public entry points that
 * each enqueue the same private lookup on their own QueueableController, taken from a static list
 * shared by all instances. The entry points differ only in which controller receives the work; the
 * worker and its result are the same. The lookup pairs a list-item read for the description with a
 * codeset read for the code, the same logic as ReadIndicationCode in PrescriptionDetailController.
 */
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
	public class PrescriptionIndicationController : IPrescriptionIndicationController
	{
		/// <summary>
		/// Index 0 serves ReadIndicationCode and indexes 1 to 4 serve ReadIndicationCode2 to
		/// ReadIndicationCode5. The methods index by position, so this order must stay in step with
		/// them.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(new[]
		{
			"PrescriptionIndicationController.ReadIndicationCode",
			"PrescriptionIndicationController.ReadIndicationCode2",
			"PrescriptionIndicationController.ReadIndicationCode3",
			"PrescriptionIndicationController.ReadIndicationCode4",
			"PrescriptionIndicationController.ReadIndicationCode5"
		});

		/// <summary>
		/// Invoked twice per lookup, once for each CDM call.
		/// </summary>
		protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionIndicationController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

		public void ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
		{
			QueueableControllers[0].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
		}

        public void ReadIndicationCode2(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
		{
			QueueableControllers[1].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
        }

        public void ReadIndicationCode3(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
        {
			QueueableControllers[2].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
        }

        public void ReadIndicationCode4(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
        {
			QueueableControllers[3].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
        }

        public void ReadIndicationCode5(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback)
        {
			QueueableControllers[4].Enqueue<ReadIndicationCodeDataContract, IndicationCodeDataContract>(readIndicationCodeDataContract, ReadIndicationCode, callback);
		}

		/// <summary>
		/// Always returns a contract carrying the requested id. Code falls back to an empty string
		/// when the codeset result is null or empty or its first Value is empty. Description falls
		/// back likewise when the list item or its Text is null. For example, one codeset entry
		/// with Value "X" and a null list item give Code "X" and Description "".
		/// </summary>
		private IndicationCodeDataContract ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract)
		{
            var readListItemResult = CdmClient().ReadListItem(readIndicationCodeDataContract.IndicationCodeUniqueId);
			var dataContractRef = new ReadCodesetFromReferenceDataContract
			                      {
			                      	ReferenceUniqueId = readIndicationCodeDataContract.IndicationCodeUniqueId,
			                      	CodeSystem = CodeSystemType.OtherIndicationCodeSystem.ToString(),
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
	}
}
