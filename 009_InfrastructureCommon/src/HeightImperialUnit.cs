/*
 * Represents a height in feet and inches. It compares by feet, then inches, and steps one inch at
 * a time through ++ and --, carrying between 11 and 0 inches.
 */
using System;
using System.Text;

namespace Infrastructure.Common
{
    public class HeightImperialUnit : IComparable
    {
        public ushort Feet { get; set; }
        public ushort Inches { get; set; }

        public HeightImperialUnit()
        { }

        public HeightImperialUnit(HeightImperialUnit heightImperialUnit)
        {
            Feet = heightImperialUnit.Feet;
            Inches = heightImperialUnit.Inches;
        }

        /// <summary>
        /// Example: 5'11" becomes 6'0". An Inches value above 11 set through the property just
        /// keeps counting up, e.g. 12 becomes 13.
        /// </summary>
        protected void NextValue()
        {
            if (Inches == 11)
            {
                Feet++;
                Inches = 0;
            }
            else
            {
                Inches++;
            }
        }

        /// <summary>
        /// Example: 6'0" becomes 5'11", while 0'0" stays 0'0" because nothing goes below zero.
        /// </summary>
        protected void PreviousValue()
        {
            if (Inches == 0 && Feet > 0)
            {
                Feet--;
                Inches = 11;
            }
            else if (Inches > 0)
            {
                Inches--;
            }
        }

        public override string ToString()
        {
            // A zero height renders as an empty string; otherwise the format gives e.g. 5' 7".
            if (Feet == 0 && Inches == 0)
            {
                return string.Empty;
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("{0}' {1}\"", Feet, Inches);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Any argument that is not a HeightImperialUnit, null included, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is HeightImperialUnit)
            {
                var heightImperialUnit = obj as HeightImperialUnit;
                int compareResult = Feet.CompareTo(heightImperialUnit.Feet);
                if (compareResult == 0)
                {
                    compareResult = Inches.CompareTo(heightImperialUnit.Inches);
                }
                return compareResult;
            }
            throw new ArgumentException(string.Format("object is not a {0}", typeof(HeightImperialUnit).Name));
        }

        /// <summary>
        /// Both operators change the given instance and return it, so x++ or x-- alters that
        /// object. Use the copy constructor to keep the old value.
        /// </summary>
        public static HeightImperialUnit operator --(HeightImperialUnit heightImperialUnit)
        {
            heightImperialUnit.PreviousValue();
            return heightImperialUnit;
        }

        public static HeightImperialUnit operator ++(HeightImperialUnit heightImperialUnit)
        {
            heightImperialUnit.NextValue();
            return heightImperialUnit;
        }
    }
}
