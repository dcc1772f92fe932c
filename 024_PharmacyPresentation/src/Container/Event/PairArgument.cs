/*
 * Pairs an identifier that is fixed at construction with a result that any caller may fill in
 * later.
 */
namespace Pharmacy.Presentation.Container.Event
{
    public class PairArgument<TIdentifier, TResult>
    {
        public PairArgument(TIdentifier identifier)
        {
            this.Identifier = identifier;
        }

        public TIdentifier Identifier { get; protected set; }

        public TResult Result { get; set; }
    }

}
