/*
 * Represents one row of a preparation adjustment, pairing a new composition with an optional old
 * one for the same product. Every read goes through GetNewValue or GetOldValue, which return the
 * type's default when the matching composition is unset. The NewQty and NewBilledQty setters write
 * straight into NewComposition and then refresh the prepared-over-billed flag.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModelService.Converter;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PreparationAdjustmentItemViewModel : ContainerViewModel, IPreparationAdjustmentItemViewModel
    {
        public PreparationAdjustmentItemViewModel() : base(typeof(PreparationAdjustmentItemViewModel).Name)
        {
         }

        #region Private functions
        /// <summary>
        /// Obtient la valeur d'un champ si la réponse de service est disponible, sinon la valeur par défaut or null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="f"></param>
        /// <returns></returns>
        T GetNewValue<T>(Func<T> f)
        {
            // With no new composition, string reads give null and decimal reads give 0.
            if (NewComposition == null)
                return default(T);

            return f();

        }

        T GetOldValue<T>(Func<T> f)
        {
            if (OldComposition == null)
                return default(T);

            return f();

        }
        #endregion

        #region Public properties

        public PrescriptionCompoundCompositionDataContract NewComposition { get; set; }
        public PrescriptionCompoundCompositionDataContract OldComposition { get; set; }

        public string Product
        {
            get { return GetNewValue(() => NewComposition.ProductName); }
        }
        public decimal? LastQty
        {
            // The explicit decimal? type argument makes a missing old composition show as null
            // rather than 0.
            get { return GetOldValue<decimal?>(() => OldComposition.QtyPrepared); }
        }
        public decimal? LastBilledQty
        {
            get { return GetOldValue<decimal?>(() => OldComposition.QtyBilled); }
        }
        public decimal NewQty
        {
            get { return GetNewValue(() => NewComposition.QtyPrepared);}
            set
            {
                // The assignment is wrapped in GetNewValue so it is skipped when NewComposition is
                // null; the returned value is ignored.
                GetNewValue(() => NewComposition.QtyPrepared = value);
                RaisePropertyChanged(() => NewQty);
                // The flag is computed from both quantities, so each setter must raise it too.
                RaisePropertyChanged(() => NewQtyPreparedOverQtyBilled);
            }

        }
        public decimal NewBilledQty
        {
            get { return GetNewValue(() => NewComposition.QtyBilled); }
            set
            {
                GetNewValue(() => NewComposition.QtyBilled = value);
                RaisePropertyChanged(() => NewBilledQty);
                RaisePropertyChanged(() => NewQtyPreparedOverQtyBilled);
            }

        }

        public virtual bool NewQtyPreparedOverQtyBilled
        {
            get
            {
                // For example, prepared 3.0 against billed 2.5 gives true; with no new composition
                // both read 0, giving false.
                return this.NewQty > NewBilledQty;
            }
        }

        #endregion
    }
}
