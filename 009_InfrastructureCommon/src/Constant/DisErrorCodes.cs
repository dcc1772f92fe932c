namespace Infrastructure.Common.Constant
{
    /// <summary>
    /// All Error Codes managed by DIS, which have nothing to do with the Edit
    /// (in DIS, Edit Error Codes are also defined in the Pharmacoach library file: 
    /// DispenserProjectSource/DispenserClient.Code.Common/scripts/constant.js
    /// </summary>
    public static class DisErrorCodes
    {
        // Error Codes provided by Pharmacoach
        public const string ProfileOutdated = "MSGTH003_E0007"; // DUR information outdated
        /// <summary>
        /// Codes keep their upstream spelling and form; they are matched as exact strings.
        /// </summary>
        public const string ProductNotAutorized = "MSENT038_E0002"; // Product not authorized
        public const string ProductNotRecognized = "MSCTH105_E0003"; // Pharmaceutical Product not recognized
        public const string AuthorRootError = "MSCTH007_E0004"; // Author Root error (OID)
        public const string CompoundNotAutorized = "MSCTH105_E0004"; // Compound not authorized
        public const string CompoundIngredientNotAutorized = "MSCTH105_E0005"; // Compound Ingredient not authorized (supply operation is prohibited)
        public const string DuplicateEventIdDetected = "MSGTH005_E0006"; // Duplicate eventID detected.
        public const string EventIdAlreadyCanceled = "MSENT055_E0001"; // EventID already canceled
        public const string DuplicateEventIdAlreadyCanceled = "MSGTH005_E0007"; // Duplicate eventID not taken into account, but eventID already canceled
        // RGPT : Duplicate content but that can't be resend again
        public const string DuplicateEventIdCannotResend = "MSGTH005_E0001"; // Duplicate eventID not taken into account. Resend not allowed.

        // Error Code caused by Retraction
        public const string CannotRetractDispense = "(703811)"; // Dispense cannot be retracted

        // Error Code cause by Supply
        public const string CannotRetractDispense2 = "(703803)"; // echeck not paid. Dispense cannot be retracted
        public const string CannotRetractRx = "(703715)"; // no more OTC sale retractable (1rst Rx)
        public const string CannotRetractOTC = "(703603)"; // no more OTC sale retractable (1rst OTC)
    }
}
