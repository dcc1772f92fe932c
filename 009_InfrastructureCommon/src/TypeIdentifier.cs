using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common;

public static class TypeIdentifier
{
    /// <summary>
    /// Builds the name "value-typeName", for example "&lt;value&gt;-IService". Registration and
    /// resolution have to build exactly the same string for a lookup to succeed.
    /// </summary>
    public static string GetIdentifier(string typeName, FastUserAccess fastUserAccess)
    {
        return $"{fastUserAccess}-{typeName}";
    }

    public static string GetIdentifier(string typeName, EnumCanadaProvince province)
    {
        return $"{province}-{typeName}";
    }

    /// <summary>
    ///     Gets Identifier for a Type.
    /// </summary>
    /// <typeparam name="T">The type.</typeparam>
    /// <param name="province">The province.</param>
    /// <returns>The unique identifier.</returns>
    public static string GetIdentifier<T>(EnumCanadaProvince province)
    {
        return GetIdentifier(typeof(T).Name, province);
    }

    /// <summary>
    ///     Gets Identifier for a Type.
    /// </summary>
    /// <typeparam name="T">The type.</typeparam>
    /// <param name="fastUserAccess">The fastAccessMode.</param>
    /// <returns>The unique identifier.</returns>
    public static string GetIdentifier<T>(FastUserAccess fastUserAccess)
    {
        return GetIdentifier(typeof(T).Name, fastUserAccess);
    }
}
