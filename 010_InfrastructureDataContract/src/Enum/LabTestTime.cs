using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.LabTestTime))]
    public enum LabTestTime
    {
        /// <summary>
        /// None is 0 and is the default. Every later member gets its value from its position, so
        /// inserting or reordering members changes the stored meaning of existing values.
        /// </summary>
        None,
        /// <summary>
        /// A Jeun
        /// </summary>
        Fasting,
        /// <summary>
        /// Au petit-déjeuner
        /// </summary>
        BeforeBreakfast,
        /// <summary>
        /// Après le petit déjeuner
        /// </summary>
        AfterBreakfast,
        /// <summary>
        /// Avant le midi
        /// </summary>
        BeforeLunch,
        /// <summary>
        /// Après le midi
        /// </summary>
        AfterLunch,
        /// <summary>
        /// Avant le souper
        /// </summary>
        BeforeDinner,
        /// <summary>
        /// Après le souper
        /// </summary>
        AfterDinner,
        /// <summary>
        /// Au coucher
        /// </summary>
        BeforeBedtime,
        /// <summary>
        /// Avant les repas
        /// </summary>
        BeforeMeals,
        /// <summary>
        /// Après les repas
        /// </summary>
        AfterMeals,
        /// <summary>
        /// Avant exercice
        /// </summary>
        BeforeExercising,
        /// <summary>
        /// Après exercice
        /// </summary>
        AfterExercising,
        /// <summary>
        /// Non à jeun
        /// </summary>
        NotFasting,
        /// <summary>
        /// Autre
        /// </summary>
        Other
    }
}
