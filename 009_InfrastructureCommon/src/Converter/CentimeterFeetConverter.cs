namespace Infrastructure.Common.Converter
{
    #region using

    using System;

    #endregion using

    /// <summary>
    /// Convert a centimeter measure to imperial unit feet &amp; inches
    /// </summary>
    public class CentimeterFeetConverter
    {
        #region Private Constants

        /// <summary>
        /// Equals 1 / 2.54, so inches = cm / 2.54.
        /// </summary>
        private const double InchesFactor = 0.39370078740157477; // Centimeters to inches factor (cm -> inches)

        private const int FeetsFactor = 12;    // Inches in feet (1 feet = 12 inches) 

        #endregion Private Constants

        #region Methods

        /// <summary>
        /// Convert centimeters to imperial unit feet &amp; inches (truncated to whole inches)
        /// </summary>
        /// <param name="centimeters">ushort centimeters</param>
        /// <returns>imperialUnit</returns>
        /// <remarks>
        /// Example :
        ///     input : (ushort)163
        ///     output : new HeightImperialUnit() { Feet = 5, Inches = 4 }
        /// </remarks>
        public HeightImperialUnit Convert(ushort centimeters)
        {
            var imperialUnit = new HeightImperialUnit();

            // Zero gives an empty height, which ConvertBack maps back to 0, so the two agree on
            // "not set".
            if (centimeters == 0) return imperialUnit;

            // convert centimeters to feet and inches 
            var inches = centimeters * InchesFactor;

            long remainder;
            // Truncating rather than rounding means 163 cm = 64.17 in becomes 64 in, which DivRem
            // splits into 5 ft 4 in.
            imperialUnit.Feet = (ushort)Math.DivRem((long)inches, FeetsFactor, out remainder);
            imperialUnit.Inches = (ushort)remainder;

            return imperialUnit;
        }

        /// <summary>
        /// Convert imperial unit feet &amp; inches to centimeters (rounded to nearest whole number)
        /// </summary>
        /// <param name="heightImperialUnit">imperial unit height (ft,in)</param>
        /// <returns>Result in centimeters</returns>
        /// <remarks>
        /// Example :
        ///     input : new HeightImperialUnit() { Feet = 5, Inches = 4 }
        ///     output : 163
        /// </remarks>
        public ushort ConvertBack(HeightImperialUnit heightImperialUnit)
        {
            if (heightImperialUnit == null || (heightImperialUnit.Feet == 0 && heightImperialUnit.Inches == 0)) return 0;

            // 5 ft 4 in = 64 in, and 64 / 0.3937 ≈ 162.56, which rounds to 163. Because Convert
            // truncates, a round trip can move the result by about 1 cm.
            var result = (ushort)Math.Round(((heightImperialUnit.Feet * FeetsFactor) + heightImperialUnit.Inches) / InchesFactor, 0, MidpointRounding.AwayFromZero);

            return result;
        }

        #endregion Methods
    }
}
