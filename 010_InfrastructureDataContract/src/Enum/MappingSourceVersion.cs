/*
 * Source systems a mapping comes from, with fixed numbers: software sources use 0 to 6, special
 * sources start at 1000, and All is 9999.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MappingSourceVersion))]
    public enum MappingSourceVersion
    {
        AssystRxL = 0,
        Simplicity = 1,
        VigilanceMappingXml = 2,
        Flexipharm = 3,
        Kroll = 4,
        Xdrx = 5,
        Logipharm = 6,

        #region Special

        /// <summary>
        /// Special sources count up by one from 1000; a new one takes the next free number after
        /// 1022.
        /// </summary>
        Aqpp = 1000,
        Ramq = 1001,
        Cmq = 1002,
        Oiiq = 1003,
        Odb = 1004,
        HealthCanada = 1005,
        SynoLin = 1006,
        Vigilance = 1007,
        Opq = 1008,
        AbcDpl = 1009,
        NlPdp = 1010,
        Apsi = 1011,
        Cpso = 1012,
        Cpsnl = 1013,
        Cpsa = 1014,
        Cpsbc = 1015,
        Cpsm = 1016,
        Cpsns = 1017,
        Cpspei = 1018,
        Cpssk = 1019,
        Hssnt = 1020,
        Hssnu = 1021,
        Ymc = 1022,

        #endregion Special

        All = 9999
    }
}
