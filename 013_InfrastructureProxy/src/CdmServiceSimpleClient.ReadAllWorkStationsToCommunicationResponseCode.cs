/*
 * Forwards read requests to the ICdmService client held in _client and returns the payload of each
 * response, or null. Each method runs the same steps in order: it returns null at once if
 * _userContextSensitive is not active, calls ServiceRepair AutoRepair on the client, passes the
 * matching client operation and a Request wrapper to ServiceRepair Execute, checks the user
 * context again, and only then returns the response's DataContract. Methods taking a Guid id wrap
 * it in a new DataContractBase that carries only UniqueId. Parameterless methods send an
 * EmptyDataContract, and the rest forward the caller's argument unchanged. Both helpers receive
 * _client by ref, so whatever instance they leave there is the one later calls use.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using System;
using UnityConfiguration;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends a request holding an EmptyDataContract, since this operation takes no input, and
        /// returns the WorkStationDataContract array found in the response payload.
        /// </summary>
        public WorkStationDataContract[] ReadAllWorkStations()
        {
            // Exits before the client is touched when the user context is inactive, so no repair
            // or service call is made for a context that is not active.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Must run before the Execute statement builds its arguments, because the method group
            // _client.ReadAllWorkStations is bound to whatever instance _client holds when that
            // line is evaluated. Passing _client by ref lets AutoRepair swap in a different
            // instance first.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // Execute also gets _client by ref, together with the container, the operation to
            // invoke and the request wrapper. The false given to AutoRepair and the true given to
            // Execute are the same in every method of this file.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllWorkStations, new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }, true);

            // The context is checked again after the call returns. If it became inactive while the
            // request was running, the result is discarded and null is returned, the same as the
            // early exit.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The response wrapper returned by Execute is not exposed; callers see only its
            // DataContract.
            return result.DataContract;
        }

        /// <summary>
        /// Looks up one allergen type by id. ReadAllergenType(g) sends
        /// Request&lt;DataContractBase&gt; { DataContract = { UniqueId = g } } with no other fields
        /// set, and Guid.Empty is forwarded like any other value.
        /// </summary>
        public AllergenTypeDataContract ReadAllergenType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllergenType, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Uses the same id-wrapping path as ReadAllergenType, but invokes the client's
        /// ReadAllergenTypeDetail and returns an AllergenTypeDetailDataContract.
        /// </summary>
        public AllergenTypeDetailDataContract ReadAllergenTypeDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllergenTypeDetail, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// The caller-built contract is placed into
        /// Request&lt;ReadAllergenTypeDetailByStandardTypeDataContract&gt; as it is, with no
        /// checks, so a null request is sent as a null DataContract.
        /// </summary>
        public AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(ReadAllergenTypeDetailByStandardTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllergenTypeDetailByStandardType, new Request<ReadAllergenTypeDetailByStandardTypeDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Wraps uniqueId in a DataContractBase like ReadAllergenType, but calls
        /// ReadAllergenTypeForAllergenTypeDetail; it returns the same AllergenTypeDataContract
        /// type.
        /// </summary>
        public AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllergenTypeForAllergenTypeDetail, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up an application node by id. The null returned for an inactive context cannot be
        /// told apart from a null payload in the response.
        /// </summary>
        public ApplicationNodeDataContract ReadApplicationNode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadApplicationNode, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Unlike the id lookups, the caller supplies a whole
        /// ReadApplicationUserRequestDataContract, which becomes the request's DataContract
        /// unchanged.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUser(ReadApplicationUserRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadApplicationUser, new Request<ReadApplicationUserRequestDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// The login string is sent directly as Request&lt;string&gt;, with no DataContractBase
        /// wrapper. Null or empty strings pass through to the service unchanged.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUserByLogin(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadApplicationUserByLogin, new Request<string>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// A bare Guid is sent as Request&lt;Guid&gt; rather than inside a DataContractBase, and
        /// the result is an ApplicationUserDataContract array. An inactive context yields null, not
        /// an empty array.
        /// </summary>
        public ApplicationUserDataContract[] ReadApplicationUserForDisplay(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadApplicationUserForDisplay, new Request<Guid>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up an appointment type along the DataContractBase path: guard, AutoRepair, Execute
        /// with the wrapped id, guard again, then return the payload.
        /// </summary>
        public AppointmentTypeDataContract ReadAppointmentType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAppointmentType, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up a card by id with the same wrapped-id request. As in ReadAllWorkStations, the
        /// method group _client.ReadCard is captured after AutoRepair has run.
        /// </summary>
        public CardDataContract ReadCard(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCard, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Follows the same flow as ReadCard, differing only in the client operation it calls and
        /// in returning a CardBeneficiaryDataContract.
        /// </summary>
        public CardBeneficiaryDataContract ReadCardBeneficiary(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCardBeneficiary, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Takes no parameters, so an EmptyDataContract fills the request and the Request wrapper
        /// still carries a non-null DataContract.
        /// </summary>
        public TenantDataContract ReadCdmMasterTenant()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCdmMasterTenant, new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Also parameterless; the response payload is a Guid array, and a null return may come
        /// from either context check.
        /// </summary>
        public Guid[] ReadCdmVersion()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCdmVersion, new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up a chain by id using the same wrapped DataContractBase request as the other id
        /// lookups.
        /// </summary>
        public ChainDataContract ReadChain(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadChain, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// The Guid goes out as Request&lt;Guid&gt;, as in ReadApplicationUserForDisplay, and the
        /// reply is a SpecialConsiderationDataContract array.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadChildren(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadChildren, new Request<Guid>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up a classification by id through a DataContractBase. ReadClassificationByValues
        /// below takes a full criteria contract instead.
        /// </summary>
        public ClassificationDataContract ReadClassification(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadClassification, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// The criteria contract is forwarded unchanged, and the payload is a
        /// ClassificationDataContract array rather than a single item.
        /// </summary>
        public ClassificationDataContract[] ReadClassificationByValues(ReadClassificationByCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadClassificationByValues, new Request<ReadClassificationByCriteriaDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Forwards the caller's criteria contract unchanged and returns a single
        /// ClinicalServiceSubTypeClaimDataContract taken from the response.
        /// </summary>
        public ClinicalServiceSubTypeClaimDataContract ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype, new Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up a codeset by id through a DataContractBase that carries only UniqueId.
        /// </summary>
        public CodesetDataContract ReadCodeset(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCodeset, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// The caller's ReadCodesetFromReferenceDataContract goes straight into the request, and
        /// the result is a CodesetDataContract array.
        /// </summary>
        public CodesetDataContract[] ReadCodesetFromReference(ReadCodesetFromReferenceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCodesetFromReference, new Request<ReadCodesetFromReferenceDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Has the same shape as ReadCodesetFromReference, but sends a
        /// ReadCodesetFromThirdPartyDataContract to the client's ReadCodesetFromThirdParty
        /// operation.
        /// </summary>
        public CodesetDataContract[] ReadCodesetFromThirdParty(ReadCodesetFromThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCodesetFromThirdParty, new Request<ReadCodesetFromThirdPartyDataContract>
            {
                DataContract = request
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }

        /// <summary>
        /// Looks up a communication response code by id, following the guard, AutoRepair, Execute,
        /// guard sequence laid out in ReadAllWorkStations.
        /// </summary>
        public CommunicationResponseCodeDataContract ReadCommunicationResponseCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCommunicationResponseCode, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return result.DataContract;
        }
    }
}
