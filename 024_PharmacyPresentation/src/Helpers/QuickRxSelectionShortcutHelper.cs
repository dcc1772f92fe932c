/*
 * Produces the observable list of quick prescription-selection shortcuts and decides, for each
 * one, whether it is focused, drawn in the light color or hidden by a flags configuration. Each
 * public entry point builds a list pairing a configuration flag with the shortcut it controls and
 * hands that list to the private builder. The full list also depends on whether TorsaTro is
 * active. The builder labels the enum's view-model items with localized text and styles them. It
 * then hides each listed shortcut whose flag is missing from the configuration, so shortcuts
 * absent from the pair list are not hidden by it.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Pharmacy.Presentation.Helpers
{
    public static class QuickRxSelectionShortcutHelper
    {
        /// <summary>
        /// config is tested with HasFlag, so it combines activation flags. For example, if it
        /// includes Patient but not CostSeparation, PatientSelection stays visible and
        /// CostSeparation is hidden.
        /// </summary>
        public static ObservableConcurrentCollection<QuickRxSelectionShortcutModel> GetQuickRxSelectionShortcuts(QuickSelectionOptionsActivation config, bool isTorsaTroActive)
        {
            var quickSelectionOptions = new List<KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>>()
            {
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber1, QuickRxSelectionShortcut.PrescriberSelection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber2, QuickRxSelectionShortcut.Prescriber2Selection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber3, QuickRxSelectionShortcut.Prescriber3Selection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber4, QuickRxSelectionShortcut.Prescriber4Selection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber5, QuickRxSelectionShortcut.Prescriber5Selection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Patient, QuickRxSelectionShortcut.PatientSelection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.CostSeparation, QuickRxSelectionShortcut.CostSeparation),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.DrugInteraction, QuickRxSelectionShortcut.DrugInteraction),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Privacy, QuickRxSelectionShortcut.Privacy),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.RxAndPrintingPreferences, QuickRxSelectionShortcut.RxAndPrintingPreferences),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.OpenDossierPatient, QuickRxSelectionShortcut.OpenDossierPatient),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.ActivePrescriptions, QuickRxSelectionShortcut.ActivePrescriptions)
            };

            // The same activation flag maps to a different shortcut depending on whether
            // TorsaTro is active. Only the chosen shortcut can be hidden or unhidden by this
            // option.
            if (isTorsaTroActive)
            {
                quickSelectionOptions.Add(new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.PrescriberAssistant, QuickRxSelectionShortcut.PrescriberAssistantSelection));
            }
            else
            {
                quickSelectionOptions.Add(new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.PrescriberAssistant, QuickRxSelectionShortcut.LegalInformationSelection));
            }

            // The clinic shortcut is always listed, so the hiding loop below hides it when its
            // flag is not set.
            quickSelectionOptions.Add(new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.PrescriberClinic, QuickRxSelectionShortcut.ClinicSelection));

            return GetQuickRxSelectionShortcuts(config, quickSelectionOptions);
        }

        /// <summary>
        /// Linked pharmacies get a shorter pair list. Shortcuts such as Prescriber2Selection or
        /// Privacy are therefore not governed by config here, and they fall through to the default
        /// styling as light-colored.
        /// </summary>
        public static ObservableConcurrentCollection<QuickRxSelectionShortcutModel> GetQuickRxSelectionShortcutsForLinkedPharmacies(QuickSelectionOptionsActivation config)
        {
            var quickSelectionOptions = new List<KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>>()
            {
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Prescriber1, QuickRxSelectionShortcut.PrescriberSelection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.Patient, QuickRxSelectionShortcut.PatientSelection),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.CostSeparation, QuickRxSelectionShortcut.CostSeparation),
                new KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>(QuickSelectionOptionsActivation.ActivePrescriptions, QuickRxSelectionShortcut.ActivePrescriptions),
            };

            return GetQuickRxSelectionShortcuts(config, quickSelectionOptions);
        }

        /// <summary>
        /// The pairs in quickSelectionOptions decide which shortcuts config can hide. In the
        /// default case they also decide which shortcuts are drawn normally rather than light.
        /// </summary>
        private static ObservableConcurrentCollection<QuickRxSelectionShortcutModel> GetQuickRxSelectionShortcuts(QuickSelectionOptionsActivation config, List<KeyValuePair<QuickSelectionOptionsActivation, QuickRxSelectionShortcut>> quickSelectionOptions)
        {
            // Labels are resolved with the current thread's UI culture, so the text follows
            // whatever culture is set when this runs.
            var quickRxSelectionShortcuts = new ObservableConcurrentCollection<QuickRxSelectionShortcutModel>(EnumViewModel<QuickRxSelectionShortcut>.GetItems(
                item => Infrastructure.DataContract.Helper.EnumHelper<QuickRxSelectionShortcut>.GetLocalizedText(item, Thread.CurrentThread.CurrentUICulture))
                    .Select(qrss =>
                    {
                        QuickRxSelectionShortcut quickRxSelectionShortcut = qrss.Value;
                        switch (quickRxSelectionShortcut)
                        {
                            case QuickRxSelectionShortcut.Continue:
                                // Continue is the only shortcut created with initial focus.
                                return new QuickRxSelectionShortcutModel(qrss, isFocused: true, useLightColor: true);
                            case QuickRxSelectionShortcut.PrescriberAssistantSelection:
                            // These four are always light-colored, whether or not they appear in
                            // the pair list or are enabled by config.
                            case QuickRxSelectionShortcut.LegalInformationSelection:
                            case QuickRxSelectionShortcut.ClinicSelection:
                            case QuickRxSelectionShortcut.OpenDossierProfessionnel:
                                return new QuickRxSelectionShortcutModel(qrss, isFocused: false, useLightColor: true);
                            // A shortcut is light only when no pair maps to it. For example, with
                            // the linked-pharmacy list PatientSelection is drawn normally while
                            // Prescriber2Selection is light.
                            default:
                                return new QuickRxSelectionShortcutModel(qrss, isFocused: false, useLightColor: quickSelectionOptions.All(qs => qs.Value != quickRxSelectionShortcut));
                        }
                    }));

            // Hiding runs after styling and only sets IsHiddenItem, so a hidden shortcut stays in
            // the collection with its style unchanged.
            foreach (var quickSelectionOption in quickSelectionOptions)
            {
                if (!config.HasFlag(quickSelectionOption.Key))
                {
                    // Only the first item with a matching value is hidden. If the shortcut is not
                    // among the view-model items, the pair is skipped.
                    var qrss = quickRxSelectionShortcuts.FirstOrDefault(i => i.Value == quickSelectionOption.Value);
                    if (qrss != null)
                    {
                        qrss.IsHiddenItem = true;
                    }
                }
            }

            return quickRxSelectionShortcuts;
        }
    }
}
