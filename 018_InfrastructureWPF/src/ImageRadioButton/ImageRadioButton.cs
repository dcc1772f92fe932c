/*
 * Extends RadioButton with five dependency properties: image visibility, an image Canvas, bold
 * text, a MessageType decoration, and that decoration's visibility. They only store values for
 * styles, templates and bindings; no code here reads them. Defaults are false, null and
 * MessageType.None.
 */
using Infrastructure.Common.Enums;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ImageRadioButton
{
    public class ImageRadioButton : RadioButton
    {

        public bool IsImageVisible
        {
            get { return (bool)GetValue(IsImageVisibleProperty); }
            set { SetValue(IsImageVisibleProperty, value); }
        }

        public static readonly DependencyProperty IsImageVisibleProperty =
            DependencyProperty.Register("IsImageVisible", typeof(bool), typeof(ImageRadioButton),
            new PropertyMetadata(false));

        /// <summary>
        /// Holds a Canvas element instance rather than an image source; as a UI element it can have
        /// only one visual parent at a time.
        /// </summary>
        public Canvas ImageCanvas
        {
            get { return (Canvas)GetValue(ImageCanvasProperty); }
            set { SetValue(ImageCanvasProperty, value); }
        }

        public static readonly DependencyProperty ImageCanvasProperty =
            DependencyProperty.Register("ImageCanvas", typeof(Canvas), typeof(ImageRadioButton),
            new PropertyMetadata(null));

        public bool IsTextBold
        {
            get { return (bool)GetValue(IsTextBoldProperty); }
            set { SetValue(IsTextBoldProperty, value); }
        }

        public static readonly DependencyProperty IsTextBoldProperty =
            DependencyProperty.Register("IsTextBold", typeof(bool), typeof(ImageRadioButton),
            new PropertyMetadata(false));

        public MessageType TextDecoratorType
        {
            get { return (MessageType)GetValue(TextDecoratorTypeProperty); }
            set { SetValue(TextDecoratorTypeProperty, value); }
        }

        public static readonly DependencyProperty TextDecoratorTypeProperty =
            DependencyProperty.Register("TextDecoratorType", typeof(MessageType), typeof(ImageRadioButton),
            new PropertyMetadata(MessageType.None));

        /// <summary>
        /// Independent of TextDecoratorType; a decorator type can be set while this stays false.
        /// </summary>
        public bool IsTextDecoratorVisible
        {
            get { return (bool)GetValue(IsTextDecoratorVisibleProperty); }
            set { SetValue(IsTextDecoratorVisibleProperty, value); }
        }

        public static readonly DependencyProperty IsTextDecoratorVisibleProperty =
            DependencyProperty.Register("IsTextDecoratorVisible", typeof(bool), typeof(ImageRadioButton),
            new PropertyMetadata(false));
    }
}
