/*
 * Maps a pack unit's unique id to the observation unit used for it, by comparing the id against a
 * fixed set of ids in turn and returning on the first match.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Converter
{
    /// <summary>
    /// The converter from pack unit to observation unit
    /// </summary>
    public static class PackUnitToObservationUnitConverter
    {
        /// <summary>
        /// The checks run in order and stop at the first match. Each, dozen and spray ids give
        /// Undefined rather than a unit, and any id that is not listed falls through to Units.
        /// </summary>
        public static ObservationUnit Convert(Guid packUnitUniqueId)
        {
            // Grams
            if (packUnitUniqueId == Guid.Parse("46F50276-01EB-46F2-983A-A1A037BB8D76"))
            {
                return ObservationUnit.Grams;
            }

            // Milligrams
            if (packUnitUniqueId == Guid.Parse("0CE41BDE-FE8C-485F-BD36-7341327C8010"))
            {
                return ObservationUnit.Milligrams;
            }

            // Millilitres
            if (packUnitUniqueId == Guid.Parse("0C1EA642-35B3-4AD9-A632-C325CA619DB4"))
            {
                return ObservationUnit.Millilitres;
            }

            // Eaches, Dozens and Spray
            if (packUnitUniqueId == Guid.Parse("9557C1A3-9223-4B09-98E4-0A0EF2271912") || // EA
                packUnitUniqueId == Guid.Parse("FEC36C67-FBB1-4FF2-AF36-1473142B03FB") || // DOZ
                packUnitUniqueId == Guid.Parse("EAEF2169-1AF7-4DDD-9869-33176C22A7D8"))   // Spray
            {
                return ObservationUnit.Undefined;
            }

            // Default value is Units
            return ObservationUnit.Units;
        }
    }
}
