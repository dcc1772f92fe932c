using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Infrastructure.Common.Extension;
using Infrastructure.WPF.DialogPopupControl;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Infrastructure.WPF.TokenizedTextBox.Resources;
using Key = System.Windows.Input.Key;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Implementação de Token input conforme Autocomplete control
    /// </summary>
    public class TokenizedTextBox : Control, ITokenCollectionProvider
    {
        #region Fields

        /// <summary>
        /// Template part name that OnApplyTemplate passes, through GetTemplateChild, to a new
        /// RichTextBoxHandler.
        /// </summary>
        protected const string PartContenthost = "PART_ContentHost";

        /// <summary>
        /// Ordered token containers. Its TokenAdded and TokenRemoved events lead to a Text rebuild,
        /// and its TokenSelected event feeds SelectedToken and SelectedTokenItem; AddToken inserts
        /// here and TokensTokenRemoved trims Items to match.
        /// </summary>
        protected readonly TokenCollectionManager Tokens;

        /// <summary>
        /// True only while TokenSelected writes SelectedToken and SelectedTokenItem, so their
        /// change callbacks do not push the selection back into the tokens that raised it.
        /// </summary>
        protected bool SelectedTokenChangingFromTokenSelectedEvent;

        /// <summary>
        /// While true, OnTextChanged does not reparse Text. The control sets it around its own
        /// writes to Text and around token creation, because a reparse starts with ClearTokens and
        /// would wipe the tokens being built.
        /// </summary>
        protected bool SupressTextBoxPropertyChanged;

        /// <summary>
        /// Gate for UpdateTextProperty: set in the constructor and when the rich text box loads,
        /// cleared when it unloads, and forced on by ItemsCollectionChanged while that method
        /// rebuilds.
        /// </summary>
        protected bool IsUpdateTextProperty;

        /// <summary>
        /// Cached WPF Key for TokenDelimiter, which RichTextBoxPreviewKeyDown compares with e.Key;
        /// Key.None means it has not been computed yet.
        /// </summary>
        private Key _tokenDelimiterKey;

        /// <summary>
        /// Win32 call that maps a character to the key that types it on the current keyboard
        /// layout; the low byte of the result is the virtual-key code and the high byte is the
        /// shift state.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "VkKeyScan")]
        private static extern short VkKeyScan(char ch);

        #endregion

        #region public Properties

        /// <summary>
        /// Auto Complete Keymember path
        /// </summary>
        public string AutoCompleteKeyMemberPath
        {
            get
            {
                // Names the property read from each autocomplete item to build its key in
                // InsertTokenFromAutoComplete; when null or empty, the item itself goes through
                // GetMemberName.
                return (string)GetValue(AutoCompleteKeyMemberPathProperty);
            }
            set
            {
                SetValue(AutoCompleteKeyMemberPathProperty, value);
            }
        }

        /// <summary>
        /// Show the selected token chave
        /// </summary>
        public string SelectedToken
        {
            get
            {
                return (string)GetValue(SelectedTokenProperty);
            }
            set
            {
                SetValue(SelectedTokenProperty, value);
            }
        }

        /// <summary>
        /// Nome da propriedade que será exibida no token quando formos trabalhar com um objeto em vez de uma string
        /// </summary>
        public string DisplayMember
        {
            get
            {
                // Read by GetMemberName for every object key; when null, keys come from ToString.
                return (string)GetValue(DisplayMemberProperty);
            }
            set
            {
                SetValue(DisplayMemberProperty, value);
            }
        }

        /// <summary>
        /// Itens que estão disponíveis na coleção de token e todos eles tem que estar no autocopmplete, 
        /// este objeto será incluido as chaves na text e para cada uma delas será criado um token 
        /// este objeto necessita vir populando para funcionar,caso o autocomplete esteja ligado outros itens podem ser incluido na Uicontrol e neste caso o objeto ira atualizar-se 
        /// 
        /// This collection have the same content and need be populate with autocomplete source in other words he's the same (Maybe in the future we can create a two collection to manage it) 
        /// </summary>
        public ObservableCollection<object> Items
        {
            // Holds strings for typed tokens and the source objects for tokens picked from
            // autocomplete; GetTokenKey turns either kind into a key.
            get
            {
                return (ObservableCollection<object>)GetValue(ItemsProperty);
            }
            set
            {
                SetValue(ItemsProperty, value);
            }
        }

        public TokenItem SelectedTokenItem
        {
            get
            {
                // Set together with SelectedToken when a token raises TokenSelected; setting it
                // from outside selects the token by its Key.
                return (TokenItem)GetValue(SelectedTokenItemProperty);
            }
            set
            {
                SetValue(SelectedTokenItemProperty, value);
            }
        }

        public DataTemplate TokenTemplate
        {
            get
            {
                return (DataTemplate)GetValue(TokenTemplateProperty);
            }
            set
            {
                SetValue(TokenTemplateProperty, value);
            }
        }

        /// <summary>
        /// Template selector that is applied on all token containers. This property is only useful when a common visual presentation is required in all containers
        /// </summary>
        public DataTemplateSelector TokenTemplateSelector
        {
            get
            {
                return (DataTemplateSelector)GetValue(TokenTemplateSelectorProperty);
            }
            set
            {
                SetValue(TokenTemplateSelectorProperty, value);
            }
        }

        /// <summary>
        /// Style that is applied to each TokenItem when building a Token 
        /// </summary>
        public Style TokenContainerStyle
        {
            get
            {
                return (Style)GetValue(TokenContainerStyleProperty);
            }
            set
            {
                SetValue(TokenContainerStyleProperty, value);
            }
        }

        /// <summary>
        /// Style selector that is applied on all token containers. This property is only useful when a common visual layout is required in all containers. (Same as Token Template Selector but for TokenItems (install for perfomance reason))
        /// </summary>
        public StyleSelector TokenContainerStyleSelector
        {
            get
            {
                return (StyleSelector)GetValue(TokenContainerStyleSelectorProperty);
            }
            set
            {
                SetValue(TokenContainerStyleSelectorProperty, value);
            }
        }

        /// <summary>
        /// Format da exibição dos tokens (String format)
        /// </summary>
        public string TokenStringFormat
        {
            get
            {
                return (string)GetValue(TokenStringFormatProperty);
            }
            set
            {
                SetValue(TokenStringFormatProperty, value);
            }
        }

        /// <summary>
        /// Strings que não podem ser utilizadas como Token
        /// </summary>
        public string[] TokenInvalidString
        {
            get
            {
                return (string[])GetValue(TokenInvalidStringProperty);
            }
            set
            {
                SetValue(TokenInvalidStringProperty, value);
            }
        }

        /// <summary>
        /// Máximo de caracteres que pode possuir um Token
        /// </summary>
        public int? TokenMaxLength
        {
            get
            {
                // Null means there is no length limit.
                return (int?)GetValue(TokenMaxLengthProperty);
            }
            set
            {
                SetValue(TokenMaxLengthProperty, value);
            }
        }

        /// <summary>
        /// Does not clear the Tokens in OnUnLoaded to save memory and increase performance in some scenarios.
        /// TokenizedTextBox.Text is stored in db so clear the tokens is a waste in some cases.
        /// </summary>
        public bool DontClearTokensOnLoad
        {
            get
            {
               return (bool)GetValue(DontClearTokensOnLoadProperty);
            }
            set
            {
                SetValue(DontClearTokensOnLoadProperty, value);
            }
        }

        /// <summary>
        /// Lista de strings que não podem ser usadas como Token
        /// </summary>
        public List<string> TokenExcludedString
        {
            get
            {
                return (List<string>)GetValue(TokenExcludedStringProperty);
            }
            set
            {
                SetValue(TokenExcludedStringProperty, value);
            }
        }

        /// <summary>
        /// Permite o uso de token inválido
        /// </summary>
        public bool AllowInvalidTokens
        {
            get
            {
                return (bool)GetValue(AllowInvalidTokensProperty);
            }
            set
            {
                SetValue(AllowInvalidTokensProperty, value);
            }
        }

        /// <summary>
        /// Auto Complete position (Caret or Textbox) (no efect when text bootstrap it's enable)
        /// </summary>
        public AutoCompletePosition AutoCompletePosition
        {
            get { return (AutoCompletePosition)GetValue(AutoCompletePositionProperty); }
            set { SetValue(AutoCompletePositionProperty, value); }
        }

        /// <summary>
        /// Llet's you disable the AutoCompleteFuncationality
        /// </summary>
        public bool IsAutoCompleteEnabled
        {
            // When false, ShowAutoComplete, CloseAutoComplete and ResetAutoCompleteFilter return
            // at once, and the arrow and Escape keys are left to the rich text box.
            get { return (bool)GetValue(IsAutoCompleteEnabledProperty); }
            set { SetValue(IsAutoCompleteEnabledProperty, value); }
        }

        public bool UniqueTokenSelected
        {
            // Read by IsTokenAlreadyExist; while it is false, that method returns false.
            get { return (bool)GetValue(UniqueTokenSelectedProperty); }
            set { SetValue(UniqueTokenSelectedProperty, value); }
        }

        public bool IsNotificationInError
        {
            get
            {
                // IsTokenValid sets this on every rejection except a TokenInvalidString match
                // under UseCustomAlerts. AddToken, ClearTokens and each key press clear it.
                return (bool)GetValue(IsNotificationInErrorProperty);
            }
            set
            {
                SetValue(IsNotificationInErrorProperty, value);
            }
        }

        public bool IsNotificationInAlert
        {
            get
            {
                // Set together with AlertToken when UseCustomAlerts turns a TokenInvalidString
                // match into an alert instead of an error; cleared on each key press, on token
                // deletion and by ClearTokens.
                return (bool)GetValue(IsNotificationInAlertProperty);
            }
            set
            {
                SetValue(IsNotificationInAlertProperty, value);
            }
        }

        public string AlertToken
        {
            get
            {
                return (string)GetValue(AlertTokenProperty);
            }
            set
            {
                SetValue(AlertTokenProperty, value);
            }
        }
        
        public bool UseCustomAlerts
        {
            get
            {
                return (bool)GetValue(UseCustomAlertsProperty);
            }
            set
            {
                SetValue(UseCustomAlertsProperty, value);
            }
        }

        /// <summary>
        /// Auto Complete Popup in ToptipPopup format, if this control chnage the Auto complete Ui is moved to here
        /// </summary>
        public DialogPopup AutoCompletePopup
        {
            get { return (DialogPopup)GetValue(AutoCompletePopupProperty); }
            set { SetValue(AutoCompletePopupProperty, value); }
        }

        /// <summary>
        /// Auto complete ui that's show the content manged by Auto Complete Properties (if the uicontrol is change is not necessary refresh they )
        /// </summary>
        public ITokenAutoCompleteView AutoCompleteView
        {
            get
            {
                // Must be set whenever IsAutoCompleteEnabled is true, because the autocomplete
                // paths use it directly. Whether it is a static-source view or a search-provider
                // view decides how filtering works.
                return (ITokenAutoCompleteView)GetValue(AutoCompleteViewProperty);
            }
            set
            {
                SetValue(AutoCompleteViewProperty, value);
            }
        }

        /// <summary>
        /// Source that populate the auxiliary window (AutoCompleteUI) or used by ITokenAutoCompleteViewStaticSource 
        /// </summary>
        public IEnumerable AutoCompleteSource
        {
            get
            {
                // Used only when AutoCompleteView is an ITokenAutoCompleteViewStaticSource, and
                // wired only when set after that view; see AutoCompleteSourcePropertyChanged.
                return (IEnumerable)GetValue(AutoCompleteSourceProperty);
            }
            set
            {
                SetValue(AutoCompleteSourceProperty, value);
            }
        }

        public Predicate<object> TokenValidateCallback
        {
            get
            {
                return (Predicate<object>)GetValue(TokenValidateCallbackProperty);
            }
            set
            {
                SetValue(TokenValidateCallbackProperty, value);
            }
        }

        /// <summary>
        /// the key (',' , ';' or space) that will force the token creation
        /// 
        /// INFO: if you are using the comma on the portuguese keyboard , please change to ';' or space
        /// REASON: because when using the keyboard keys as comma, period and semi colon, to show special chars, WPF will consume the key press event and will not fire the PreviewKeyPress event
        /// </summary>
        public char TokenDelimiter
        {
            get
            {
                return (char)GetValue(TokenDelimiterProperty);
            }
            set
            {
                SetValue(TokenDelimiterProperty, value);
                // Refreshes the cached key together with the character. VkKeyScan gives the
                // virtual key for the character, the mask keeps its low byte and drops the shift
                // state, and KeyInterop turns that into a WPF Key.
                _tokenDelimiterKey = KeyInterop.KeyFromVirtualKey(VkKeyScan(TokenDelimiter) & 0xFF);
            }
        }

        public Key TokenDelimiterKey
        {
            get
            {
                // The cache stays empty until the setter above runs; assigning TokenDelimiter to
                // itself runs the setter with the current value, ';' by default.
                if (_tokenDelimiterKey == Key.None)
                {
                    TokenDelimiter = TokenDelimiter;
                }
                return _tokenDelimiterKey;
            }
        }

        public string Notifier
        {
            get
            {
                // Message from the TokenizedTextBoxControl resources, formatted with the rejected
                // token, that IsTokenValid writes for each rejection it reports as an error.
                return (string)GetValue(NotifierProperty);
            }
            set
            {
                SetValue(NotifierProperty, value);
            }
        }

        /// <summary>
        /// Texto da TextBox
        /// </summary>
        public string Text
        {
            get
            {
                // Every token key followed by TokenDelimiter, as UpdateTextProperty writes it;
                // assigning it from outside replaces all tokens through OnTextChanged.
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Set through ConfigureRichTextboxHandler from OnApplyTemplate and null before that.
        /// AddToken, DeleteToken, Remove and ClearTokens allow null, but the keyboard, text-change
        /// and search-provider paths assume it exists.
        /// </summary>
        public RichTextBoxHandler RichTextboxHandler { get; set; }
        
        #endregion

        #region Properties

        /// <summary>
        /// Changing SelectedToken selects the token with that key, unless the change comes from
        /// TokenSelected.
        /// </summary>
        public static readonly DependencyProperty SelectedTokenProperty =
            DependencyProperty.Register("SelectedToken",
                typeof(string),
                typeof(TokenizedTextBox),
                new PropertyMetadata(null, (o, args) => ((TokenizedTextBox)o).SelectedTokenPropertyChanged(args)));

        /// <summary>
        /// The metadata default is one collection shared by every instance. The constructor gives
        /// each control its own through SetCurrentValue, which also runs
        /// ItemsCollectionChangedProperties to subscribe to it.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items",
                typeof(ObservableCollection<object>),
                typeof(TokenizedTextBox),
                new PropertyMetadata(new ObservableCollection<object>(), ItemsCollectionChangedProperties));

        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(TokenizedTextBox));

        public static readonly DependencyProperty SelectedTokenItemProperty =
            DependencyProperty.Register("SelectedTokenItem",
                typeof(TokenItem),
                typeof(TokenizedTextBox),
                new PropertyMetadata(null, (o, args) => ((TokenizedTextBox)o).SelectedTokenItemPropertyChanged(args)));

        public static readonly DependencyProperty TokenTemplateProperty =
            DependencyProperty.Register("TokenTemplate", typeof(DataTemplate), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenTemplatePropertyChanged));

        public static readonly DependencyProperty TokenTemplateSelectorProperty =
            DependencyProperty.Register("TokenTemplateSelector", typeof(DataTemplateSelector), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenTemplateSelectorPropertyChanged));

        public static readonly DependencyProperty TokenContainerStyleProperty =
            DependencyProperty.Register("TokenContainerStyle", typeof(Style), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenContainerStylePropertyChanged));

        public static readonly DependencyProperty TokenContainerStyleSelectorProperty =
            DependencyProperty.Register("TokenContainerStyleSelector", typeof(StyleSelector), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenContainerStyleSelectorPropertyChanged));

        public static readonly DependencyProperty TokenStringFormatProperty =
            DependencyProperty.Register("TokenStringFormat", typeof(string), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenStringFormatPropertyChanged));

        public static readonly DependencyProperty TokenInvalidStringProperty =
            DependencyProperty.Register("TokenInvalidString", typeof(string[]), typeof(TokenizedTextBox),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TokenMaxLengthProperty =
            DependencyProperty.Register("TokenMaxLengthProperty", typeof(int?), typeof(TokenizedTextBox),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TokenExcludedStringProperty =
            DependencyProperty.Register("TokenExcludedString", typeof(List<string>), typeof(TokenizedTextBox),
                new PropertyMetadata(null));

        public static readonly DependencyProperty AllowInvalidTokensProperty =
            DependencyProperty.Register("AllowInvalidTokens", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));

        public static readonly DependencyProperty AutoCompletePositionProperty =
            DependencyProperty.Register("AutoCompletePosition", typeof(AutoCompletePosition), typeof(TokenizedTextBox),
                new PropertyMetadata(AutoCompletePosition.Textbox, AutoCompletePositionPropertyChanged));

        public static readonly DependencyProperty IsAutoCompleteEnabledProperty =
            DependencyProperty.Register("IsAutoCompleteEnabled", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsNotificationInErrorProperty =
            DependencyProperty.Register("IsNotificationInError", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsNotificationInAlertProperty =
            DependencyProperty.Register("IsNotificationInAlert", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));
    
        public static readonly DependencyProperty AlertTokenProperty =
            DependencyProperty.Register("AlertToken", typeof(string), typeof(TokenizedTextBox),
                new PropertyMetadata(null));


        public static readonly DependencyProperty UseCustomAlertsProperty =
            DependencyProperty.Register("UseCustomAlerts", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));

        /// <summary>
        /// Filled from the template part PART_AutoCompletePopup in OnApplyTemplate. Its callback
        /// and the AutoCompleteView callback both put the view into the popup's DialogContent, so
        /// the two can be set in either order.
        /// </summary>
        public static readonly DependencyProperty AutoCompletePopupProperty =
            DependencyProperty.Register("AutoCompletePopup", typeof(DialogPopup), typeof(TokenizedTextBox),
                new PropertyMetadata(null, AutoCompletePopupPropertyChanged));

        public static readonly DependencyProperty AutoCompleteViewProperty =
            DependencyProperty.Register("AutoCompleteView", typeof(ITokenAutoCompleteView), typeof(TokenizedTextBox),
                new PropertyMetadata(null, AutoCompleteViewPropertyChanged));

        public static readonly DependencyProperty UniqueTokenSelectedProperty =
            DependencyProperty.Register("UniqueTokenSelected", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false, UniqueTokenSelectedPropertyChanged));

        public static readonly DependencyProperty AutoCompleteSourceProperty =
            DependencyProperty.Register("AutoCompleteSource", typeof(IEnumerable), typeof(TokenizedTextBox),
                new PropertyMetadata(null, AutoCompleteSourcePropertyChanged));

        public static readonly DependencyProperty AutoCompleteKeyMemberPathProperty =
            DependencyProperty.Register("AutoCompleteKeyMemberPath", typeof(string), typeof(TokenizedTextBox),
                new PropertyMetadata(null));

        /// <summary>
        /// Changing the callback re-runs validation over the existing tokens; see
        /// TokenValidateCallbackPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty TokenValidateCallbackProperty =
            DependencyProperty.Register("TokenValidateCallback", typeof(Predicate<object>), typeof(TokenizedTextBox),
                new PropertyMetadata(null, TokenValidateCallbackPropertyChanged));

        public static readonly DependencyProperty DontClearTokensOnLoadProperty =
            DependencyProperty.Register("DontClearTokensOnLoad", typeof(bool), typeof(TokenizedTextBox),
                new PropertyMetadata(false));

        /// <summary>
        /// Defaults to ';'. The same character splits Text in LoadTokenCollectionFromText and ends
        /// each key in UpdateTextProperty.
        /// </summary>
        public static readonly DependencyProperty TokenDelimiterProperty = DependencyProperty.Register("TokenDelimiter",
            typeof(char), typeof(TokenizedTextBox), new UIPropertyMetadata(';'));

        public static readonly DependencyProperty NotifierProperty = DependencyProperty.Register("Notifier",
            typeof(string), typeof(TokenizedTextBox), new UIPropertyMetadata(null));

        /// <summary>
        /// Two-way by default so a bound source receives the rebuilt string; OnTextChanged turns an
        /// outside change back into tokens.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TokenizedTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));
        
        #endregion

        #region Constructor

        static TokenizedTextBox()
        {
            // Points the default style key at this type, so WPF looks up the theme style keyed on
            // it for the control template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TokenizedTextBox), new FrameworkPropertyMetadata(typeof(TokenizedTextBox)));
        }

        public TokenizedTextBox()
        {
            // Routes TokenizedTextBoxCommands.Delete to DeleteToken, which expects the command
            // from a Button inside a TokenItem template.
            CommandBindings.Add(new CommandBinding(TokenizedTextBoxCommands.Delete, DeleteToken));
            
            // Tokens and its handlers must exist before the SetCurrentValue below, because that
            // call runs ItemsCollectionChanged, which clears and refills Tokens.
            Tokens = new TokenCollectionManager();
            Tokens.TokenAdded += token => UpdateTextProperty();
            Tokens.TokenRemoved += TokensTokenRemoved;
            Tokens.TokenSelected += TokenSelected;

            // Lets Text be rebuilt from the start, before any template has been applied.
            IsUpdateTextProperty = true;

            SetCurrentValue(ItemsProperty, new ObservableCollection<object>());

            IsEnabledChanged += TokenizedTextBoxIsEnabledChanged;
            // Copies the initial enabled state; later changes arrive through
            // TokenizedTextBoxIsEnabledChanged.
            Tokens.IsEnable = IsEnabled;
        }

        void TokenizedTextBoxIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Tokens.IsEnable = (bool)e.NewValue;
        }

        /// <summary>
        /// Keeps Items in step when a token leaves Tokens. It removes each entry whose key matches,
        /// comparing strings directly and objects through GetMemberName, then rebuilds Text. The
        /// matches are copied with ToList first because removing from Items while enumerating it
        /// would throw.
        /// </summary>
        void TokensTokenRemoved(TokenItem token)
        {
            lock (this)
            {
                foreach (var obj in Items.Where(o => o is string ? o.ToString() == token.Key : token.Key == GetMemberName(o)).ToList())
                {
                    Items.Remove(obj);
                }
                UpdateTextProperty();
            }
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Load token collection in memory from text
        /// </summary>
        public void LoadTokenCollectionFromText(string text)
        {
            // Replaces every token. ClearTokens empties Tokens and the document, then each piece
            // is added through AddToTokenCollection, so validation and the Items check apply. With
            // ';', "a;b;;c;" splits into a, b and c because empty entries are dropped; null or
            // empty text leaves no tokens.
            ClearTokens();
            if (String.IsNullOrEmpty(text))
                return;
            var tokens = text.Split(new char[] { TokenDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var token in tokens)
                AddToTokenCollection(token);
        }

        public override void OnApplyTemplate()
        {
            // Runs whenever a template is applied. The handler is rebuilt each time, and
            // ConfigureRichTextboxHandler detaches the previous one.
            base.OnApplyTemplate();
            ConfigureRichTextboxHandler(new RichTextBoxHandler(GetTemplateChild(PartContenthost)));
            // A template without this part leaves AutoCompletePopup null; a part of another type
            // makes the cast throw.
            AutoCompletePopup = (DialogPopup)GetTemplateChild("PART_AutoCompletePopup");
        }

        /// <summary>
        /// Cria o richtextBoxHandler e configura os eventos
        /// </summary>
        protected void ConfigureRichTextboxHandler(RichTextBoxHandler handler)
        {
            // Detaches the old handler first, so a replaced handler no longer calls into this
            // control.
            if (RichTextboxHandler != null)
            {
                RichTextboxHandler.RichTextBoxLoadEventHandler -= RichTextBoxLoad;
                RichTextboxHandler.RichTextBoxUnloadEventHandler -= RichTextBoxUnload;

                RichTextboxHandler.RichTextBoxPreviewKeyDownEventHandler -= RichTextBoxPreviewKeyDown;
                RichTextboxHandler.RichTextBoxTextChangedEventHandler -= RichTextBoxTextChanged;
            }

            RichTextboxHandler = handler;
            if (RichTextboxHandler != null)
            {
                RichTextboxHandler.RichTextBoxLoadEventHandler += RichTextBoxLoad;
                RichTextboxHandler.RichTextBoxUnloadEventHandler += RichTextBoxUnload;
                
                RichTextboxHandler.RichTextBoxPreviewKeyDownEventHandler += RichTextBoxPreviewKeyDown;
                RichTextboxHandler.RichTextBoxTextChangedEventHandler += RichTextBoxTextChanged;

                // AddToken skips the inline step when there is no handler, so tokens added before
                // the template existed are only in Tokens; they get their inline containers here,
                // in order.
                if (Tokens?.Any() ?? false)
                    foreach (var tokenItem in Tokens)
                        RichTextboxHandler.CreateInlineTokenContainer(tokenItem);
            }
        }

        void RichTextBoxUnload(object sender, RoutedEventArgs e)
        {
            //se o richtextbox é despivotado do objeto tree não é mais possível enviar dados para ele e gargalo aparece  
            IsUpdateTextProperty = false;
        }

        /// <summary>
        /// Only re-enables the flag; Text is not rebuilt here and catches up at the next token add
        /// or remove.
        /// </summary>
        void RichTextBoxLoad(object sender, RoutedEventArgs e)
        {
            IsUpdateTextProperty = true;
        }

        /// <summary>
        /// Opens the autocomplete while the text behind the caret is non-blank and is not a lone
        /// delimiter, and closes it when that text is blank, for example after deleting back to a
        /// token. When the control holds focus, focus is put back on the rich text box after the
        /// popup opens.
        /// </summary>
        void RichTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = RichTextboxHandler.ExtractText(LogicalDirection.Backward);

            var isBlank = string.IsNullOrWhiteSpace(text);

            if (!isBlank)
            {
                if (text != TokenDelimiter.ToString(CultureInfo.InvariantCulture))
                {
                    ShowAutoComplete();

                    if (ControlHasFocus())
                        RichTextboxHandler.Focus();
                }
            }

            //trata estes caso de remoção para não abrir o AutoComplete Inadvertidamente  
            if (isBlank && IsAutoCompleteEnabled)
                CloseAutoComplete();
        }

        /// <summary>
        /// Refreshes the filter, then picks one of three outcomes. It opens the popup when
        /// showEmpty is true or the filtered view has items; for a search-provider view it keeps
        /// the popup closed and waits for SearchProviderDataUpdated; otherwise it closes.
        /// AutoCompleteView and AutoCompletePopup must be set whenever autocomplete is enabled,
        /// because both are used here directly.
        /// </summary>
        public virtual void ShowAutoComplete(bool showEmpty = false)
        {
            if (!IsAutoCompleteEnabled)
                return;
            
            ResetAutoCompleteFilter();

            if (showEmpty || (AutoCompleteView.Tokens != null && !AutoCompleteView.Tokens.IsEmpty))
            {
                RepositionAutoCompletePopup();
                AutoCompletePopup.IsOpen = true;
                // Detaching before attaching keeps a single Selected subscription however many
                // times the popup is shown; AutoCompleteItemSelected detaches it again when it is
                // used.
                AutoCompleteView.Selected -= AutoCompleteItemSelected;
                AutoCompleteView.Selected += AutoCompleteItemSelected;
            }
            else if (AutoCompleteView is ITokenAutoCompleteViewSearchProviderEnabled)
            {
                // here we have a view using a source provider
                AutoCompletePopup.IsOpen = false; // o que é feio, mas necessário :(
                (AutoCompleteView as ITokenAutoCompleteViewSearchProviderEnabled).SearchProviderDataUpdated += SearchProviderDataUpdated;
            }
            else
                CloseAutoComplete();
        }

        /// <summary>
        /// Runs once per subscription because it detaches itself. It opens the popup only if
        /// results arrived and text is still left before the caret, so a search that finishes after
        /// the user cleared the text does not reopen it.
        /// </summary>
        private void SearchProviderDataUpdated(object sender, EventArgs e)
        {
            (AutoCompleteView as ITokenAutoCompleteViewSearchProviderEnabled).SearchProviderDataUpdated -= SearchProviderDataUpdated;
            if(AutoCompleteView.Tokens != null && !AutoCompleteView.Tokens.IsEmpty && RichTextboxHandler.GetTextBeforeCurrentPosition().Length > 0)
            {
                RepositionAutoCompletePopup();
                AutoCompletePopup.IsOpen = true;
                AutoCompleteView.Selected -= AutoCompleteItemSelected;
                AutoCompleteView.Selected += AutoCompleteItemSelected;
            }                
        }

        /// <summary>
        /// Static-source views are filtered locally by AutoCompleteTokensFilter against the text
        /// before the caret. Search-provider views are handed that text instead.
        /// </summary>
        protected virtual void ResetAutoCompleteFilter()
        {
            // Alguma razão esta filter firou enforcado isto force a fazer refreshd
            // Sempre muda a chave de busca ao configurar o filtro

            if (!IsAutoCompleteEnabled)
                return;

            if (AutoCompleteView.Tokens != null && AutoCompleteView is ITokenAutoCompleteViewStaticSource)
            {
                AutoCompleteView.Tokens.Filter = null;
                AutoCompleteView.Tokens.Filter = AutoCompleteTokensFilter;
            }
            else if (AutoCompleteView is ITokenAutoCompleteViewSearchProviderEnabled)
            {
                (AutoCompleteView as ITokenAutoCompleteViewSearchProviderEnabled).SearchProviderFilter(RichTextboxHandler.GetTextBeforeCurrentPosition());
            }
        }

        /// <summary>
        /// Validate Token (token must be trimmed and striped of accentuation)
        /// </summary>
        private bool IsTokenValid(string token, object item = null)
        {
            // Checks run in a fixed order and the first failure wins: empty, longer than
            // TokenMaxLength, duplicate of an existing key, TokenInvalidString,
            // TokenExcludedString, then TokenValidateCallback. Success changes no notification
            // flag, so callers such as AddToken clear the error themselves. A blank but non-empty
            // token such as " " passes the first check.
            if (string.IsNullOrEmpty(token))
            {
                Notifier = string.Format(TokenizedTextBoxControl.ErrorEmptyTokenKeysNotAllowed);
                IsNotificationInError = true;
                return false;
            }

            // Example: with TokenMaxLength 5, "abcdef" (length 6) is rejected and "abcde" is kept.
            if (TokenMaxLength != null && token.Length > TokenMaxLength)
            {
                Notifier = string.Format(TokenizedTextBoxControl.ErrorMaxLength, token);
                IsNotificationInError = true;
                return false;
            }

            // A token is rejected as a duplicate when its trimmed, accent-free text equals an
            // existing key, ignoring case.
            if (Tokens.Any(x => string.Equals(x.Key.Trim().RemoveAccents(), token.Trim().RemoveAccents(), StringComparison.InvariantCultureIgnoreCase)))
            {
                // The duplicate check comes before the list checks, so a token that is both a
                // duplicate and listed in TokenExcludedString reports the duplicate message.
                Notifier = string.Format(TokenizedTextBoxControl.ErrorDuplicatedTagFound, token);
                IsNotificationInError = true;
                return false;
            }

            // Matches either the trimmed text or its RemoveAccents form against the list, ignoring
            // case under the invariant culture, so "Foo " matches an entry "foo".
            if (TokenInvalidString != null && (TokenInvalidString.Contains(token.Trim(), StringComparer.InvariantCultureIgnoreCase) || TokenInvalidString.Contains(token.Trim().RemoveAccents(), StringComparer.InvariantCultureIgnoreCase)))
            {
                // Without custom alerts the match is reported as an error and any pending alert is
                // cleared. With custom alerts it only raises an alert carrying the token, and
                // IsNotificationInError keeps its value.
                if (!UseCustomAlerts)
                {
                    Notifier = string.Format(TokenizedTextBoxControl.ErrorDuplicatedTagFoundAlreadyExistInThisProfile, token);
                    IsNotificationInError = true;
                    IsNotificationInAlert = false;
                    AlertToken = null;
                }
                else
                {
                    AlertToken = token;
                    IsNotificationInAlert = true;
                }

                return false;
            }

            // Uses the same matching rule as TokenInvalidString, but the match is always reported
            // as an error.
            if (TokenExcludedString != null && (TokenExcludedString.Contains(token.Trim(), StringComparer.InvariantCultureIgnoreCase) || TokenExcludedString.Contains(token.Trim().RemoveAccents(), StringComparer.InvariantCultureIgnoreCase)))
            {
                Notifier = string.Format(TokenizedTextBoxControl.ErrorTagIsNotValid, token);
                IsNotificationInError = true;
                return false;
            }

            // The callback receives the source object when one is given and the key string
            // otherwise. AllowInvalidTokens turns off only this check; every earlier rejection
            // still applies.
            if ((item != null ? TokenValidate(item) : TokenValidate(token)) == false && !AllowInvalidTokens)
            {
                Notifier = string.Format(TokenizedTextBoxControl.ErrorTagIsNotValid, token);
                IsNotificationInError = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// True while the control itself adds to Items or creates a token, so
        /// TokenizedTextBoxCollectionChanged does not build a second token for the entry just
        /// added. AddTokenInternally sets it back to false after each AddToken.
        /// </summary>
        private bool innerCollectionAdd;
        /// <summary>
        /// Just add an item to token and ignore the text (addding a created token to the Richtextbox)
        /// </summary>
        public virtual TokenItem AddToken(string token, object item = null)
        {
            // Creates and places a single token without touching Items, and returns null when
            // IsTokenValid rejects it. Adding to Tokens raises TokenAdded, which rebuilds Text.
            // Callers that also keep Items go through AddToTokenCollection or
            // InsertTokenFromAutoComplete.
            if (!IsTokenValid(token, item))
                return null;

            // Clears an error left by an earlier rejected attempt, now that this token has passed.
            IsNotificationInError = false;            

            var tokenItem = CreateTokenItemContainer(token);

            tokenItem.IsValid = true;

            // Places the token right after the one left of the caret, so Tokens keeps the
            // document's order. With tokens a, b, c and the caret after b, IndexOf gives 1, the
            // new token goes in at 2, and the order becomes a, b, new, c. With no such token, or
            // no handler, the token is appended.
            TokenItem tokenItemBeforeCurrentCarretLocation = RichTextboxHandler?.GetTokeItemBeforeCurrentCarretLocation();
            if (tokenItemBeforeCurrentCarretLocation != null)
            {
                var index = Tokens.IndexOf(tokenItemBeforeCurrentCarretLocation);
                Tokens.Insert(index + 1, tokenItem);
            }
            else
            {
                Tokens.Add(tokenItem);
            }
            
            // Without a handler the token exists only in Tokens until ConfigureRichTextboxHandler
            // builds its inline container.
            RichTextboxHandler?.CreateInlineTokenContainer(tokenItem);

            return tokenItem;
        }

        /// <summary>
        /// A null callback accepts everything. The argument can be a key string, a source object,
        /// or, when called from TokenValidateCallbackPropertyChanged, the TokenItem itself.
        /// </summary>
        protected virtual bool TokenValidate(object text)
        {
            return TokenValidateCallback == null || TokenValidateCallback(text);
        }

        // keyboard stroke
        protected virtual void RichTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every key press clears the error and the alert shown for the previous attempt.
            IsNotificationInError = false;
            IsNotificationInAlert = false;

            // Undo, copy, paste, cut and Insert are marked handled here, so these shortcuts never
            // reach the rich text box.
            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Z || Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C || Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.V || Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.X) || e.Key == Key.Insert)
            {
                e.Handled = true;
                return;
            }

            // For Back and Delete: while text remains before the caret, the suggestions are
            // refreshed. Otherwise the popup closes, and a sticky token next to the caret in the
            // key's direction (behind the caret for Back, ahead of it for Delete) is protected by
            // handling the key.
            if ((e.Key == Key.Back || e.Key == Key.Delete))
            {
                if (RichTextboxHandler.GetTextBeforeCurrentPosition().Length > 0)
                {
                    ShowAutoComplete();
                }
                else
                {
                    CloseAutoComplete();

                    var adjacentInlineUiContainer = RichTextboxHandler.RichTextBox.CaretPosition.GetAdjacentElement(e.Key == Key.Back ? LogicalDirection.Backward : LogicalDirection.Forward) as InlineUIContainer;

                    if (adjacentInlineUiContainer != null)
                    {
                        var ti = adjacentInlineUiContainer.Child as TokenItem;
                        if (ti != null && ti.IsSticky)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }

            // Return, the delimiter key and Tab turn the pending text into a token. Tab is left
            // unhandled so focus still moves on; the other two are handled so the rich text box
            // does not process them further.
            if (e.Key == Key.Return || e.Key == TokenDelimiterKey || e.Key == Key.Tab)
            {
                CreateTokenFromText(true);
                if (e.Key != Key.Tab)
                    e.Handled = true;
            }
            else if (IsAutoCompleteEnabled)
            {
                // Down moves the highlighted suggestion forward and wraps from past the last item
                // to the first; Up does the reverse. Both are handled so the caret stays put while
                // the popup is open.
                if (e.Key == Key.Down && AutoCompletePopup.IsOpen == true)
                {
                    if (AutoCompleteView.Tokens != null)
                    {
                        AutoCompleteView.Tokens.MoveCurrentToNext();
                        if (AutoCompleteView.Tokens.IsCurrentAfterLast)
                        {
                            AutoCompleteView.Tokens.MoveCurrentToFirst();
                        }
                    }
                    e.Handled = true;
                }
                if (e.Key == Key.Up && AutoCompletePopup.IsOpen == true)
                {
                    if (AutoCompleteView.Tokens != null)
                    {
                        AutoCompleteView.Tokens.MoveCurrentToPrevious();
                        if (AutoCompleteView.Tokens.IsCurrentBeforeFirst)
                        {
                            AutoCompleteView.Tokens.MoveCurrentToLast();
                        }
                    }
                    e.Handled = true;
                }
                // Escape is consumed only while the popup is open; otherwise it passes through.
                if (e.Key == Key.Escape && AutoCompletePopup.IsOpen == true)
                {
                    CloseAutoComplete();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Force the creationo of token in richtextBoxHandler
        /// </summary>
        protected void CreateTokenFromText(bool takeKeyboardFocus = true)
        {
            // Does nothing unless there is text behind the caret. When non-blank text also lies
            // ahead of the caret, the two parts are joined into one token (backward "ab" and
            // forward "cd" give "abcd"), and the selection collapses at the next context position
            // forward.
            if (RichTextboxHandler.IsOnText(LogicalDirection.Backward))
            {
                var text = RichTextboxHandler.ExtractText(LogicalDirection.Backward);

                if (!string.IsNullOrWhiteSpace(RichTextboxHandler.ExtractText(LogicalDirection.Forward)))
                {
                    text += RichTextboxHandler.ExtractText(LogicalDirection.Forward);
                    var currentNextContextPosition = RichTextboxHandler.RichTextBox.CaretPosition.GetNextContextPosition(LogicalDirection.Forward);
                    if (currentNextContextPosition != null)
                    {
                        RichTextboxHandler.RichTextBox.Selection.Select(
                            currentNextContextPosition,
                            currentNextContextPosition);
                    }
                }

                var tokenText = text;

                // A highlighted suggestion in the open popup takes precedence over the typed text;
                // otherwise the typed text becomes the token.
                if (IsAutoCompleteEnabled && AutoCompletePopup.IsOpen && AutoCompleteView.Tokens != null && AutoCompleteView.Tokens.CurrentItem != null)
                {
                    //Añadimos estas lineas porque al insertar un token por autocomplement nos generaba el evento TextChanged y  llamaba al metodo LoadTokenCollectionFromText que blanqueaba el Text del componente.
                    SupressTextBoxPropertyChanged = true;
                    //This is the first time when asign the Item to the TokenItem
                    InsertTokenFromAutoComplete();
                    SupressTextBoxPropertyChanged = false;

                    // takeKeyboardFocus only decides whether focus returns to the rich text box
                    // here.
                    CloseAutoComplete(takeKeyboardFocus);
                }
                else
                {
                    // Suppression keeps the Text write that the new token triggers from being
                    // reparsed.
                    SupressTextBoxPropertyChanged = true;
                    AddToTokenCollection(tokenText);
                    SupressTextBoxPropertyChanged = false;
                }
            }
        }

        /// <summary>
        /// Adds a typed key to Items and then creates its token. The Items check compares ToString
        /// exactly: when an entry with that text is already present, neither Items nor Tokens
        /// changes, and ClearTokens does not empty Items. When Items is null, the token is still
        /// created.
        /// </summary>
        public void AddToTokenCollection(string tokenKey)
        {
            //if the autocomplete we show only elements that are mapeable by the display property of the menu
            //this mean that we have no way to have the object and only thesting element
            if (IsTokenValid(tokenKey))
            {
                // Marks the Items.Add below as internal so TokenizedTextBoxCollectionChanged
                // ignores it; AddTokenInternally resets the flag.
                innerCollectionAdd = true;
                if (Items != null)
                {
                    var alreadyExists = Items.Any(i => i.ToString() == tokenKey);
                    if (alreadyExists)
                        return;

                    Items.Add(tokenKey);
                }
                AddTokenInternally(tokenKey);
            }
        }

        /// <summary>
        /// Close the popup wait for the first statement and set the parameter
        /// </summary>
        public virtual void CloseAutoComplete(bool takeKeyboardFocus = true)
        {
            // Returns without doing anything when autocomplete is off or the popup or view is
            // missing. Moving the current position to -1 clears the highlighted suggestion, so a
            // later Return in CreateTokenFromText uses the typed text instead of an old pick.
            if (!IsAutoCompleteEnabled)
                return;

            if (AutoCompletePopup == null || AutoCompleteView == null)
                return;

            AutoCompletePopup.IsOpen = false;

            if (AutoCompleteView.Tokens != null)
                AutoCompleteView.Tokens.MoveCurrentToPosition(-1);

            // Focus is put back only when the control already holds it, so closing the popup does
            // not move focus into the control from outside it.
            if (ControlHasFocus() && takeKeyboardFocus)
                RichTextboxHandler.Focus();
        }

        /// <summary>
        /// THis method is raised on X press (Token closed)
        /// </summary>
        protected virtual void DeleteToken(object sender, ExecutedRoutedEventArgs e)
        {
            // Accepts the command only from a Button whose templated parent is a TokenItem, and
            // refuses sticky tokens. It removes the token's inline container through the handler,
            // then raises DeletedToken with that container; Tokens, Items and Text are not changed
            // here directly.
            var button = e.OriginalSource as Button;
            if (button == null)
                return;

            var controls = button.TemplatedParent as TokenItem;
            if (controls == null)
                return;

            if (controls.IsSticky)
                return;

            IsNotificationInAlert = false;            

            RichTextboxHandler?.DeleteInlineUIContainer(controls.Parent as InlineUIContainer);

            RaiseDeletedToken(new DeletedTokenEventArgs(controls));
        }
        
        /// <summary>
        /// Removes a token's inline container the same way DeleteToken does, but without the sticky
        /// check, the alert reset or the DeletedToken event; without a handler it does nothing.
        /// </summary>
        public void Remove(TokenItem tokenItem)
        {
            if (tokenItem != null && RichTextboxHandler != null)
                RichTextboxHandler.DeleteInlineUIContainer(tokenItem.Parent as InlineUIContainer);
        }

        #endregion

        #region Events and callbacks

        /// <summary>
        /// Fired when a token was selected.
        /// </summary>
        public event EventHandler<SelectedTokenChangedEventArgs> SelectedTokenChanged;
        /// <summary>
        /// Copies the delegate first, so an unsubscribe between the null check and the call cannot
        /// leave a null invocation.
        /// </summary>
        protected void RaiseSelectedTokenChanged(SelectedTokenChangedEventArgs e)
        {
            var handler = SelectedTokenChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Fired when a token is deleted.
        /// </summary>
        public event EventHandler<DeletedTokenEventArgs> DeletedToken;
        protected void RaiseDeletedToken(DeletedTokenEventArgs args)
        {
            if (DeletedToken != null)
                DeletedToken(this, args);
        }

        /// <summary>
        /// Static callback for ItemsProperty that hands the change to the instance.
        /// </summary>
        private static void ItemsCollectionChangedProperties(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).ItemsCollectionChanged(dependencyPropertyChangedEventArgs);
        }

        private void ItemsCollectionChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Moves the CollectionChanged subscription from the old collection to the new one,
            // then rebuilds every token from the new list.
            if (dependencyPropertyChangedEventArgs.OldValue != null)
            {
                (dependencyPropertyChangedEventArgs.OldValue as ObservableCollection<object>).CollectionChanged -= TokenizedTextBoxCollectionChanged;
            }
            if (dependencyPropertyChangedEventArgs.NewValue != null)
                (dependencyPropertyChangedEventArgs.NewValue as ObservableCollection<object>).CollectionChanged += TokenizedTextBoxCollectionChanged;

            // ResetTokenFromList must be allowed to write Text, so the flag is forced on for this
            // step. It is then restored to its previous value.
            var previousIsUpdateTextProperty = IsUpdateTextProperty;
            IsUpdateTextProperty = true;

            ResetTokenFromList();

            IsUpdateTextProperty = previousIsUpdateTextProperty;
        }

        /// <summary>
        /// Rebuilds Tokens from Items in list order; entries that fail IsTokenValid stay in Items
        /// without a token. Each accepted key becomes an existing token, so later case-insensitive
        /// repeats are rejected: Items "a", "A", "b" with ';' give tokens a and b and Text "a;b;".
        /// </summary>
        private void ResetTokenFromList()
        {
            ClearTokens();

            foreach (var o in Items ?? Enumerable.Empty<object>())
            {
                if (IsTokenValid(GetTokenKey(o)))
                {
                    AddTokenInternally(GetTokenKey(o), o);
                }
            }

            // With an empty Items this sets Text to an empty string rather than null.
            UpdateTextProperty();
        }

        private void AddTokenInternally(string token, object item = null)
        {
            // Clears innerCollectionAdd once AddToken returns, which also ends the internal-add
            // window opened by AddToTokenCollection or InsertTokenFromAutoComplete. GetTokenKey
            // returns a string argument unchanged.
            innerCollectionAdd = true;
            AddToken(GetTokenKey(token), item);
            innerCollectionAdd = false;
        }

        /// <summary>
        /// A string is its own key; any other object goes through GetMemberName, so DisplayMember
        /// or ToString supplies the key.
        /// </summary>
        private string GetTokenKey(object token)
        {
            if (token is string)
                return token as string;
            else
                return GetMemberName(token);
        }

        /// <summary>
        /// Applies outside edits of Items to Tokens. Add creates a token for each new entry whose
        /// key is not yet a token, that passes validation, and that the control did not add itself.
        /// Remove drops the first token with each removed key. Reset, Replace and Move rebuild
        /// everything from Items.
        /// </summary>
        private void TokenizedTextBoxCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var i in e.NewItems)
                {
                    if (!Tokens.ContainsKey(GetTokenKey(i)) && IsTokenValid(GetTokenKey(i), i) && !innerCollectionAdd)
                    {
                        AddTokenInternally(GetTokenKey(i), i);
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var token in e.OldItems)
                {
                    if (Tokens.ContainsKey(GetTokenKey(token)))
                        Tokens.Remove(Tokens.First(o => o.Key == GetTokenKey((token))));
                }
            }
            else
            {
                ResetTokenFromList();
            }
        }

        private void SelectedTokenPropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Skipped when TokenSelected is the source, because the change started from a token's
            // own selection.
            if (!SelectedTokenChangingFromTokenSelectedEvent)
            {
                //set the token selected status
                var key = dependencyPropertyChangedEventArgs.NewValue as string;
                // An empty or null key deselects every token. A key selects the first token with
                // exactly that key and does not deselect the others here.
                if (string.IsNullOrEmpty(key))
                {
                    foreach (TokenItem selectedToken in Tokens)
                    {
                        selectedToken.IsSelected = false;
                    }
                }
                else
                {
                    var selectedTokenContainer = Tokens.FirstOrDefault(s => s.Key == key);
                    if(selectedTokenContainer != null) // Verifica necessária no caso do usuário remove o token selacionado
                        selectedTokenContainer.IsSelected = true;
                }
            }
        }

        private void SelectedTokenItemPropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!SelectedTokenChangingFromTokenSelectedEvent)
            {
                // Passes the item's key to SelectedToken, whose callback does the selecting; a
                // null item clears the selection.
                SelectedToken = (dependencyPropertyChangedEventArgs.NewValue as TokenItem)?.Key;
            }
        }

        /// <summary>
        /// This callback and the four below reapply styles and templates to every existing token,
        /// so a change also shows on tokens created earlier.
        /// </summary>
        private static void TokenTemplatePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).RefreshAllTokenItemContainerVisualProperties();
        }

        private static void TokenTemplateSelectorPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).RefreshAllTokenItemContainerVisualProperties();
        }

        private static void TokenContainerStylePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).RefreshAllTokenItemContainerVisualProperties();
        }

        private static void TokenContainerStyleSelectorPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).RefreshAllTokenItemContainerVisualProperties();
        }

        private static void TokenStringFormatPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((TokenizedTextBox)dependencyObject).RefreshAllTokenItemContainerVisualProperties();
        }

        private static void AutoCompletePositionPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;
            // Repositions only while autocomplete is enabled; otherwise the new mode takes effect
            // at the next ShowAutoComplete.
            if (tokenizedTextBox.IsAutoCompleteEnabled)
                tokenizedTextBox.RepositionAutoCompletePopup();
        }

        private static void UniqueTokenSelectedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;

            // Writes back the value the property already holds; an unchanged dependency property
            // raises no new change, so this does not recurse.
            tokenizedTextBox.UniqueTokenSelected = (bool)dependencyPropertyChangedEventArgs.NewValue;
        }

        private static void AutoCompletePopupPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;
            // Puts the current view into a newly assigned popup, so the view can be set before or
            // after the popup.
            if (tokenizedTextBox.AutoCompletePopup != null)
                tokenizedTextBox.AutoCompletePopup.DialogContent = tokenizedTextBox.AutoCompleteView;
        }

        private static void AutoCompleteViewPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;
            if (tokenizedTextBox.AutoCompletePopup != null)
                tokenizedTextBox.AutoCompletePopup.DialogContent = dependencyPropertyChangedEventArgs.NewValue;
        }

        private static void AutoCompleteSourcePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;
            // Only a static-source view receives a source: the new value is wrapped in its default
            // collection view and filtered by AutoCompleteTokensFilter. A null source, or a view
            // assigned after the source, leaves AutoCompleteView.Tokens unchanged, so the view has
            // to be set first for the source to reach it.
            if (dependencyPropertyChangedEventArgs.NewValue != null && tokenizedTextBox.AutoCompleteView is ITokenAutoCompleteViewStaticSource)
            {
                tokenizedTextBox.AutoCompleteView.Tokens = CollectionViewSource.GetDefaultView(dependencyPropertyChangedEventArgs.NewValue);
                if (tokenizedTextBox.AutoCompleteView.Tokens != null)
                    tokenizedTextBox.AutoCompleteView.Tokens.Filter = tokenizedTextBox.AutoCompleteTokensFilter;
            }
        }

        private static void TokenValidateCallbackPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var tokenizedTextBox = (TokenizedTextBox)dependencyObject;

            foreach (TokenItem token in tokenizedTextBox.Tokens)
            {
                // Re-evaluates IsValid for each token with the new callback, passing the TokenItem
                // itself rather than its key or source object.
                token.IsValid = tokenizedTextBox.TokenValidate(token);
            }
        }

        #endregion

        #region Private Methods

        //verifica se o control or algum de seus filhos tem o focus
        private bool ControlHasFocus()
        {
            // Checks the popup, the rich text box and the control itself; this requires
            // AutoCompletePopup to be set.
            return AutoCompletePopup.IsFocused || RichTextboxHandler.IsFocussed || IsFocused;
        }

        /// <summary>
        /// Reposiciona o Auto complete popup
        /// </summary>
        protected virtual void RepositionAutoCompletePopup()
        {
            if (RichTextboxHandler == null)
                return;

            // In caret mode the popup opens at the caret, just below its line, at its own width.
            // In Textbox mode it opens under the whole control and matches the control's width.
            if (AutoCompletePosition == AutoCompletePosition.CaretPosition)
            {
                var caretPosition = RichTextboxHandler.RichTextBox.CaretPosition.GetCharacterRect(LogicalDirection.Backward);
                AutoCompletePopup.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;

                // Drops the width binding set by Textbox mode so the popup sizes to its content at
                // the caret.
                BindingOperations.ClearBinding(AutoCompletePopup, WidthProperty);

                AutoCompletePopup.HorizontalOffset = caretPosition.X;
                // The offsets are relative to the placement rectangle: a caret rectangle with X
                // 120 and Height 16 puts the popup 120 across and 18 down, two units below the
                // text line.
                AutoCompletePopup.VerticalOffset = caretPosition.Height + 2;
                // Maps the rich text box's layout slot into main-window coordinates;
                // TransformToVisual throws if this control and Application.Current.MainWindow
                // share no visual tree.
                AutoCompletePopup.PlacementRectangle = TransformToVisual(Application.Current.MainWindow).TransformBounds(LayoutInformation.GetLayoutSlot(RichTextboxHandler.RichTextBox));
            }
            else
            {
                AutoCompletePopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                AutoCompletePopup.HorizontalOffset = 0;
                AutoCompletePopup.VerticalOffset = 0;
                AutoCompletePopup.PlacementRectangle = Rect.Empty;
                AutoCompletePopup.PlacementTarget = this;
                var width = new Binding("ActualWidth") { Source = this };
                // Binding to ActualWidth keeps the popup as wide as the control while the control
                // resizes.
                AutoCompletePopup.SetBinding(WidthProperty, width);
            }
            AutoCompletePopup.Reposition();
        }

        /// <summary>
        /// Apply the selected token from the list
        /// </summary>
        protected virtual void InsertTokenFromAutoComplete()
        {
            // Asks the view for its current selection through a callback and handles the result on
            // the UI thread with Dispatcher.Invoke. A key is derived for each non-null item, and a
            // valid item is added to Items as the source object, not its key, before its token is
            // created. CloseAutoComplete runs after each item.
            AutoCompleteView.GetCurrentItems(itemReturnedByView =>

                Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var item in itemReturnedByView)
                    {
                        if (AutoCompleteView.Tokens != null)
                        {

                            if (item != null)
                            {
                                //This is make for avoid the NullReference after we save the msg (we validated for this case only)
                                var token = String.Empty;

                                // With AutoCompleteKeyMemberPath set, the key comes from that
                                // property's value through GetMemberName. Path "Id" on an item
                                // whose Id is 7 gives "7" when DisplayMember is null, and also
                                // when DisplayMember names nothing on the int, because
                                // GetMemberName then falls back to ToString. A missing property
                                // leaves the key empty, which IsTokenValid rejects.
                                if (!string.IsNullOrEmpty(AutoCompleteKeyMemberPath))
                                {
                                    var member = ExtractMember(item, AutoCompleteKeyMemberPath);

                                    if (member != null)
                                        token = GetMemberName(member);
                                }
                                else
                                {
                                    token = GetMemberName(item);

                                }

                                if (IsTokenValid(token, item))
                                {
                                    // Marks the Items.Add as internal so
                                    // TokenizedTextBoxCollectionChanged does not build a second
                                    // token; AddTokenInternally clears the flag.
                                    innerCollectionAdd = true;
                                    if (Items != null)
                                        Items.Add(item);

                                    AddTokenInternally(token, item);
                                }


                            }
                        }

                        CloseAutoComplete();
                    }
                })));
        }

        #endregion

        #region protected Methods

        public string GetMemberName(object item)
        {
            // Resolves DisplayMember on the item's runtime type. It tries a public property getter
            // first, then a public method of that name invoked with no arguments, and uses
            // ToString when neither exists or DisplayMember is null. With DisplayMember "Color"
            // and an item whose Color is "red", the key is "red"; a null item gives null.
            if (item == null)
                return null;

            if (DisplayMember == null)
                return item.ToString();

            PropertyInfo prop = item.GetType().GetProperty(DisplayMember);
            MethodInfo met = null;
            if (prop != null)
                met = prop.GetGetMethod();

            if (met == null)
                met = item.GetType().GetMethod(DisplayMember);

            if (met == null)
                return item.ToString();

            return met.Invoke(item, null).ToString();
        }

        /// <summary>
        /// Create a container for a token
        /// </summary>
        protected virtual TokenItem CreateTokenItemContainer(string token)
        {
            //set style, typing
            var displayText = GetDisplayTextFromKey(token.Trim()); // tiramos a string delimiter 
            
            // The display text comes from the trimmed key, but Key and DataContext keep the token
            // as passed: " red" shows as "red" and keeps the key " red".
            var container = new TokenItem { DataContext = token, Content = displayText, Key = token };
            SetTokenItemTemplatesAndStyles(container);

            return container;
        }

        private void SetTokenItemTemplatesAndStyles(TokenItem container)
        {
            // When both are set, an explicit TokenContainerStyle overrides the selector's pick
            // because it is assigned second.
            if (TokenContainerStyleSelector != null)
                container.Style = TokenContainerStyleSelector.SelectStyle(container, container);

            if (TokenContainerStyle != null)
                container.Style = TokenContainerStyle;


            // Each template property is copied when set, and a null one is not copied, so a token
            // keeps what it had. When both are present, WPF uses ContentTemplate and ignores
            // ContentTemplateSelector.
            if (TokenTemplate != null)
                container.ContentTemplate = TokenTemplate;

            if (TokenTemplateSelector != null)
                container.ContentTemplateSelector = TokenTemplateSelector;
        }

        /// <summary>
        /// Refreshes all token containers
        /// </summary>
        protected virtual void RefreshAllTokenItemContainerVisualProperties()
        {
            //update all token containers
            Tokens.ToList().ForEach(SetTokenItemTemplatesAndStyles);
        }

        /// <summary>
        /// Atualiza a coleção de token (sempre que uma token possa ser adicionado ou removido do processo e faz com o componente seja global pode receber token de forma manual por meio de click de algum objeto
        /// </summary>
        private void UpdateTextProperty()
        {
            // While the rich text box is out of the visual tree, Text is not rebuilt from the
            // tokens.
            if (!IsUpdateTextProperty)
                return;

            // Every key is followed by the delimiter, so keys a and b with ';' give "a;b;", and no
            // tokens give an empty string. Text is written only when it differs, and under
            // suppression, so OnTextChanged does not reparse it and clear the tokens just built.
            Func<string, TokenItem, string> aggregateFunc = (s, item) => s + item.Key + TokenDelimiter.ToString(CultureInfo.InvariantCulture);
            var text = Tokens.Aggregate("", aggregateFunc);
            if (text != Text)
            {
                SupressTextBoxPropertyChanged = true;
                Text = text;
                SupressTextBoxPropertyChanged = false;
            }
        }

        private static void OnTextChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var tokenizedTextbox = o as TokenizedTextBox;
            // Forwards only real changes to the instance method, which derived classes can
            // override.
            if (tokenizedTextbox != null && e.OldValue != e.NewValue)
                tokenizedTextbox.OnTextChanged();
        }

        protected virtual void OnTextChanged()
        {
            // A Text value set from outside replaces the tokens: "x;y" clears them and adds x and
            // y, and each add rewrites Text, ending as "x;y;", without another reparse.
            if (!SupressTextBoxPropertyChanged)
                LoadTokenCollectionFromText(Text);
        }

        private object ExtractMember(object source, string memberPath)
        {
            // Reads one public property by its exact name. A missing property, or a dotted path
            // that is not itself a property name, returns null.
            PropertyInfo propInfo = source.GetType().GetProperty(memberPath);
            if (propInfo != null)
                return propInfo.GetValue(source, null);
            return null;
        }

        /// <summary>
        /// For derrived classes, there to be customized something before display the string (this method is not critical for the pcomponente)
        /// </summary>
        protected virtual string GetDisplayTextFromKey(string token)
        {
            // Returns the key unchanged here; derived classes can change what a token shows
            // without changing its key.
            return token;
        }

        private void TokenSelected(object sender, EventArgs e)
        {
            // The sender must be a TokenItem, or the cast throws. The guard flag stops the two
            // property callbacks from writing the selection back while both values are updated,
            // and the event fires once both hold the new token.
            var selectedToken = (TokenItem)sender;
            SelectedTokenChangingFromTokenSelectedEvent = true;
            SelectedToken = selectedToken.Key;
            SelectedTokenItem = selectedToken;
            SelectedTokenChangingFromTokenSelectedEvent = false;
            RaiseSelectedTokenChanged(new SelectedTokenChangedEventArgs(SelectedTokenItem));
        }

        /// <summary>
        /// Removes all tokens
        /// </summary>
        protected virtual void ClearTokens()
        {
            // Empties Tokens, resets both notification flags and clears the document when a
            // handler exists; Items is left untouched.
            Tokens.Clear();
            IsNotificationInError = false;
            IsNotificationInAlert = false;
            RichTextboxHandler?.ClearDocument();
        }

        protected virtual void AutoCompleteItemSelected(object sender, EventArgs e)
        {
            // Detaches itself before inserting, so one pick inserts once; ShowAutoComplete
            // attaches it again.
            AutoCompleteView.Selected -= AutoCompleteItemSelected;
            InsertTokenFromAutoComplete();
        }

        /// <summary>
        /// Auto complete item filter
        /// </summary>
        protected virtual bool AutoCompleteTokensFilter(object o)
        {
            // Serves as the collection view's Filter. Without a static-source view or a handler,
            // every item is filtered out, so the view is empty and ShowAutoComplete closes the
            // popup unless showEmpty is true.
            var autoCompleteView = AutoCompleteView as ITokenAutoCompleteViewStaticSource;

            return autoCompleteView != null && RichTextboxHandler != null && autoCompleteView.Filter(RichTextboxHandler.GetTextBeforeCurrentPosition(), o);
        }

        #endregion

        /// <summary>
        /// Verifica se o componente já possuem um e somente um texto (token)
        /// Caso a propriedade UniqueTokenSelected estiver habilitada
        /// </summary>
        /// <param name="text">Input a mask </param>
        public bool IsTokenAlreadyExist(string text)
        {
            // This counts only when UniqueTokenSelected is set and at least one token exists;
            // otherwise the result is false whatever the text. The comparison is a whole-key match
            // using the current culture, not the accent-insensitive rule IsTokenValid uses.
            return UniqueTokenSelected && Tokens.Count > 0 ? Tokens.Count(item => string.Format("{0}", item.Key).Equals(text, StringComparison.CurrentCultureIgnoreCase)) != 0 : false;
        }
    }
}
