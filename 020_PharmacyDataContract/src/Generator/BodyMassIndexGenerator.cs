/*
 * Computes a body mass index from a weight and a height through the shared generator interface.
 * The inputs come from either constructor or the settable properties, and Generate returns null
 * unless both are present and non-zero.
 */
using Pharmacy.DataContract.Interface;
using System;

namespace Pharmacy.DataContract.Generator
{
    public class BodyMassIndexGenerator : IGenerator
    {
        public BodyMassIndexGenerator()
        { }

        public BodyMassIndexGenerator(decimal? weight, short? height)
        {
            this.Weight = weight;
            this.Height = height;
        }

        public decimal? Weight
        {
            get;
            set;
        }

        public short? Height
        {
            get;
            set;
        }

        public decimal? Generate()
        {
            if ((Height == null || Weight == null) ||
                (Height == 0 || Weight == 0))
            {
                return null;
            }
            else
            {
                // Height is divided by 100.0 before squaring, so a height of 170 becomes 1.7.
                decimal _height = (decimal)(Height / 100.0);
                // Example: weight 70 and height 170 give 70 / 2.89 = 24.22…, which rounds to 24.2.
                return Math.Round((decimal)(Weight / (_height * _height)), 1);
            }
        }
    }
}
