/*
 * Creates, reads and deletes cookies by id, and exposes an IsSecure flag.
 */
using System.Web;

namespace Infrastructure.Server.Web
{
    public interface ICookieHelper
    {
        void CreateCookie(string id, string content);

        string ReadCookie(string id);

        void DeleteCookie(string id);

        bool IsSecure { get; }
    }
}
