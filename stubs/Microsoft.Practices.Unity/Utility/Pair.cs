// Stand-in for the Unity 2/3 utility types (Microsoft.Practices.Unity.Utility), which Unity 5 no longer
// has, written from the callers in this project. Everything else of Unity 2/3 is taken from the Unity 5
// package (namespace Unity).
namespace Microsoft.Practices.Unity.Utility
{
    /// <summary>
    /// Two values kept together.
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; private set; }

        public TSecond Second { get; private set; }
    }
}
