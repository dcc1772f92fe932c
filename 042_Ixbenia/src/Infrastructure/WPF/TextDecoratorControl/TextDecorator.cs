/*
 * A ContentControl for a message that shows an icon and/or content according to DisplayMode. Its
 * MessageType picks a matching entry from Configurations into CurrentConfig for the template to
 * use. Template parts are fetched in OnApplyTemplate, which also re-runs the Type and DisplayMode
 * logic, because change callbacks may fire before the parts exist or not fire at all for defaults.
 * A left-button release runs ClickCommand with ClickCommandParameter when the command allows it. A
 * custom automation peer exposes the icon and content parts as children.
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
        public static readonly DependencyProperty TypeProperty;
        public static readonly DependencyProperty ClickCommandProperty;
        public static readonly DependencyProperty ClickCommandParameterProperty;
        public static readonly DependencyProperty TextWrappingProperty;
        public static readonly DependencyProperty DisplayModeProperty;



        static TextDecorator()
        {
            // The default is Success. A change callback never runs for a default value, which is
            // why OnApplyTemplate calls SetTypeTo itself.
            TypeProperty = DependencyProperty.Register("Type", typeof(MessageType), typeof(TextDecorator),
                new PropertyMetadata(MessageType.Success, (o, args) => ((TextDecorator)o).TypePropertyChanged(args)));

            
            ClickCommandProperty = DependencyProperty.Register("ClickCommand", typeof(ICommand), typeof(TextDecorator),
                new PropertyMetadata(null));

            ClickCommandParameterProperty = DependencyProperty.Register("ClickCommandParameter", typeof(object), typeof(TextDecorator), new PropertyMetadata(null));


            TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextDecorator), new PropertyMetadata(TextWrapping.NoWrap));

            // Only a callback is given, so the default is the enum's zero value. As with Type,
            // OnApplyTemplate applies it explicitly.
            DisplayModeProperty = DependencyProperty.Register("DisplayMode", typeof(TextDecoratorDisplayMode), typeof(TextDecorator), new PropertyMetadata(PropertyChanged));

            // This property has no change callback, so replacing or editing Configurations does
            // not update CurrentConfig until Type changes or the template is re-applied.
            ConfigurationsProperty = DependencyProperty.Register("Configurations", typeof(TextDecoratorConfigCollections), typeof(TextDecorator), new PropertyMetadata(null));

            CurrentConfigProperty = DependencyProperty.Register(nameof(CurrentConfig), typeof(TextDecoratorConfig), typeof(TextDecorator), new PropertyMetadata(null));


            // Makes the control pick up its default style keyed by TextDecorator.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextDecorator), new FrameworkPropertyMetadata(typeof(TextDecorator)));
        }

        public TextDecorator()
        {
            // Bubbling MouseLeftButtonUp, so a release over any child counts as a click.
            MouseLeftButtonUp += ToastNotificationMouseLeftButtonUp;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new TextDecoratorAutomationPeer(this);
        }

        private void ToastNotificationMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // CanExecute is checked with the same parameter passed to Execute; a null command does
            // nothing.
            if (ClickCommand != null && ClickCommand.CanExecute(ClickCommandParameter))
                ClickCommand.Execute(ClickCommandParameter);
        }

        private void TypePropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            var type = (MessageType)args.NewValue;
            SetTypeTo(type);
        }

        

        /// <summary>
        /// SingleOrDefault gives null when no entry has this Type and throws when more than one
        /// does. Each MessageType should therefore appear at most once. With a null Configurations,
        /// CurrentConfig keeps its previous value.
        /// </summary>
        private void SetTypeTo(MessageType type)
        {
            if (Configurations != null)
                CurrentConfig = Configurations.SingleOrDefault(s => s.Type == type);
        }

        public static readonly DependencyProperty ConfigurationsProperty;
        public static readonly DependencyProperty CurrentConfigProperty;

        public MessageType Type
        {
            get { return (MessageType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        public object ClickCommandParameter
        {
            get { return GetValue(ClickCommandParameterProperty); }
            set { SetValue(ClickCommandParameterProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }



        /// <summary>
        /// The instance check keeps the static callback from acting on anything but a
        /// TextDecorator.
        /// </summary>
        private static void PropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
            if (dependencyObject is TextDecorator info)
                info.DisplayModePropertyChanged((TextDecoratorDisplayMode)args.NewValue);
        }

        /// <summary>
        /// Visibility is written with SetCurrentValue so that template bindings or triggers on the
        /// parts stay in place. Parts not yet fetched, that is null, are skipped and handled again
        /// by OnApplyTemplate.
        /// </summary>
        private void DisplayModePropertyChanged(TextDecoratorDisplayMode newDisplayMode) {
            switch (newDisplayMode) {
                case TextDecoratorDisplayMode.IconAndText:
                    if (IconControl != null)
                        IconControl.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    if (ObjectIconControl != null)
                        ObjectIconControl.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    if (ContentPresenter != null)
                        ContentPresenter.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    break;
                case TextDecoratorDisplayMode.IconOnly:
                    if (ContentPresenter != null)
                        ContentPresenter.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
                    if (IconControl != null)
                        IconControl.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    if (ObjectIconControl != null)
                        ObjectIconControl.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    // These two are set as local values only in IconOnly. Switching back to
                    // another mode leaves the zero border and left alignment in place.
                    BorderThickness = new Thickness(0);
                    HorizontalAlignment = HorizontalAlignment.Left;
                    break;
                case TextDecoratorDisplayMode.TextOnly:
                    if (IconControl != null)
                        IconControl.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
                    if (ObjectIconControl != null)
                        ObjectIconControl.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
                    if (ContentPresenter != null)
                        ContentPresenter.SetCurrentValue(VisibilityProperty, Visibility.Visible);
                    break;
                default:
                    // Reached only for values outside the three named modes, for example an
                    // integer cast to the enum.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public TextDecoratorDisplayMode DisplayMode {
            get { return (TextDecoratorDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        public override void OnApplyTemplate() {
            // The icon and object-icon parts use direct casts, so a part with that name but
            // another type throws. The content part uses as and is simply null on a mismatch.
            IconControl = (System.Windows.Controls.Image)GetTemplateChild("PART_Icon");
            if (IconControl != null) {
                // Child Uids are the owner's Uid with a prefix; an owner Uid of "Msg1" gives
                // "IconMsg1".
                IconControl.Uid = "Icon" + Uid;
            }

            ObjectIconControl = (System.Windows.Controls.ContentPresenter)GetTemplateChild("PART_ObjectIcon");
            if (ObjectIconControl != null) {
                ObjectIconControl.Uid = "ObjectIcon" + Uid;
            }

            ContentPresenter = GetTemplateChild("PART_ContentPresenter") as AutomatableContentPresenter;

            if (ContentPresenter != null) {
                ContentPresenter.Uid = "Content" + Uid;
            }

            // Runs last so that the now-known parts get their visibility and CurrentConfig
            // reflects the current Type.
            SetTypeTo(Type);
            DisplayModePropertyChanged(DisplayMode);
        }

        protected internal AutomatableContentPresenter ContentPresenter { get; set; }
        protected internal System.Windows.Controls.Image IconControl { get; set; }
        protected internal System.Windows.Controls.ContentPresenter ObjectIconControl { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextDecoratorConfigCollections Configurations {
            get { return (TextDecoratorConfigCollections)GetValue(ConfigurationsProperty); }
            set { SetValue(ConfigurationsProperty, value); }
        }

        public TextDecoratorConfig CurrentConfig {
            get { return (TextDecoratorConfig)GetValue(CurrentConfigProperty); }
            set { SetValue(CurrentConfigProperty, value); }
        }
    }

    /// <summary>
    /// Named collection type so XAML can declare the entries; the Content serialization attribute
    /// on Configurations serializes its items.
    /// </summary>
    public class TextDecoratorConfigCollections : ObservableCollection<TextDecoratorConfig> {
        public TextDecoratorConfigCollections() {
        }
    }
}
