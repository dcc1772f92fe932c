/*
 * Shows a message, optionally with an icon, and picks a per-type configuration for it. Setting
 * Type looks up the matching entry in Configurations and stores it in CurrentConfig. Text and
 * BoundText together decide what goes into Content. DisplayMode shows or hides the three named
 * template parts. Those parts are found only in OnApplyTemplate, which then applies Type and
 * DisplayMode again. A left-button release runs ClickCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using Infrastructure.Common.Enums;

namespace Infrastructure.WPF.TextDecoratorControl
{
    public class TextDecorator : ContentControl
    {
        /// <summary>
        /// Changing Type recomputes CurrentConfig through SetTypeTo.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(MessageType), typeof(TextDecorator), new PropertyMetadata(default(MessageType), (o, args) => ((TextDecorator)o).TypePropertyChanged(args)));
        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register("ClickCommand", typeof(ICommand), typeof(TextDecorator), new PropertyMetadata(null));
        public static readonly DependencyProperty ClickCommandParameterProperty = DependencyProperty.Register("ClickCommandParameter", typeof(object), typeof(TextDecorator), new PropertyMetadata(null));
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextDecorator), new PropertyMetadata(TextWrapping.NoWrap));
        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(TextDecorator), new PropertyMetadata(TextTrimming.None));
        /// <summary>
        /// Text is the fixed message; BoundText, when not empty, is shown in its place.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextDecorator), new PropertyMetadata(null, (o, args) => ((TextDecorator)o).UpdateShownText()));
        public static readonly DependencyProperty BoundTextProperty = DependencyProperty.Register("BoundText", typeof(string), typeof(TextDecorator), new PropertyMetadata(null, (o, args) => ((TextDecorator)o).UpdateShownText()));
        /// <summary>
        /// Each new value is copied into the control's own Visibility. Setting Visibility directly
        /// does not flow back into this property.
        /// </summary>
        public static readonly DependencyProperty FrameworkElementVisibilityProperty = DependencyProperty.Register("FrameworkElementVisibility", typeof(Visibility), typeof(TextDecorator), new PropertyMetadata(Visibility.Visible, (o, args) => ((TextDecorator)o).Visibility = (Visibility)args.NewValue));
        /// <summary>
        /// Registered with only a changed-callback, so the default value is the enum's default.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.Register("DisplayMode", typeof(TextDecoratorDisplayMode), typeof(TextDecorator), new PropertyMetadata(PropertyChanged));
        /// <summary>
        /// CurrentConfig is recomputed only when Type changes or the template is applied, not when
        /// items are added to this collection.
        /// </summary>
        public static readonly DependencyProperty ConfigurationsProperty = DependencyProperty.Register("Configurations", typeof(TextDecoratorConfigCollections), typeof(TextDecorator), new PropertyMetadata(null));
        public static readonly DependencyProperty CurrentConfigProperty = DependencyProperty.Register("CurrentConfig", typeof(TextDecoratorConfig), typeof(TextDecorator), new PropertyMetadata(null));

        static TextDecorator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextDecorator), new FrameworkPropertyMetadata(typeof(TextDecorator)));
        }

        public TextDecorator()
        {
            // The handler runs on release of the left button, not on press.
            MouseLeftButtonUp += ToastNotificationMouseLeftButtonUp;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new TextDecoratorAutomationPeer(this);
        }

        private void ToastNotificationMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // CanExecute and Execute get the same ClickCommandParameter. With no command, or when
            // CanExecute returns false, the click does nothing.
            if (ClickCommand != null && ClickCommand.CanExecute(ClickCommandParameter))
            {
                ClickCommand.Execute(ClickCommandParameter);
            }
        }

        private void TypePropertyChanged(DependencyPropertyChangedEventArgs args)
        { 
            var newToastType = (MessageType) args.NewValue;
            SetTypeTo(newToastType);
        }

        private void SetTypeTo(MessageType type)
        {
            // With no Configurations, CurrentConfig keeps its earlier value.
            if (Configurations != null)
            {
                // SingleOrDefault sets CurrentConfig to null when no entry matches the type. If
                // two entries share the same type, it throws InvalidOperationException.
                CurrentConfig = Configurations.SingleOrDefault(s => s.Type == type);
            }
        }

        public MessageType Type
        {
            get { return (MessageType) GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public ICommand ClickCommand
        {
            get { return (ICommand) GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        public object ClickCommandParameter
        {
            get { return GetValue(ClickCommandParameterProperty); }
            set { SetValue(ClickCommandParameterProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping) GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        public TextTrimming TextTrimming
        {
            get { return (TextTrimming) GetValue(TextTrimmingProperty); }
            set { SetValue(TextTrimmingProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string BoundText
        {
            get { return (string) GetValue(BoundTextProperty); }
            set { SetValue(BoundTextProperty, value); }
        }

        public Visibility FrameworkElementVisibility
        {
            get { return (Visibility) GetValue(FrameworkElementVisibilityProperty); }
            set { SetValue(FrameworkElementVisibilityProperty, value); }
        }

        /// <summary>
        /// BoundText takes priority unless it is null or empty. For example, with Text "Saved", an
        /// empty BoundText shows "Saved" and a BoundText of "3 files" shows "3 files". Content is
        /// written directly, so it only follows these two properties after one of them changes.
        /// </summary>
        private void UpdateShownText()
        {
            Content = string.IsNullOrEmpty(BoundText) ? Text : BoundText;
        }

        private static void PropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            // The pattern match passes over any object that is not a TextDecorator.
            if (dependencyObject is TextDecorator control)
            {
                control.DisplayModePropertyChanged((TextDecoratorDisplayMode) args.NewValue);
            }
        }

        private void DisplayModePropertyChanged(TextDecoratorDisplayMode newDisplayMode)
        {
            // Template parts are null until OnApplyTemplate finds them, so the null-conditional
            // calls skip them. OnApplyTemplate calls this method again once they exist.
            // SetCurrentValue changes the value without removing any binding or style setter on a
            // part's Visibility.
            switch (newDisplayMode)
            {
                case TextDecoratorDisplayMode.IconAndText:
                  IconControl?.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                  ObjectIconControl?.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                  ContentPresenter?.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                  break;

                case TextDecoratorDisplayMode.IconOnly:
                  ContentPresenter?.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);

                  IconControl?.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                  ObjectIconControl?.SetCurrentValue(VisibilityProperty, Visibility.Visible);

                  // Only IconOnly sets these on the control itself, as local values. The other
                  // modes leave them as they are.
                  BorderThickness = new Thickness(0);
                  HorizontalAlignment = HorizontalAlignment.Left;

                  break;

                case TextDecoratorDisplayMode.TextOnly:
                  IconControl?.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
                  ObjectIconControl?.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
                  ContentPresenter?.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                  break;

                default:
                  // Only reached for a value that is not one of the three named modes, such as a
                  // number cast to the enum.
                  throw new ArgumentOutOfRangeException();
            }
        }

        public TextDecoratorDisplayMode DisplayMode
        {
            get { return (TextDecoratorDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            // This is a direct cast, so a PART_Icon that is not an Image throws
            // InvalidCastException. A missing part gives null.
            IconControl = (System.Windows.Controls.Image)GetTemplateChild("PART_Icon");
            if(IconControl != null)
            {
                // The prefix gives each part its own Uid based on the control's Uid. For example,
                // a control Uid of "Save" yields "IconSave".
                IconControl.Uid = "Icon" + Uid;
            }

            ObjectIconControl = (ContentPresenter)GetTemplateChild("PART_ObjectIcon");
            if(ObjectIconControl != null)
            {
                ObjectIconControl.Uid = "ObjectIcon" + Uid;
            }

            // Uses "as", so a part of any other type is treated as missing and left null.
            ContentPresenter = GetTemplateChild("PART_ContentPresenter") as AutomatableContentPresenter;
            if(ContentPresenter != null)
            {
                ContentPresenter.Uid = "Content" + Uid;
            }

            // Applies again the Type and DisplayMode values that were set before the template
            // existed, since their change callbacks had no parts to work on.
            SetTypeTo(Type);
            DisplayModePropertyChanged(DisplayMode);
        }

        /// <summary>
        /// Set from OnApplyTemplate and null until then.
        /// </summary>
        protected internal AutomatableContentPresenter ContentPresenter
        {
            get;
            set;
        }

        protected internal System.Windows.Controls.Image IconControl
        {
            get;
            set;
        }

        protected internal ContentPresenter ObjectIconControl
        {
            get;
            set;
        }

        /// <summary>
        /// Content serialization makes designers and XAML writers save the items of the collection,
        /// not replace the collection object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextDecoratorConfigCollections Configurations
        {
            get
            {
                return (TextDecoratorConfigCollections) GetValue(ConfigurationsProperty);
            }
            set
            {
                SetValue(ConfigurationsProperty, value);
            }
        }

        public TextDecoratorConfig CurrentConfig
        {
            get
            {
                return (TextDecoratorConfig) GetValue(CurrentConfigProperty);
            }
            set
            {
                SetValue(CurrentConfigProperty, value);
            }
        }
    }

    /// <summary>
    /// A named subclass so the collection type can be created in XAML, which does not take generic
    /// types there.
    /// </summary>
    public class TextDecoratorConfigCollections : ObservableCollection<TextDecoratorConfig>
    {
    }
}
