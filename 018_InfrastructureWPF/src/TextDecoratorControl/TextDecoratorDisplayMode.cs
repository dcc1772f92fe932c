/*
 * Three display choices: icon with text, icon alone, or text alone.
 */
namespace Infrastructure.WPF.TextDecoratorControl
{
    public enum TextDecoratorDisplayMode
    {
        IconAndText,
        IconOnly,
        TextOnly
    }
}
