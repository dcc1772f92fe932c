using Infrastructure.Common.Enums;

namespace Infrastructure.WPF.TextDecoratorControl
{
    /// <summary>
    /// One entry of TextDecorator.Configurations: the decorator picks the entry whose Type
    /// matches its own as CurrentConfig.
    /// </summary>
    public class TextDecoratorConfig
    {
        public MessageType Type { get; set; }
    }
}
