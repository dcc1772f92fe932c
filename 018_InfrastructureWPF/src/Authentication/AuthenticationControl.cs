/*
 * Defines a templated control with named slots for header branding, description, footer, footer
 * branding and a main specialized view. Each slot is exposed as a content object plus an optional
 * DataTemplate, and three of them also have a Visibility switch. All dependency properties are
 * registered in the static constructor. That constructor also overrides DefaultStyleKey, so the
 * control's look comes from a theme style keyed by this type. The control holds no behaviour
 * beyond these properties; the template decides where and how each slot appears.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Infrastructure.WPF.Authentication
{
    /// <summary>
    /// Content placed directly inside the element in XAML is assigned to SpecializedViewContent.
    /// </summary>
    [ContentProperty("SpecializedViewContent")]
    public class AuthenticationControl : Control
    {
        /// <summary>
        /// Each name constant is the string passed to Register in the static constructor. It must
        /// match its CLR property name for XAML attribute setting and bindings to resolve.
        /// </summary>
        public const string HeaderBrandingContentPropertyName = "HeaderBrandingContent";
        /// <summary>
        /// Like every property field here, this is assigned in the static constructor rather than
        /// inline.
        /// </summary>
        public static readonly DependencyProperty HeaderBrandingContentProperty;

        /// <summary>
        /// CLR wrapper over the dependency property. XAML and bindings call GetValue and SetValue
        /// directly, so logic added to these accessors would be bypassed.
        /// </summary>
        public object HeaderBrandingContent
        {
            get { return GetValue(HeaderBrandingContentProperty); }
            set { SetValue(HeaderBrandingContentProperty, value); }
        }

        public const string HeaderBrandingContentTemplatePropertyName = "HeaderBrandingContentTemplate";
        public static readonly DependencyProperty HeaderBrandingContentTemplateProperty;

        /// <summary>
        /// Template applied to HeaderBrandingContent. Null by default, in which case the template
        /// decides how the raw content is shown.
        /// </summary>
        public DataTemplate HeaderBrandingContentTemplate
        {
            get { return (DataTemplate)GetValue(HeaderBrandingContentTemplateProperty); }
            set { SetValue(HeaderBrandingContentTemplateProperty, value); }
        }

        public const string HeaderBrandingVisibilityPropertyName = "HeaderBrandingVisibility";
        public static readonly DependencyProperty HeaderBrandingVisibilityProperty;

        /// <summary>
        /// Defaults to Visible, so the header branding shows unless it is explicitly hidden.
        /// </summary>
        public Visibility HeaderBrandingVisibility
        {
            get { return (Visibility)GetValue(HeaderBrandingVisibilityProperty); }
            set { SetValue(HeaderBrandingVisibilityProperty, value); }
        }

        public const string DescriptionContentPropertyName = "DescriptionContent";
        public static readonly DependencyProperty DescriptionContentProperty;

        /// <summary>
        /// Content for the description slot. Null by default.
        /// </summary>
        public object DescriptionContent
        {
            get { return GetValue(DescriptionContentProperty); }
            set { SetValue(DescriptionContentProperty, value); }
        }

        public const string DescriptionContentTemplatePropertyName = "DescriptionContentTemplate";
        public static readonly DependencyProperty DescriptionContentTemplateProperty;

        /// <summary>
        /// Template applied to DescriptionContent. Null by default.
        /// </summary>
        public DataTemplate DescriptionContentTemplate
        {
            get { return (DataTemplate)GetValue(DescriptionContentTemplateProperty); }
            set { SetValue(DescriptionContentTemplateProperty, value); }
        }

        public const string DescriptionVisibilityPropertyName = "DescriptionVisibility";
        public static readonly DependencyProperty DescriptionVisibilityProperty;

        /// <summary>
        /// Defaults to Visible. Whether Hidden or Collapsed reserves space depends on how the
        /// template binds it.
        /// </summary>
        public Visibility DescriptionVisibility
        {
            get { return (Visibility)GetValue(DescriptionVisibilityProperty); }
            set { SetValue(DescriptionVisibilityProperty, value); }
        }

        public const string FooterContentPropertyName = "FooterContent";
        public static readonly DependencyProperty FooterContentProperty;

        /// <summary>
        /// Content for the footer slot. This slot has no Visibility property of its own.
        /// </summary>
        public object FooterContent
        {
            get { return GetValue(FooterContentProperty); }
            set { SetValue(FooterContentProperty, value); }
        }

        public const string FooterContentTemplatePropertyName = "FooterContentTemplate";
        public static readonly DependencyProperty FooterContentTemplateProperty;

        /// <summary>
        /// Template applied to FooterContent. Null by default.
        /// </summary>
        public DataTemplate FooterContentTemplate
        {
            get { return (DataTemplate)GetValue(FooterContentTemplateProperty); }
            set { SetValue(FooterContentTemplateProperty, value); }
        }

        public const string FooterBrandingContentPropertyName = "FooterBrandingContent";
        public static readonly DependencyProperty FooterBrandingContentProperty;

        /// <summary>
        /// Content for the footer branding slot, separate from the general footer.
        /// </summary>
        public object FooterBrandingContent
        {
            get { return GetValue(FooterBrandingContentProperty); }
            set { SetValue(FooterBrandingContentProperty, value); }
        }

        public const string FooterBrandingContentTemplatePropertyName = "FooterBrandingContentTemplate";
        public static readonly DependencyProperty FooterBrandingContentTemplateProperty;

        /// <summary>
        /// Template applied to FooterBrandingContent. Null by default.
        /// </summary>
        public DataTemplate FooterBrandingContentTemplate
        {
            get { return (DataTemplate)GetValue(FooterBrandingContentTemplateProperty); }
            set { SetValue(FooterBrandingContentTemplateProperty, value); }
        }

        public const string FooterBrandingVisibilityPropertyName = "FooterBrandingVisibility";
        public static readonly DependencyProperty FooterBrandingVisibilityProperty;

        /// <summary>
        /// Defaults to Visible, like the other two Visibility properties.
        /// </summary>
        public Visibility FooterBrandingVisibility
        {
            get { return (Visibility)GetValue(FooterBrandingVisibilityProperty); }
            set { SetValue(FooterBrandingVisibilityProperty, value); }
        }

        public const string SpecializedViewContentPropertyName = "SpecializedViewContent";
        public static readonly DependencyProperty SpecializedViewContentProperty;

        /// <summary>
        /// Main body of the control, filled from XAML child content via the ContentProperty
        /// attribute.
        /// </summary>
        public object SpecializedViewContent
        {
            get { return GetValue(SpecializedViewContentProperty); }
            set { SetValue(SpecializedViewContentProperty, value); }
        }

        public const string SpecializedViewContentTemplatePropertyName = "SpecializedViewContentTemplate";
        public static readonly DependencyProperty SpecializedViewContentTemplateProperty;

        /// <summary>
        /// Template applied to SpecializedViewContent. Null by default.
        /// </summary>
        public DataTemplate SpecializedViewContentTemplate
        {
            get { return (DataTemplate)GetValue(SpecializedViewContentTemplateProperty); }
            set { SetValue(SpecializedViewContentTemplateProperty, value); }
        }

        /// <summary>
        /// Registers every property before any instance exists. Register throws if the same name is
        /// registered twice for this owner type, so each name constant must be unique.
        /// </summary>
        static AuthenticationControl()
        {
            // UIPropertyMetadata with null gives no default content and no change callback. None
            // of these properties reacts to changes in code.
            HeaderBrandingContentProperty = DependencyProperty.Register(
                AuthenticationControl.HeaderBrandingContentPropertyName, typeof(object),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            HeaderBrandingContentTemplateProperty = DependencyProperty.Register(
                AuthenticationControl.HeaderBrandingContentTemplatePropertyName, typeof(DataTemplate),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            // Visibility properties default to Visible, so every optional slot shows unless turned
            // off.
            HeaderBrandingVisibilityProperty = DependencyProperty.Register(
                AuthenticationControl.HeaderBrandingVisibilityPropertyName, typeof(Visibility),
                typeof(AuthenticationControl),
                new UIPropertyMetadata(Visibility.Visible));
            DescriptionContentProperty = DependencyProperty.Register(AuthenticationControl.DescriptionContentPropertyName,
                typeof(object), typeof(AuthenticationControl), new UIPropertyMetadata(null));
            DescriptionContentTemplateProperty = DependencyProperty.Register(
                AuthenticationControl.DescriptionContentTemplatePropertyName, typeof(DataTemplate),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            DescriptionVisibilityProperty = DependencyProperty.Register(
                AuthenticationControl.DescriptionVisibilityPropertyName, typeof(Visibility),
                typeof(AuthenticationControl),
                new UIPropertyMetadata(Visibility.Visible));
            FooterContentProperty = DependencyProperty.Register(AuthenticationControl.FooterContentPropertyName,
                typeof(object), typeof(AuthenticationControl), new UIPropertyMetadata(null));
            FooterContentTemplateProperty = DependencyProperty.Register(AuthenticationControl.FooterContentTemplatePropertyName,
                typeof(DataTemplate), typeof(AuthenticationControl), new UIPropertyMetadata(null));
            FooterBrandingContentProperty = DependencyProperty.Register(
                AuthenticationControl.FooterBrandingContentPropertyName, typeof(object),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            FooterBrandingContentTemplateProperty = DependencyProperty.Register(
                AuthenticationControl.FooterBrandingContentTemplatePropertyName, typeof(DataTemplate),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            FooterBrandingVisibilityProperty = DependencyProperty.Register(
                AuthenticationControl.FooterBrandingVisibilityPropertyName, typeof(Visibility),
                typeof(AuthenticationControl),
                new UIPropertyMetadata(Visibility.Visible));
            SpecializedViewContentProperty = DependencyProperty.Register(
                AuthenticationControl.SpecializedViewContentPropertyName, typeof(object),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));
            SpecializedViewContentTemplateProperty = DependencyProperty.Register(
                AuthenticationControl.SpecializedViewContentTemplatePropertyName, typeof(DataTemplate),
                typeof(AuthenticationControl), new UIPropertyMetadata(null));

            // Makes WPF look up the theme style keyed by AuthenticationControl instead of
            // inheriting the Control base style's key. Without a matching style the control has no
            // template and renders nothing.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AuthenticationControl),
                new FrameworkPropertyMetadata(typeof(AuthenticationControl)));
        }
    }
}
