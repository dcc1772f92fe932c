/*
 * Answers whether a token with the given text is already present.
 */
namespace Infrastructure.WPF.TokenizedTextBox.Implementation
{
    public interface ITokenCollectionProvider
    {
        bool IsTokenAlreadyExist(string text);
    }
}
