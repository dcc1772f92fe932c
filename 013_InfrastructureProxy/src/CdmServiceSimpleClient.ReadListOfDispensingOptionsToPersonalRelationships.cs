/*
 * Forwards batch lookups of CDM records, each keyed by a GuidListDataContract, to a remote
 * ICdmService and returns the typed array carried in the response. Every method follows the same
 * sequence on state shared across the partial class. It checks _userContextSensitive.IsActive,
 * then lets ServiceRepair<ICdmService>.AutoRepair possibly replace the _client field using
 * _container. It then calls ServiceRepair<ICdmService>.Execute with a delegate to the matching
 * ICdmService operation and the request wrapped in Request<GuidListDataContract>. The active check
 * is repeated after the response arrives, so a context that goes inactive mid-call yields null
 * instead of data. Because _client is passed by reference, a repair made inside any one method is
 * seen by every later call on this instance.
 */
namespace Infrastructure.Proxy
{
    using Common;
    using Common.Context;
    using Common.Service;
    using DataContract.CDM;
    using DataContract.Common;
    using DataContract.Message;
    using Interface;

    /// <summary>
    ///     Class CdmServiceSimpleClient.
    ///     Implements the <see cref="ICdmServiceSimpleClient" />
    /// </summary>
    /// <seealso cref="ICdmServiceSimpleClient" />
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress,
        ISimpleClientUpdatableUserContext
    {
        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of dispensing options.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.DispensingOptionDataContract[].</returns>
        public DispensingOptionDataContract[] ReadListOfDispensingOptions(GuidListDataContract request)
        {
            // Returns null before touching the client or the service when the user context is not
            // active. A caller gets the same null here as when the context lapses during the call,
            // so the return value alone does not tell the two cases apart.
            if (!_userContextSensitive.IsActive) return null;
            // _client is passed by reference, so AutoRepair may store a different ICdmService
            // instance in the field. This has to come before the next statement, because the
            // method group _client.ReadListOfDispensingOptions binds to whatever instance _client
            // holds at the moment that argument is evaluated.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right, so the delegate and the new Request are built
            // only after AutoRepair has finished. The caller's GuidListDataContract goes into the
            // wrapper unchanged, and this method does no null or empty check on it.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfDispensingOptions, new Request<GuidListDataContract> {DataContract = request},
                true);
            // Checked again after the round trip: if IsActive was true on entry but false by the
            // time Execute returns, the received response is discarded and null is returned.
            if (!_userContextSensitive.IsActive) return null;
            // The array is taken straight from the response's DataContract; this method does not
            // filter, sort or count it.
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of establishment third parties.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.EstablishmentThirdPartyDataContract[].</returns>
        public EstablishmentThirdPartyDataContract[] ReadListOfEstablishmentThirdParties(
            GuidListDataContract request)
        {
            // Same entry guard as the dispensing-option read: an inactive context causes neither a
            // repair attempt nor any remote traffic.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute receives the _client field by reference as well as a delegate to
            // ReadListOfEstablishmentThirdParties, so it works on the same slot that AutoRepair
            // has just handled.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfEstablishmentThirdParties, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Discards a response that arrives after the context has been deactivated, so
            // establishment third parties are never handed to an inactive context.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of establishment types.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.EstablishmentTypeDataContract[].</returns>
        public EstablishmentTypeDataContract[] ReadListOfEstablishmentTypes(GuidListDataContract request)
        {
            // The guard runs first so that an inactive context does not trigger the repair step on
            // the shared client.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The delegate targets ReadListOfEstablishmentTypes on the client as it stands after
            // AutoRepair. The request object is a fresh wrapper created for this call only.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfEstablishmentTypes, new Request<GuidListDataContract> {DataContract = request},
                true);
            // The second check keeps the rule that data reaches the caller only while the context
            // is active both before and after the remote call.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of establishments.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.EstablishmentDataContract[].</returns>
        public EstablishmentDataContract[] ReadListOfEstablishments(GuidListDataContract request)
        {
            // Every read in this class starts with the same IsActive test, so a new read added
            // here should keep that guard ahead of any use of _client.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Unlike most neighbouring calls, the delegate and the wrapper are written on one
            // statement here, but the evaluation order is unchanged: repair first, then delegate
            // binding, then Execute.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfEstablishments,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // A true IsActive on entry does not guarantee a result; the context is read again
            // here, after the call.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of health professional establishments.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.HealthProfessionalEstablishmentDataContract[].</returns>
        public HealthProfessionalEstablishmentDataContract[] ReadListOfHealthProfessionalEstablishments(
            GuidListDataContract request)
        {
            // Returns null without contacting the service while the user context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The call goes through ServiceRepair rather than straight to _client, so the remote
            // operation is reached only via Execute with the shared _client and _container.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfHealthProfessionalEstablishments, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // If the context lapses while Execute is still running, the health professional
            // establishments that came back are dropped.
            if (!_userContextSensitive.IsActive) return null;
            // Returns the DataContract array from the response exactly as received.
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of health professional licenses.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.HealthProfessionalLicenseDataContract[].</returns>
        public HealthProfessionalLicenseDataContract[] ReadListOfHealthProfessionalLicenses(
            GuidListDataContract request)
        {
            // Inactive context short-circuits here, before AutoRepair can change _client.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The request sent to ReadListOfHealthProfessionalLicenses is the caller's id list
            // wrapped in Request<GuidListDataContract>, with no other fields set on the wrapper in
            // this method.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfHealthProfessionalLicenses, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Re-reads IsActive so a deactivation during the licence lookup is honoured.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of health professional names.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.HealthProfessionalDataContract[].</returns>
        public HealthProfessionalDataContract[] ReadListOfHealthProfessionalNames(GuidListDataContract request)
        {
            // Same null-on-inactive entry rule as every other read in this class.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The operation returns HealthProfessionalDataContract elements, not a narrower
            // name-only type, and this method passes those records through as the service filled
            // them.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfHealthProfessionalNames, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Second guard: an answer that arrives after deactivation is not returned.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of health professional restrictions.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.HealthProfessionalRestrictionDataContract[].</returns>
        public HealthProfessionalRestrictionDataContract[] ReadListOfHealthProfessionalRestrictions(
            GuidListDataContract request)
        {
            // Guard before repair, so an inactive session leaves _client exactly as it was.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // AutoRepair on the previous line has already run, so this delegate is bound to the
            // repaired client for the restrictions lookup.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfHealthProfessionalRestrictions, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Drops the restrictions result if the context is no longer active once the call
            // completes.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of health professional specialties.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.HealthProfessionalSpecialtyDataContract[].</returns>
        public HealthProfessionalSpecialtyDataContract[] ReadListOfHealthProfessionalSpecialties(
            GuidListDataContract request)
        {
            // An inactive context yields null immediately, with no repair attempt and no request
            // built.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Specialties are fetched through the same Execute path, sharing _client and
            // _container with every other read here.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfHealthProfessionalSpecialties, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Re-checks IsActive after the specialties call so stale results do not reach an
            // inactive context.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of images.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.Common.ImageDataContract[].</returns>
        public ImageDataContract[] ReadListOfImages(GuidListDataContract request)
        {
            // Returns null up front for an inactive context.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Unlike the other reads, the element type ImageDataContract comes from
            // DataContract.Common rather than DataContract.CDM, but the request and call shape are
            // identical.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfImages,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // An image response received after deactivation is dropped here, so a large payload
            // that arrives late is still not passed on.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of ingredients.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.IngredientDataContract[].</returns>
        public IngredientDataContract[] ReadListOfIngredients(GuidListDataContract request)
        {
            // Entry guard shared by every read in this class.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The ingredient lookup delegate is created only after AutoRepair, so it never points
            // at a client instance that the repair step replaced.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfIngredients,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // Null is returned whenever the context has gone inactive during the ingredient call.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of inventory devices.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.InventoryDeviceDataContract[].</returns>
        public InventoryDeviceDataContract[] ReadListOfInventoryDevices(GuidListDataContract request)
        {
            // No repair and no call happen while the context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute is handed the inventory-device operation as a delegate rather than calling
            // it directly, so the call runs inside ServiceRepair's Execute.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfInventoryDevices, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Re-validates the context after the inventory-device call before any data is
            // returned.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of list items.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.ListItemDataContract[].</returns>
        public ListItemDataContract[] ReadListOfListItems(GuidListDataContract request)
        {
            // Returns null at once when IsActive is false.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // List items are requested with the same GuidListDataContract type as every other
            // read, so the ids in the request decide which items come back.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfListItems,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // A deactivation that happens during the list-item call turns the result into null.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of manufacturers.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.ManufacturerDataContract[].</returns>
        public ManufacturerDataContract[] ReadListOfManufacturers(GuidListDataContract request)
        {
            // Inactive context: no repair, no remote call, null result.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The manufacturer lookup uses the shared _client, so a repair made here also changes
            // the client used by later reads on this instance.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfManufacturers, new Request<GuidListDataContract> {DataContract = request},
                true);
            // Manufacturers received after the context went inactive are discarded.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of mapping targets.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.MappingTargetDataContract[].</returns>
        public MappingTargetDataContract[] ReadListOfMappingTargets(GuidListDataContract request)
        {
            // Same leading IsActive test as the other reads.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The mapping-target request is wrapped and sent exactly like the mapping read further
            // down; only the bound operation differs.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfMappingTargets, new Request<GuidListDataContract> {DataContract = request},
                true);
            // Checks the context once more after Execute before exposing the mapping targets.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of mappings.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.MappingDataContract[].</returns>
        public MappingDataContract[] ReadListOfMappings(GuidListDataContract request)
        {
            // Skips the whole exchange when the context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Mappings are fetched by binding ReadListOfMappings on the client that AutoRepair
            // left in _client.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfMappings,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // A context that becomes inactive during the mapping call makes this read return null.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of medical conditions.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.MedicalConditionDataContract[].</returns>
        public MedicalConditionDataContract[] ReadListOfMedicalConditions(GuidListDataContract request)
        {
            // Guard ahead of AutoRepair, as in every other read here.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The medical-condition operation is passed to Execute as a delegate, together with
            // the wrapped id list.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfMedicalConditions, new Request<GuidListDataContract> {DataContract = request},
                true);
            // Medical conditions are withheld if the context has lapsed by the time the response
            // arrives.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of pack sizes.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.PackSizeDataContract[].</returns>
        public PackSizeDataContract[] ReadListOfPackSizes(GuidListDataContract request)
        {
            // An inactive context returns null without contacting the service.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Pack sizes follow the same repair-then-execute order; swapping the two statements
            // would bind the delegate before the repair step runs.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfPackSizes,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // The post-call guard drops pack sizes if the context changed while the call was in
            // progress.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of pack third party coverages.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.PackThirdPartyCoverageDataContract[].</returns>
        public PackThirdPartyCoverageDataContract[] ReadListOfPackThirdPartyCoverages(
            GuidListDataContract request)
        {
            // Inactive contexts get null here, before any work is done.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Coverage records are requested with the caller's GuidListDataContract unchanged
            // inside a new Request wrapper.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfPackThirdPartyCoverages, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Returns null rather than coverage data once the context is no longer active.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of pack units.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.PackUnitDataContract[].</returns>
        public PackUnitDataContract[] ReadListOfPackUnits(GuidListDataContract request)
        {
            // Entry guard: nothing is sent while the context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Pack units use the one-statement form of the same Execute call, with the delegate
            // bound after AutoRepair.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfPackUnits,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // Drops the pack-unit result if the context went inactive during the call.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of pack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.PackDataContract[].</returns>
        public PackDataContract[] ReadListOfPacks(GuidListDataContract request)
        {
            // Null is returned at once for an inactive context.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The pack lookup shares _client and _container with the pack-size, pack-unit and
            // coverage reads, so a repair in any of them carries over to the others.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfPacks,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // The pack response is returned only if the context is still active after Execute.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of parameters.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.ParameterDataContract[].</returns>
        public ParameterDataContract[] ReadListOfParameters(GuidListDataContract request)
        {
            // Same inactive-context short-circuit as the other reads.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Parameters are requested through Execute with the wrapped id list and a delegate to
            // ReadListOfParameters.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadListOfParameters,
                new Request<GuidListDataContract> {DataContract = request}, true);
            // Parameter data received after deactivation is discarded rather than returned.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Reads the list of personal relationships.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>DataContract.CDM.PersonalRelationshipDataContract[].</returns>
        public PersonalRelationshipDataContract[] ReadListOfPersonalRelationships(GuidListDataContract request)
        {
            // Returns null without repair or remote traffic when the context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The personal-relationship operation is bound on the client left in _client by
            // AutoRepair and run through Execute with the shared container.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.ReadListOfPersonalRelationships, new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Final guard: relationships that arrive after the context is deactivated are dropped
            // and null is returned instead.
            if (!_userContextSensitive.IsActive) return null;
            // Hands back the response's DataContract array exactly as received.
            return response.DataContract;
        }
    }
}
