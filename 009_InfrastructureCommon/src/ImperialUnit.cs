/*
 * Plain data holder for an imperial measure: a numeric value, display text, feet and inches.
 */
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common
{
    public class ImperialUnit : IImperialUnit
    {
        public ushort Value { get; set; }
        public string Text { get; set; }
        public int Feet { get; set; }
        public int Inches { get; set; }
    }
}
