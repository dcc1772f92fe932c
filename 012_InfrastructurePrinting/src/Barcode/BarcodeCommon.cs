/*
 * Base for barcode encoders that holds the raw data a subclass encodes and the error messages
 * raised while encoding. Error records the message and then throws, so the list ends with the
 * message that stopped encoding.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Printing.Barcode
{
    internal abstract class BarcodeCommon
    {
        // Public Data To OutSide.
        public string RawData => Raw_Data;

        public List<string> Errors => _Errors;

        //Raw data is data that have been modified or excluded before encoding.  Subclasses
        // must initialize this value,if their input data isn't the data that get's encoded.
        protected string Raw_Data = "";

        // Used to Store Error Messages
        protected List<string> _Errors = new List<string>();

        public void Error(string ErrorMessage)
        {
            _Errors.Add(ErrorMessage);
            throw new Exception(ErrorMessage);
        }

        public bool IsNumeric(string input)
        {
            try
            {
                int value;
                // A string passes either when int.TryParse accepts it, which allows a sign and
                // surrounding spaces within int range, or when every character is a digit, which
                // covers long digit runs; an empty string passes.
                if (!int.TryParse(input, out value))
                    foreach (char c in input)
                        if (!char.IsDigit(c))
                            return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
