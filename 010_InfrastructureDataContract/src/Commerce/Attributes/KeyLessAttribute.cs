using System;

namespace Infrastructure.DataContract.Commerce.Attributes
{
    /// <summary>
    /// To prevent the Commerce Enterprise API client library generator to add a default constructor when  genering a private property called "key".
    /// </summary>
    public class KeyLessAttribute : Attribute
    {
    }
}
