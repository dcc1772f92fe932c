/*
 * Exposes three fixed Guids that identify application kinds. They are parsed once and returned
 * through read-only properties, so each property yields the same value on every call.
 */
#region

using System;

#endregion

namespace Infrastructure.Common.Constant
{
    public static class ApplicationType
    {
        private static readonly Guid CyvivexGuid;
        private static readonly Guid WindowsServiceCyvivexGuid;
        private static readonly Guid ConversionServiceCyvivexGuid;

        /// <summary>
        /// Runs once, before any member is first used; an exception here would surface as
        /// TypeInitializationException.
        /// </summary>
        static ApplicationType()
        {
            CyvivexGuid = Guid.Parse("{A4F1749F-09D7-4E69-99AE-F1D7A3EA82BC}");
            WindowsServiceCyvivexGuid = Guid.Parse("{C547933E-299E-445E-A4B9-787C2708AAE0}");
            ConversionServiceCyvivexGuid = Guid.Parse("{4B772C4E-C054-416A-8869-D049AB7E4115}");
        }

        public static Guid Cyvivex => CyvivexGuid;
        public static Guid WindowsServiceCyvivex => WindowsServiceCyvivexGuid;

        public static Guid ConversionServiceCyvivex => ConversionServiceCyvivexGuid;
    }
}
