/*
 * Both Execute and Fail return TReturn. TReturn is covariant and TParam is contravariant.
 */
namespace Infrastructure.Server.Reliability
{
    public interface IBreakableContext<out TReturn, in TParam>
    {
        TReturn Execute(TParam param);

        TReturn Fail();

        bool IsAlive();
        string GetHost();
    }
}
