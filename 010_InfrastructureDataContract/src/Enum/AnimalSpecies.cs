/*
 * Numbers species 1–16, with None at 0 and Other at 99, which leaves 17–98 unused. The attribute
 * ties the enum to the AnimalSpeciesRes resource class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(AnimalSpeciesRes))]
    public enum AnimalSpecies
    {
        None = 0,
        Cat = 1,
        Dog = 2,
        Bird = 3,
        Horse = 4,
        Pig = 5,
        Rabbit = 6,
        Cow = 7,
        Mouse = 8,
        Rat = 9,
        Sheep = 10,
        Chicken = 11,
        Duck = 12,
        Turtle = 13,
        Snake = 14,
        Lizard = 15,
        Fish = 16,
        Other = 99
    }
}
