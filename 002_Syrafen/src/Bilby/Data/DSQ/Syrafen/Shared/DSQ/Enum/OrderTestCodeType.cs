/*
 * Lists the kinds of order test code, with Other as the zero default.
 */
namespace Bilby.Data.DSQ.Syrafen.Shared.DSQ.Enum
{
    public enum OrderTestCodeType
    {
        Other = 0,
        Chapitre = 1,
        Profil = 2
    }
}
