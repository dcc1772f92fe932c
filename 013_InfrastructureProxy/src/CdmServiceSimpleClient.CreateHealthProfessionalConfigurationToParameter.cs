using System;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region CreateCrudOperations

        /// <summary>
        /// Create a HealthProfessionalConfiguration
        /// </summary>
        /// <param name="request">The HealthProfessionalConfiguration to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalConfiguration, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateHealthProfessionalConfiguration(HealthProfessionalConfigurationDataContract request)
        {
            // The user context is read before any service work, so an inactive session never
            // triggers a repair or a remote call and the caller gets Guid.Empty. Every create
            // method in this region opens with the same guard, and they should stay alike.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // AutoRepair runs before the call's arguments are built, so the
            // _client.CreateHealthProfessionalConfiguration method group below binds to whatever
            // client instance AutoRepair has left in the field. Moving this line after the Execute
            // call would bind the delegate to the instance that existed before repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // The request contract is wrapped in a new Request envelope, and the reply is read as
            // Response of DataContractBase. Only UniqueId is read from that reply, so no derived
            // fields of the returned contract are used here.
            var healthProfessionalConfigurationDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalConfigurationDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateHealthProfessionalConfiguration,
                        new Request<HealthProfessionalConfigurationDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The context is checked again after the remote call, because the session can become
            // inactive while the call is running. In that case the service may already have stored
            // the record, but this method still returns Guid.Empty. A caller therefore cannot
            // treat Guid.Empty as proof that nothing was created.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // If the service returns a response whose DataContract is null, this dereference
            // throws NullReferenceException rather than returning Guid.Empty. The empty Guid only
            // ever comes from the two context checks.
            return healthProfessionalConfigurationDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a HealthProfessionalEstablishment
        /// </summary>
        /// <param name="request">The HealthProfessionalEstablishment to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalEstablishment, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateHealthProfessionalEstablishment(HealthProfessionalEstablishmentDataContract request)
        {
            // This uses the same active-context guard as the other create methods: no repair and
            // no remote call happen while the session is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must run before the delegate argument is evaluated, so that the establishment
            // call binds to the current client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var healthProfessionalEstablishmentDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalEstablishmentDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateHealthProfessionalEstablishment,
                        new Request<HealthProfessionalEstablishmentDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // An inactive context after the call hides the returned id, even if the establishment
            // was already persisted.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // A null DataContract in the response surfaces as an exception here, not as
            // Guid.Empty.
            return healthProfessionalEstablishmentDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a HealthProfessionalLicense
        /// </summary>
        /// <param name="request">The HealthProfessionalLicense to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalLicense, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request)
        {
            // Inactive sessions return Guid.Empty before the connection is touched.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The client is repaired first, so that _client.CreateHealthProfessionalLicense is
            // taken from the repaired instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var healthProfessionalLicenseDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalLicenseDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateHealthProfessionalLicense,
                        new Request<HealthProfessionalLicenseDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // A post-call check makes a session that ended mid-call look like a no-op to the
            // caller, even though the license may exist on the service.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return healthProfessionalLicenseDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a HealthProfessionalRestriction
        /// </summary>
        /// <param name="request">The HealthProfessionalRestriction to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalRestriction, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateHealthProfessionalRestriction(HealthProfessionalRestrictionDataContract request)
        {
            // The same early exit on an inactive context applies here, keeping this method in line
            // with the rest of the region.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This call has to stay before Execute, because the method group argument is evaluated
            // against _client at that point.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var healthProfessionalRestrictionDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalRestrictionDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateHealthProfessionalRestriction,
                        new Request<HealthProfessionalRestrictionDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty here can follow a successful server-side create, because the session
            // state is read again only after the call.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return healthProfessionalRestrictionDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a HealthProfessionalSpecialty
        /// </summary>
        /// <param name="request">The HealthProfessionalSpecialty to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalSpecialty, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateHealthProfessionalSpecialty(HealthProfessionalSpecialtyDataContract request)
        {
            // An inactive session short-circuits with Guid.Empty, with no repair attempt.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair precedes Execute so that the specialty call is bound to the current client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var healthProfessionalSpecialtyDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalSpecialtyDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateHealthProfessionalSpecialty,
                        new Request<HealthProfessionalSpecialtyDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The result is dropped if the session ended during the call.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return healthProfessionalSpecialtyDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Ingredient
        /// </summary>
        /// <param name="request">The Ingredient to save into the CDM.</param>
        /// <returns>The unique id of the persisted Ingredient, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateIngredient(IngredientDataContract request)
        {
            // The ingredient is not sent while the user context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The repair order matters in the same way as in the other methods, since the delegate
            // below captures the current _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var ingredientDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<IngredientDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateIngredient,
                        new Request<IngredientDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty can be returned even after the service accepted the ingredient, because
            // activity is checked again here.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This assumes a non-null response and DataContract. Either one being null throws
            // here.
            return ingredientDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Inventory
        /// </summary>
        /// <param name="request">The Inventory to save into the CDM.</param>
        /// <returns>The unique id of the persisted Inventory, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateInventory(InventoryDataContract request)
        {
            // This is the usual active-context guard before any service work.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The inventory call is bound to the client after repair, because this line runs
            // first.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var inventoryDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<InventoryDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateInventory,
                        new Request<InventoryDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // A session that ended mid-call yields Guid.Empty regardless of what the service
            // stored.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return inventoryDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a InventoryDevice
        /// </summary>
        /// <param name="request">The InventoryDevice to save into the CDM.</param>
        /// <returns>The unique id of the persisted InventoryDevice, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateInventoryDevice(InventoryDeviceDataContract request)
        {
            // This guard keeps an inactive session from reaching the connection repair.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This must come before the Execute arguments, so that CreateInventoryDevice binds to
            // the repaired client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var inventoryDeviceDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<InventoryDeviceDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateInventoryDevice,
                        new Request<InventoryDeviceDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The second context check can discard a valid id.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return inventoryDeviceDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a LabTest
        /// </summary>
        /// <param name="request">The LabTest to save into the CDM.</param>
        /// <returns>The unique id of the persisted LabTest, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateLabTest(LabTestDataContract request)
        {
            // The lab test is not sent while the context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair first, then bind _client.CreateLabTest in the Execute call below.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var labTestDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<LabTestDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateLabTest,
                        new Request<LabTestDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty after the call does not mean the lab test was rejected.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return labTestDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a LabTestDefinition
        /// </summary>
        /// <param name="request">The LabTestDefinition to save into the CDM.</param>
        /// <returns>The unique id of the persisted LabTestDefinition, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateLabTestDefinition(LabTestDefinitionDataContract request)
        {
            // This is the standard early exit on an inactive user context.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The order matters because the delegate argument reads _client after this repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var labTestDefinitionDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<LabTestDefinitionDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateLabTestDefinition,
                        new Request<LabTestDefinitionDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The post-call check can hide a definition that has already been persisted.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return labTestDefinitionDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a ListItem
        /// </summary>
        /// <param name="request">The ListItem to save into the CDM.</param>
        /// <returns>The unique id of the persisted ListItem, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateListItem(ListItemDataContract request)
        {
            // A list item is only sent for an active session.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair precedes delegate binding, as in every create method here.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var listItemDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<ListItemDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateListItem,
                        new Request<ListItemDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // An inactive context after the call returns Guid.Empty even if the item exists.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return listItemDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Manufacturer
        /// </summary>
        /// <param name="request">The Manufacturer to save into the CDM.</param>
        /// <returns>The unique id of the persisted Manufacturer, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateManufacturer(ManufacturerDataContract request)
        {
            // This is the same active-context guard as the other create methods.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // CreateManufacturer binds to the client left by this repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var manufacturerDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<ManufacturerDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateManufacturer,
                        new Request<ManufacturerDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The returned id is withheld if the session ended mid-call.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return manufacturerDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Mapping
        /// </summary>
        /// <param name="request">The Mapping to save into the CDM.</param>
        /// <returns>The unique id of the persisted Mapping, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateMapping(MappingDataContract request)
        {
            // No mapping is sent for an inactive session.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must come before the Execute argument list is evaluated.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var mappingDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<MappingDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateMapping,
                        new Request<MappingDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty here may follow a stored mapping.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return mappingDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a MappingTarget
        /// </summary>
        /// <param name="request">The MappingTarget to save into the CDM.</param>
        /// <returns>The unique id of the persisted MappingTarget, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateMappingTarget(MappingTargetDataContract request)
        {
            // This is the early exit on an inactive context.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The mapping target call binds to the client as it stands after repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var mappingTargetDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<MappingTargetDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateMappingTarget,
                        new Request<MappingTargetDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The second activity check can drop a valid id.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return mappingTargetDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a MedicalCondition
        /// </summary>
        /// <param name="request">The MedicalCondition to save into the CDM.</param>
        /// <returns>The unique id of the persisted MedicalCondition, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateMedicalCondition(MedicalConditionDataContract request)
        {
            // The medical condition is not sent while the context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair comes first so that the delegate below targets the current client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var medicalConditionDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<MedicalConditionDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateMedicalCondition,
                        new Request<MedicalConditionDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // A session that ended during the call returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return medicalConditionDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create or update a Card
        /// </summary>
        /// <param name="request">The Card to save into the CDM.</param>
        /// <returns>The unique id of the persisted Card, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateOrUpdateCompleteCard(CardDataContract request)
        {
            // Unlike the plain create methods, this calls a create-or-update operation, but it
            // still returns only the id and still returns Guid.Empty for an inactive context.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair comes before binding _client.CreateOrUpdateCompleteCard.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var cardDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<CardDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateOrUpdateCompleteCard,
                        new Request<CardDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // For an update, Guid.Empty here can follow a card change that the service has already
            // applied.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The returned id comes from the service reply, not from the request, so it is read
            // only after the call.
            return cardDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create or update a CompoundRecipe
        /// </summary>
        /// <param name="request">The CompoundRecipe to save into the CDM.</param>
        /// <returns>The unique id of the persisted CompoundRecipe, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract request)
        {
            // This create-or-update path uses the same guard. An inactive session sends neither
            // the recipe nor its ingredients.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The repair order is unchanged from the other methods: the delegate captures _client
            // after this line.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var compoundRecipeDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<CompoundRecipeDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateOrUpdateCompoundRecipeAndIngredients,
                        new Request<CompoundRecipeDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // A recipe and its ingredients may already be saved when this returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return compoundRecipeDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create or update a HealthProfessionalLicense
        /// </summary>
        /// <param name="request">The HealthProfessionalLicense to save into the CDM.</param>
        /// <returns>The unique id of the persisted HealthProfessionalLicense, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateOrUpdateHealthProfessionalLicenseInSilentMode(HealthProfessionalLicenseDataContract request)
        {
            // The silent-mode create-or-update follows the same guard-repair-call-guard sequence
            // as CreateHealthProfessionalLicense, but it calls a different service operation.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair comes before binding the silent-mode operation on _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var healthProfessionalLicenseDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<HealthProfessionalLicenseDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateOrUpdateHealthProfessionalLicenseInSilentMode,
                        new Request<HealthProfessionalLicenseDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty after the call does not show whether the license was created or updated.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return healthProfessionalLicenseDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Pack
        /// </summary>
        /// <param name="request">The Pack to save into the CDM.</param>
        /// <returns>The unique id of the persisted Pack, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreatePack(PackDataContract request)
        {
            // The pack is not sent for an inactive session.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // CreatePack binds to the client after repair, because this line comes first.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var packDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<PackDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreatePack,
                        new Request<PackDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The post-call check can hide a persisted pack.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return packDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a PackConfiguration
        /// </summary>
        /// <param name="request">The PackConfiguration to save into the CDM.</param>
        /// <returns>The unique id of the persisted PackConfiguration, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreatePackConfiguration(PackConfigurationDataContract request)
        {
            // This is the standard active-context guard.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must precede the Execute argument evaluation.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var packConfigurationDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<PackConfigurationDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreatePackConfiguration,
                        new Request<PackConfigurationDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The id is withheld if the session ended during the call.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return packConfigurationDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a PackSize
        /// </summary>
        /// <param name="request">The PackSize to save into the CDM.</param>
        /// <returns>The unique id of the persisted PackSize, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreatePackSize(PackSizeDataContract request)
        {
            // The pack size is only sent while the context is active.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The delegate below is bound to the client as repaired here.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var packSizeDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<PackSizeDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreatePackSize,
                        new Request<PackSizeDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty can follow a successful create of the pack size.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return packSizeDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a PackThirdPartyCoverage
        /// </summary>
        /// <param name="request">The PackThirdPartyCoverage to save into the CDM.</param>
        /// <returns>The unique id of the persisted PackThirdPartyCoverage, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request)
        {
            // This is the early exit for an inactive context.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair comes before CreatePackThirdPartyCoverage is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var packThirdPartyCoverageDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<PackThirdPartyCoverageDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreatePackThirdPartyCoverage,
                        new Request<PackThirdPartyCoverageDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // The second check can discard an id for a coverage that has already been stored.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return packThirdPartyCoverageDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a PackUnit
        /// </summary>
        /// <param name="request">The PackUnit to save into the CDM.</param>
        /// <returns>The unique id of the persisted PackUnit, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreatePackUnit(PackUnitDataContract request)
        {
            // No pack unit is sent for an inactive session.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair order matters because the delegate captures _client afterwards.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var packUnitDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<PackUnitDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreatePackUnit,
                        new Request<PackUnitDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // A session that ended mid-call returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return packUnitDataContractResponse.DataContract.UniqueId;
        }

        /// <summary>
        /// Create a Parameter
        /// </summary>
        /// <param name="request">The Parameter to save into the CDM.</param>
        /// <returns>The unique id of the persisted Parameter, or an empty Guid if the user context is not active.</returns>
        public System.Guid CreateParameter(ParameterDataContract request)
        {
            // This is the last create method and uses the same guard as the rest. A change to this
            // sequence belongs in every method of the region.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // CreateParameter binds to the client as it stands after this repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var parameterDataContractResponse =
                ServiceRepair<ICdmService>.Execute<
                    Request<ParameterDataContract>,
                    Response<DataContractBase>>(
                        ref _client, _container,
                        _client.CreateParameter,
                        new Request<ParameterDataContract>
                        {
                            DataContract = request
                        },
                        true);

            // Guid.Empty here may follow a parameter the service has already persisted.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // A null DataContract in the reply throws here instead of yielding Guid.Empty.
            return parameterDataContractResponse.DataContract.UniqueId;
        }

        #endregion CreateCrudOperations
    }
}
