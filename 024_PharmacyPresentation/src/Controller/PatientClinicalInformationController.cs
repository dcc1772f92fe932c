/*
 * Gives view models clinical reference lists and lookups through a CDM data handler that is
 * resolved lazily. The creatinine clearance formula list is read once into a static cache through
 * the first named queue and filtered per request. The five other list reads return their result at
 * once when the handler reports that list as cached. Otherwise they queue a two-step action list,
 * a read followed by the caller's callback marked RunOnUI, and return null, so callers must handle
 * both paths. The remaining lookups delegate straight to the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Converter;
using Pharmacy.Presentation.DataHandler;

namespace Pharmacy.Presentation.Controller
{
    public class PatientClinicalInformationController : IPatientClinicalInformationController
    {
        /// <summary>
        /// Static, so every instance shares these queues. Methods pick a queue by its position in
        /// this name array (0 formulas through 5 update reasons), so reordering or inserting a name
        /// shifts those indexes.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(new[] { "PatientClinicalInformationController.ReadFormulaList", "PatientClinicalInformationController.ReadAllSeverities", "PatientClinicalInformationController.ReadAllCertainties", "PatientClinicalInformationController.ReadAllReactionCodes", "PatientClinicalInformationController.ReadAllPersonalRelationships", "PatientClinicalInformationController.ReadAllUpdateReasons" });

        /// <summary>
        /// Lazy defers the factory call until CdmDataHandler is first used. With the default
        /// thread-safety mode, the factory runs at most once per instance.
        /// </summary>
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        protected ICdmDataHandler CdmDataHandler => _cdmDataHandler.Value;

        public PatientClinicalInformationController(Func<ICdmDataHandler> cdmDataHandler)
        {
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
        }

        /// <summary>
        /// A static cache shared across instances. It is assigned only inside the private
        /// ReadFormulaList and never cleared in this class.
        /// </summary>
        private static CreatinineClearanceFormulaDataContract[] _formulaList;

        public void InitializeCreatinineClearanceFormula()
        {
            // Warms the cache by requesting the full list with a callback that does nothing.
            ReadFormulaList(false, i => { });
        }

        public void ReadFormulaList(bool onlyCalculatedFomula, Action<CreatinineClearanceFormulaDataContract[]> callback)
        {
            // Hands the flag, the private overload as the work, and the callback to queue 0.
            QueueableControllers[0].Enqueue(onlyCalculatedFomula, ReadFormulaList, callback);
        }

        private CreatinineClearanceFormulaDataContract[] ReadFormulaList(bool onlyCalculatedFomula)
        {
            if (_formulaList == null)
            {
                _formulaList = CdmDataHandler.ReadAllCreatinineClearanceFormula();
            }
            // For example, with the flag set, only entries that GetCalculatedFomula accepts are
            // copied into a new array. Without it, the cached array itself is returned, so callers
            // must not modify it.
            if (onlyCalculatedFomula)
            {
                return _formulaList.Where(PatientClinicalInformationHelper.GetCalculatedFomula).ToArray();
            }
            return _formulaList;
        }

        public ListItemDataContract[] ReadAllSeverities(Action<ListItemDataContract[]> severitiesAvailableCallback)
        {
            // On this path the result is returned directly and severitiesAvailableCallback is
            // never invoked.
            if (CdmDataHandler.IsSeverityCached)
            {
                return CdmDataHandler.ReadAllSeverity();
            }

            // Both steps capture SecurityContext.Current at queue time; the callback step is
            // flagged to run on the UI.
            var queueableActions = new List<QueueableAction>
            {
                new QueueableAction<object, ListItemDataContract[]>(o => CdmDataHandler.ReadAllSeverity(), SecurityContext.Current),
                new QueueableAction<ListItemDataContract[]>(severitiesAvailableCallback, SecurityContext.Current) { RunOnUI = true },
            };

            QueueableControllers[1].QueueAction(queueableActions, false);
            // Null means the list will arrive through the callback, not that it is empty.
            return null;
        }

        public ListItemDataContract[] ReadAllCertainties(Action<ListItemDataContract[]> certaintiesAvailableCallback)
        {
            if (CdmDataHandler.IsCertaintyCached)
            {
                return CdmDataHandler.ReadAllCertainty();
            }

            var queueableActions = new List<QueueableAction>
            {
                new QueueableAction<object, ListItemDataContract[]>(o => CdmDataHandler.ReadAllCertainty(), SecurityContext.Current),
                new QueueableAction<ListItemDataContract[]>(certaintiesAvailableCallback, SecurityContext.Current) { RunOnUI = true },
            };

            // Same pattern as severities, on queue 2.
            QueueableControllers[2].QueueAction(queueableActions, false);
            return null;
        }

        public ListItemDataContract[] ReadAllReactionCodes(Action<ListItemDataContract[]> reactionCodesAvailableCallback)
        {
            if (CdmDataHandler.IsReactionCodeCached)
            {
                return CdmDataHandler.ReadAllReactionCode();
            }

            var queueableActions = new List<QueueableAction>
            {
                new QueueableAction<object, ListItemDataContract[]>(o => CdmDataHandler.ReadAllReactionCode(), SecurityContext.Current),
                new QueueableAction<ListItemDataContract[]>(reactionCodesAvailableCallback, SecurityContext.Current) { RunOnUI = true },
            };

            // Same pattern, on queue 3.
            QueueableControllers[3].QueueAction(queueableActions, false);
            return null;
        }

        public PersonalRelationshipDataContract[] ReadAllPersonalRelationships(Action<PersonalRelationshipDataContract[]> personalRelationshipsAvailableCallback)
        {
            if (CdmDataHandler.IsPersonalRelationshipCached)
            {
                return CdmDataHandler.ReadAllPersonalRelationship();
            }

            var queueableActions = new List<QueueableAction>
            {
                new QueueableAction<object, PersonalRelationshipDataContract[]>(o => CdmDataHandler.ReadAllPersonalRelationship(), SecurityContext.Current),
                new QueueableAction<PersonalRelationshipDataContract[]>(personalRelationshipsAvailableCallback, SecurityContext.Current) { RunOnUI = true },
            };

            // Same pattern, on queue 4, returning personal relationship contracts instead of list
            // items.
            QueueableControllers[4].QueueAction(queueableActions, false);
            return null;
        }

        public ListItemDataContract[] ReadAllUpdateReasons(Action<ListItemDataContract[]> updateReasonsAvailableCallback)
        {
            if (CdmDataHandler.IsUpdateReasonCached)
            {
                return CdmDataHandler.ReadAllUpdateReason();
            }

            var queueableActions = new List<QueueableAction>
            {
                new QueueableAction<object, ListItemDataContract[]>(o => CdmDataHandler.ReadAllUpdateReason(), SecurityContext.Current),
                new QueueableAction<ListItemDataContract[]>(updateReasonsAvailableCallback, SecurityContext.Current) { RunOnUI = true },
            };

            // Same pattern, on queue 5.
            QueueableControllers[5].QueueAction(queueableActions, false);
            return null;
        }

        public IngredientDataContract ReadIngredient(Infrastructure.DataContract.DataContractBase ingredient)
        {
            // Called synchronously, with no queue and no caching in this class; the lookups below
            // work the same way.
            return CdmDataHandler.ReadIngredient(ingredient);
        }

        public AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid allergenTypeDetailUniqueId)
        {
            return CdmDataHandler.ReadAllergenTypeForAllergenTypeDetail(allergenTypeDetailUniqueId);
        }

        public AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(Infrastructure.DataContract.Enum.AllergyIntoleranceType allergyIntoleranceType)
        {
            return CdmDataHandler.ReadAllergenTypeDetailByStandardType(allergyIntoleranceType);
        }

        public ProfessionalTypeDataContract ReadProfessionalTypeDataContract(Infrastructure.DataContract.Enum.StandardProfessionalType standardProfessionalType)
        {
            return CdmDataHandler.ReadProfessionalTypeDataContract(standardProfessionalType);
        }
    }
}
