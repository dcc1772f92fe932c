/*
 * Forwards read requests for pharmacy CDM reference data to an Interface.IPharmacyCdmService
 * client, one method per service operation. Every method here follows the same sequence. It
 * returns null when _userContextSensitive.IsActive is false. It calls ServiceRepair.AutoRepair on
 * the shared _client and _container, then wraps the argument in a DataContract.Message.Request. It
 * passes that request and the matching _client operation to ServiceRepair.Execute. Finally it
 * checks IsActive again before returning the unwrapped response.DataContract. The three fields are
 * shared by all methods, and since _client is passed by reference, AutoRepair and Execute may
 * replace the instance that every later call uses.
 */
namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, Interface.IEndPointAddress, Common.Context.ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends request unchanged inside a Request envelope to the ReadAllByProductCategories
        /// operation and returns the result array. A null return means one of three things: the
        /// user context was inactive before the call, it became inactive after the call, or the
        /// response itself carried null. Callers cannot tell these cases apart.
        /// </summary>
        public DataContract.CDM.ReadAllByProductCategoriesResultDataContract[] ReadAllByProductCategories(DataContract.CDM.ReadAllByProductCategoriesDataContract request)
        {
            // This gate runs before any remote work, so with an inactive context neither the
            // client check nor the service call happens.
            if(!_userContextSensitive.IsActive)
            {
                // No exception signals the inactive case, so callers must be ready for null as an
                // ordinary result.
                return null;
            }
            // This runs before the arguments of Execute are evaluated, so any replacement of
            // _client made here is the instance whose method gets bound into the delegate below.
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            // Arguments are evaluated left to right. ref _client passes the field itself, while
            // _client.ReadAllByProductCategories creates a delegate bound to whatever instance the
            // field holds at that moment. The explicit type arguments name the request and
            // response envelopes this operation exchanges.
            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadAllByProductCategoriesDataContract>, DataContract.Message.Response<DataContract.CDM.ReadAllByProductCategoriesResultDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllByProductCategories,
                new DataContract.Message.Request<DataContract.CDM.ReadAllByProductCategoriesDataContract>()
                {
                    DataContract = request,
                });
            // The context can change while the remote call is in flight. For example, IsActive is
            // true on entry, the service replies with three items, and IsActive is now false, so
            // the three items are dropped and null is returned.
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            // Unwraps the payload from the response envelope; this method applies no copying or
            // filtering.
            return response.DataContract;
        }



        /// <summary>
        /// Takes a bare Guid and sends it as the whole payload of a Request&lt;Guid&gt;. Guid.Empty
        /// is forwarded like any other value, since this method performs no check on it.
        /// </summary>
        public DataContract.CDM.CardBeneficiaryDataContract[] ReadAllCardBeneficiary(System.Guid request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<System.Guid>, DataContract.Message.Response<DataContract.CDM.CardBeneficiaryDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCardBeneficiary,
                new DataContract.Message.Request<System.Guid>()
                {
                    DataContract = request,
                });
            // Same second check as in the other methods: a response that arrives after the context
            // went inactive is discarded.
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Returns card contracts for the filter in request. The filter is forwarded as given, so a
        /// null request reaches the service unchanged inside the envelope.
        /// </summary>
        public DataContract.CDM.CardDataContract[] ReadAllCards(DataContract.CDM.ReadAllCardDataContract request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadAllCardDataContract>, DataContract.Message.Response<DataContract.CDM.CardDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCards,
                new DataContract.Message.Request<DataContract.CDM.ReadAllCardDataContract>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument, but the service operation still expects a Request envelope, so a
        /// DataContract.Common.EmptyDataContract fills its payload.
        /// </summary>
        public DataContract.CDM.CardDataContract[] ReadAllCardsWithWithPresentation()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.CardDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCardsWithWithPresentation,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Parameterless read using the same empty-payload envelope as
        /// ReadAllCardsWithWithPresentation, returning ChainDataContract[] from the ReadAllChains
        /// operation.
        /// </summary>
        public DataContract.CDM.ChainDataContract[] ReadAllChains()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.ChainDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllChains,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Declares IEnumerable rather than an array. The enumerable is returned exactly as the
        /// response envelope holds it, so its concrete type is whatever the service layer produced.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.ClinicalServiceSubTypeDataContract> ReadAllClinicalServiceSubType()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.ClinicalServiceSubTypeDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllClinicalServiceSubType,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Passes a ReadCodesetFromReferenceDataContract to the ReadAllCodesetFromThirdParty
        /// operation. The parameter type name and the operation name differ, so when changing
        /// either one, pair them through this method.
        /// </summary>
        public DataContract.CDM.CodesetDataContract[] ReadAllCodesetFromThirdParty(DataContract.CDM.ReadCodesetFromReferenceDataContract request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadCodesetFromReferenceDataContract>, DataContract.Message.Response<DataContract.CDM.CodesetDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCodesetFromThirdParty,
                new DataContract.Message.Request<DataContract.CDM.ReadCodesetFromReferenceDataContract>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Unlike the Guid-taking methods, uniqueId is not sent on its own. It is placed in the
        /// UniqueId of a new DataContract.DataContractBase, and that object becomes the payload.
        /// </summary>
        public DataContract.CDM.CompoundRecipeIngredientDataContract[] ReadAllCompoundRecipeIngredient(System.Guid uniqueId)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            // The request envelope is typed on DataContractBase, so the operation receives that
            // base contract with only UniqueId assigned in this method.
            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.CompoundRecipeIngredientDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCompoundRecipeIngredient,
                new DataContract.Message.Request<DataContract.DataContractBase>()
                {
                    DataContract = new DataContract.DataContractBase()
                    {
                        UniqueId = uniqueId,
                    },
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Returns CompoundRecipeDataContract[], the same element type as ReadAllCompoundSummary,
        /// but through the ReadAllCompoundRecipes operation. The two methods differ only in the
        /// operation they invoke.
        /// </summary>
        public DataContract.CDM.CompoundRecipeDataContract[] ReadAllCompoundRecipes()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.CompoundRecipeDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCompoundRecipes,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Shares its parameter type, CompoundingTypeDetailParameterDataContract, with
        /// ReadAllCompoundingTypeDetail. One parameter object can be passed to both methods, and
        /// each reaches a different operation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundSpecialConsiderationDataContract> ReadAllCompoundSpecialConsideration(DataContract.CDM.CompoundingTypeDetailParameterDataContract request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundSpecialConsiderationDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllCompoundSpecialConsideration,
                new DataContract.Message.Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Parameterless sibling of ReadAllCompoundRecipes with the same result type, sent with an
        /// empty payload to the ReadAllCompoundSummary operation.
        /// </summary>
        public DataContract.CDM.CompoundRecipeDataContract[] ReadAllCompoundSummary()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.CompoundRecipeDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCompoundSummary,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// The Guid argument goes straight into Request&lt;Guid&gt;, as in ReadAllCardBeneficiary,
        /// and the result is returned as the IEnumerable held by the response.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingDetailDataContract> ReadAllCompoundingDetail(System.Guid request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<System.Guid>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingDetailDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllCompoundingDetail,
                new DataContract.Message.Request<System.Guid>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Parameterless read returning IEnumerable; an empty payload fills the envelope, as in the
        /// other parameterless methods.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDataContract> ReadAllCompoundingType()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllCompoundingType,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Sends the same parameter type as ReadAllCompoundSpecialConsideration, but to the
        /// ReadAllCompoundingTypeDetail operation, and returns CompoundingTypeDetailDataContract
        /// items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDetailDataContract> ReadAllCompoundingTypeDetail(DataContract.CDM.CompoundingTypeDetailParameterDataContract request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDetailDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllCompoundingTypeDetail,
                new DataContract.Message.Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Sends the identifier sequence as the payload and returns the response's dictionary from
        /// string keys to lists of PackDataContract, unchanged. This method neither enumerates nor
        /// copies the sequence, so an empty or null sequence is sent as given.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DataContract.CDM.PackDataContract>> ReadAllByProductIdentifier(System.Collections.Generic.IEnumerable<string> request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            // The nested generic type arguments spell out the dictionary and list types, so they
            // must be changed together with the operation's result type.
            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<System.Collections.Generic.IEnumerable<string>>, DataContract.Message.Response<System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<DataContract.CDM.PackDataContract>>>>(
                ref _client,
                _container,
                _client.ReadAllByProductIdentifier,
                new DataContract.Message.Request<System.Collections.Generic.IEnumerable<string>>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// The payload is a single ReadProductCategoriesByProductAndCategoryDataContract, forwarded
        /// as is, and the result is a sequence of ProductCategoryDataContract.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.ProductCategoryDataContract> ReadAllByProductsAndCategory(DataContract.CDM.ReadProductCategoriesByProductAndCategoryDataContract request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadProductCategoriesByProductAndCategoryDataContract>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.ProductCategoryDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllByProductsAndCategory,
                new DataContract.Message.Request<DataContract.CDM.ReadProductCategoriesByProductAndCategoryDataContract>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Unfiltered counterpart of ReadAllConfigurationsByGroup: it returns the same result type
        /// but sends an empty payload.
        /// </summary>
        public DataContract.CDM.ConfigurationDataContract[] ReadAllConfigurations()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.ConfigurationDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllConfigurations,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// The GroupParameter enum value is the whole payload. No check runs before sending, so an
        /// integer cast to GroupParameter outside its declared members is forwarded as well.
        /// </summary>
        public DataContract.CDM.ConfigurationDataContract[] ReadAllConfigurationsByGroup(DataContract.Enum.GroupParameter request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Enum.GroupParameter>, DataContract.Message.Response<DataContract.CDM.ConfigurationDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllConfigurationsByGroup,
                new DataContract.Message.Request<DataContract.Enum.GroupParameter>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Parameterless read of CountryDataContract[] using an empty payload and the same
        /// before-and-after context checks.
        /// </summary>
        public DataContract.CDM.CountryDataContract[] ReadAllCountries()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.CountryDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCountries,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Parameterless read of CreatinineClearanceFormulaDataContract[] through the
        /// ReadAllCreatinineClearanceFormula operation.
        /// </summary>
        public DataContract.CDM.CreatinineClearanceFormulaDataContract[] ReadAllCreatinineClearanceFormula()
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<DataContract.Common.EmptyDataContract>, DataContract.Message.Response<DataContract.CDM.CreatinineClearanceFormulaDataContract[]>>(
                ref _client,
                _container,
                _client.ReadAllCreatinineClearanceFormula,
                new DataContract.Message.Request<DataContract.Common.EmptyDataContract>()
                {
                    DataContract = new DataContract.Common.EmptyDataContract(),
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }

        /// <summary>
        /// Request and response share the element type ReadPriceForDateDataContract: the caller
        /// sends price-for-date entries and gets entries of the same type back. The input sequence
        /// is passed through without being read in this method.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract> ReadAllDefaultAacPrices(System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract> request)
        {
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<Interface.IPharmacyCdmService>.Execute<DataContract.Message.Request<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>>, DataContract.Message.Response<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>>>(
                ref _client,
                _container,
                _client.ReadAllDefaultAacPrices,
                new DataContract.Message.Request<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>>()
                {
                    DataContract = request,
                });
            if(!_userContextSensitive.IsActive)
            {
                return null;
            }
            // The returned sequence comes from the response envelope, not from the request object
            // passed in, even though the two have the same type.
            return response.DataContract;
        }
    }
}
