using Infrastructure.DataContract.Attributes;
using AddressStreetDirectionRes = Infrastructure.DataContract.Resources.Address.Enum.AddressStreetDirection;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Street direction
    /// </summary>
    [EnumResource(typeof(AddressStreetDirectionRes))]
    public enum AddressStreetDirection
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,


        /// <summary>
        /// East
        /// </summary>
        East = 10,

        /// <summary>
        /// North
        /// </summary>
        North = 20,

        /// <summary>
        /// North East
        /// </summary>
        NorthEast = 30,

        /// <summary>
        /// North West
        /// </summary>
        NorthWest = 40,

        /// <summary>
        /// South
        /// </summary>
        South = 50,

        /// <summary>
        /// South East
        /// </summary>
        SouthEast = 60,

        /// <summary>
        /// South West
        /// </summary>
        SouthWest = 70,

        /// <summary>
        /// West
        /// </summary>
        West = 80,
    }
}
