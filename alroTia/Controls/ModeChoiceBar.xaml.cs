/*
 * Hosts a set of ModeChoiceButton items, checks the ones whose ModeKey matches ActiveModeKey,
 * unchecks the rest, and reports mode changes through ModeChangedEvent. Style, size and visibility
 * settings are dependency properties whose callbacks copy the new value onto each button in a list
 * cached from Items. Buttons may not exist yet when bindings first apply, so the Loaded handler
 * replays non-default values, rewires the Checked/Unchecked handlers and applies margins, and
 * SizeChanged recomputes stretched widths. A click flows from Button_Checked to ActiveModeKey to
 * OnActiveModeKeyChanged to SetActiveMode, which detaches the handlers while it sets IsChecked so
 * its own changes do not re-enter the click path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using InfoBox;

namespace alroTia.Controls
{
    /// <summary>
    /// ModeChoiceBar.xaml の相互作用ロジック
    /// </summary>
    public partial class ModeChoiceBar : ItemsControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Cache returned by ModeChoiceButtons; it stays null or empty until Items holds at least
        /// one ModeChoiceButton.
        /// </summary>
        ObservableCollection<ModeChoiceButton> mModeChoiceButtons;
        /// <summary>
        /// True only while SetActiveMode runs; the Checked/Unchecked handlers return early while it
        /// is set.
        /// </summary>
        bool mIsSetActiveMode;
        /// <summary>
        /// Guards Dispose(bool) so handlers are detached at most once.
        /// </summary>
        private bool disposed = false;

        #region プロパティ

        /// <summary>
        /// Default of one unit on each side; SetButtonMargin copies it onto every button.
        /// </summary>
        private Thickness mItemMargin = new Thickness(1);
        /// <summary>
        /// Plain CLR property, so SetButtonMargin reads it only from OnLoaded; a value set after
        /// load is not pushed to the buttons.
        /// </summary>
        public Thickness ItemMargin
        {
            get => mItemMargin;
            set => mItemMargin = value;
        }
        /// <summary>
        /// Passed to each button's SetImageMargin alongside ItemMargin during OnLoaded.
        /// </summary>
        private Thickness mImageMargin = new Thickness(0);
        public Thickness ImageMargin
        {
            get => mImageMargin;
            set => mImageMargin = value;
        }
        /// <summary>
        /// When true, a click moves ActiveModeKey and the bar keeps the check state; when false,
        /// BindButtonCheckedEvents turns off each button's own toggling and the handlers raise
        /// ModeChangedEvent directly. Read again on every binding pass, including the one after
        /// each SetActiveMode.
        /// </summary>
        public bool IsToggable { get; set; } = true;
        #endregion プロパティ

        #region コンストラクタ：デストラクタ

        /// <summary>
        /// Handlers for Loaded and SizeChanged are attached here because style and layout values
        /// can only be pushed to buttons once the items exist and have a size.
        /// </summary>
        public ModeChoiceBar()
        {
            // Set on the inner presenter, not on the bar, so bindings inside the bar resolve
            // against this control while a parent's bindings on the bar keep the parent's data.
            InitializeComponent();
            ToolbarItems.DataContext = this;

            // OnLoaded detaches itself, so its replay runs once per instance.
            Loaded += OnLoaded;
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Replays settings that changed before the buttons existed, then wires the buttons and
        /// applies margins; the order matters because binding reads IsToggable and CanBeUntoggled,
        /// and the replayed ActiveModeKey must set check states before click handlers are attached.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            #region バインディングされているプロパティでデフォルト値から変更されているものを通知(OnStylePropertyChangedが発火しないため)

            // Each check builds event args whose old and new values are both the current value,
            // then calls the callback directly; a property still at its registered default is
            // skipped because the buttons already start with matching values.
            if (IsBareStyle != (bool)IsBareStyleProperty.DefaultMetadata.DefaultValue)
            { OnIsBareStyleChanged(this, new DependencyPropertyChangedEventArgs(IsBareStyleProperty, IsBareStyle, IsBareStyle)); }
            if (IsRoundedStyle != (bool)IsRoundedStyleProperty.DefaultMetadata.DefaultValue)
            { OnIsRoundedStyleChanged(this, new DependencyPropertyChangedEventArgs(IsRoundedStyleProperty, IsRoundedStyle, IsRoundedStyle)); }
            if (IsRoundedLabelStyle != (bool)IsRoundedLabelStyleProperty.DefaultMetadata.DefaultValue)
            { OnIsRoundedLabelStyleChanged(this, new DependencyPropertyChangedEventArgs(IsRoundedLabelStyleProperty, IsRoundedLabelStyle, IsRoundedLabelStyle)); }
            if (IsOptionStyle != (bool)IsOptionStyleProperty.DefaultMetadata.DefaultValue)
            { OnIsOptionStyleChanged(this, new DependencyPropertyChangedEventArgs(IsOptionStyleProperty, IsOptionStyle, IsOptionStyle)); }
            if (LabelVisible != (bool)LabelVisibleProperty.DefaultMetadata.DefaultValue)
            { OnLabelVisibleChanged(this, new DependencyPropertyChangedEventArgs(LabelVisibleProperty, LabelVisible, LabelVisible)); }
            if (ImageVisible != (bool)ImageVisibleProperty.DefaultMetadata.DefaultValue)
            { OnImageVisibleChanged(this, new DependencyPropertyChangedEventArgs(ImageVisibleProperty, ImageVisible, ImageVisible)); }
            if (ItemWidth != (double)ItemWidthProperty.DefaultMetadata.DefaultValue)
            { OnItemWidthChanged(this, new DependencyPropertyChangedEventArgs(ItemWidthProperty, ItemWidth, ItemWidth)); }
            if (ItemHeight != (double)ItemHeightProperty.DefaultMetadata.DefaultValue)
            { OnItemHeightChanged(this, new DependencyPropertyChangedEventArgs(ItemHeightProperty, ItemHeight, ItemHeight)); }

            #endregion バインディングされているプロパティでデフォルト値から変更されているものを通知(OnStylePropertyChangedが発火しないため)

            #region デフォルト値バインディングされていないプロパティをの通知

            // ActiveModeKeyの通知(親コントロールでのInitial Valueのバインディング時以前にButtonのChekedイベントが時々発火するのを防止するため)
            if (ActiveModeKey != (string)ActiveModeKeyProperty.DefaultMetadata.DefaultValue)
            { OnActiveModeKeyChanged(this, new DependencyPropertyChangedEventArgs(ActiveModeKeyProperty, ActiveModeKey, ActiveModeKey)); }

            // Style等のバインディングによりButtonがロード以前に生成される場合があるためLoadedイベントで再通知する
            if (StrechItemsToWidth != (bool)StrechItemsToWidthProperty.DefaultMetadata.DefaultValue)
            { OnStrechItemsToWidthChanged(StrechItemsToWidth); }

            #endregion デフォルト値バインディングされていないプロパティをの通知

            // Button CheckedイベントのバインディングとPropertyへの通知
            UnbindButtonCheckedEvents(); // StyleがModeChoiceButtonに変更された後にButtonのCheckedイベントを再度バインディングするため
            // Detaching first and then attaching leaves each button with a single Checked and
            // Unchecked subscription after one earlier binding, rather than two.
            BindButtonCheckedEvents();

            // Margins are applied only here, so they reach the buttons that exist at load time.
            SetButtonMargin();
        }

        /// <summary>
        /// Each resize reruns the even split against the new ActualWidth; the handler is removed
        /// while widths are rewritten and added back afterwards so it stays subscribed for later
        /// resizes.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            SizeChanged -= OnSizeChanged;
            OnStrechItemsToWidthChanged(StrechItemsToWidth);
            SizeChanged += OnSizeChanged;
        }

        #endregion コンストラクタ：デストラクタ

        #region モードボタン設定：イベント登録

        /// <summary>
        /// モードチェックボタン
        /// </summary>
        public ObservableCollection<ModeChoiceButton> ModeChoiceButtons
        {
            // Rebuilds from Items while the cache is null or empty, so reads made before the items
            // exist return an empty collection and a later read retries. Once the cache holds
            // buttons it is returned as is, so later additions to Items are not picked up here.
            get
            {
                if (mModeChoiceButtons == null || mModeChoiceButtons.Count == 0)
                { mModeChoiceButtons = new ObservableCollection<ModeChoiceButton>(GetButtons()); }

                return mModeChoiceButtons;
            }
        }

        /// <summary>
        /// ModeChoiceButtonのリスト
        /// </summary>
        /// <returns></returns>
        public List<ModeChoiceButton> GetButtons()
        {
            // Starts as null; if the copy below throws, the null check turns it into an empty
            // list, so callers never receive null.
            List<ModeChoiceButton> buttons = default;

            // OfType skips items that are not ModeChoiceButton, so other content in the bar is
            // ignored. An exception is reported in an error message box instead of being rethrown.
            try
            { buttons = new List<ModeChoiceButton>(Items.OfType<ModeChoiceButton>()); }
            catch (Exception e)
            { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }

            if (buttons == null)
            { buttons = new List<ModeChoiceButton>(0); }

            return buttons;
        }

        /// <summary>
        /// モードチェックボタンにCheckedイベントをバインディング
        /// </summary>
        private void BindButtonCheckedEvents()
        {
            // Runs over the cache from ModeChoiceButtons, so a bar with no buttons yet does
            // nothing.
            ObservableCollection<ModeChoiceButton> buttons = ModeChoiceButtons;
            if (buttons != null && buttons.Count > 0)
            {
                foreach (ModeChoiceButton b in buttons.Where(b => b != null))
                {
                    b.Checked += Button_Checked;
                    b.Unchecked += Button_Unchecked;

                    // In toggle mode, a bar that does not allow untoggling also stops each button
                    // from unchecking itself, so one mode stays selected. With toggling off, each
                    // button is told not to toggle at all.
                    if (IsToggable == true)
                    { if (CanBeUntoggled != true) { b.CanUntoggleItself = false; } }
                    else { b.IsToggable = false; }
                }
            }
        }

        /// <summary>
        /// モードチェックボタンにバインドしているCheckedイベントの登録を解除
        /// </summary>
        private void UnbindButtonCheckedEvents()
        {
            // Undoes BindButtonCheckedEvents on the same cached buttons; removing a handler that
            // was never attached has no effect, so this is harmless before the first bind.
            ObservableCollection<ModeChoiceButton> buttons = ModeChoiceButtons;
            if (buttons != null && buttons.Count > 0)
            {
                foreach (ModeChoiceButton b in buttons.Where(b => b != null))
                {
                    // Checked and Unchecked are ToggleButton events, so the handlers are removed
                    // through the base type.
                    ToggleButton t = b;

                    t.Checked -= Button_Checked;
                    t.Unchecked -= Button_Unchecked;
                }
            }
        }
        #endregion モードボタン設定：イベント登録

        #region モード変更時のイベント

        /// <summary>
        /// モード変更イベントのデリゲート
        /// </summary>
        /// <param name="modeKey"></param>
        public delegate void ModeChangedHandler(string modeKey);
        /// <summary>
        /// モード変更イベント
        /// </summary>
        public event ModeChangedHandler ModeChangedEvent;

        /// <summary>
        /// モードチェックボタンに通知するチェクイベント
        /// </summary>
        private void Button_Checked(object sender, RoutedEventArgs e)
        {
            // プロパティからActiveModeKeyを設定した場合はスキップ
            if (mIsSetActiveMode == true) { return; }
            // Toggle mode trace: with A checked and B clicked, this sets ActiveModeKey to B's key,
            // whose callback runs SetActiveMode, which unchecks A while the handlers are detached
            // and then raises ModeChangedEvent with B's key.
            if (sender == null) { return; }

            // Senders that are not ModeChoiceButton are ignored, since only those carry a ModeKey.
            ModeChoiceButton button = sender as ModeChoiceButton;
            if (button == null) { return; }

            // ボタンのトグル化
            if (IsToggable == true)
            { ActiveModeKey = button.ModeKey; }
            // ボタンのトグルをしない
            else { ModeChangedEvent?.Invoke(button.ModeKey); }
        }

        /// <summary>
        /// モードチェックボタンアンチェク通知
        /// </summary>
        private void Button_Unchecked(object sender, RoutedEventArgs e)
        {
            // プロパティからActiveModeKeyを設定した場合はスキップ
            if (mIsSetActiveMode == true) { return; }

            // ボタンのトグル化
            if (IsToggable == true)
            {
                // ボタンに解除を許さない
                if (CanBeUntoggled != true) { return; }
                // ボタンを全て解除
                ActiveModeKey = string.Empty;
            }
            // ボタンのトグルをしない
            else { ModeChangedEvent?.Invoke(string.Empty); }
        }

        /// <summary>
        /// モードを指定してボタンのチェックを行う
        /// </summary>
        /// <param name="modeKey"></param>
        public void SetActiveMode(string modeKey)
        {
            // try/finally ensures the guard flag is cleared and the handlers are reattached even
            // when a ModeChangedEvent subscriber throws.
            try
            {
                // Handlers are detached and the flag set, so the IsChecked writes below do not
                // call back into Button_Checked or Button_Unchecked and set ActiveModeKey again.
                mIsSetActiveMode = true;
                UnbindButtonCheckedEvents();

                // Every button is compared with modeKey, so an empty key unchecks all buttons
                // unless one has an empty ModeKey, and two buttons sharing a key are both checked.
                ObservableCollection<ModeChoiceButton> buttons = ModeChoiceButtons;
                if (buttons != null && buttons.Count > 0)
                {
                    foreach (ModeChoiceButton button in buttons.Where(b => b != null))
                    { button.IsChecked = (button.ModeKey == modeKey); }
                }

                // Raised on every call, including when modeKey equals the current key or matches
                // no button.
                ModeChangedEvent?.Invoke(modeKey);
            }
            finally
            {
                mIsSetActiveMode = false;
                // Rebinding rereads IsToggable and CanBeUntoggled, so changes to those flags take
                // effect at the next SetActiveMode.
                BindButtonCheckedEvents();
            }
        }

        /// <summary>
        /// ボタンのマージンを通知する
        /// </summary>
        private void SetButtonMargin()
        {
            // Applies ItemMargin to each button's outer margin and ImageMargin through the
            // button's own SetImageMargin method.
            ObservableCollection<ModeChoiceButton> buttons = ModeChoiceButtons;
            if (buttons != null && buttons.Count > 0)
            {
                foreach (ModeChoiceButton button in buttons.Where(b => b != null))
                {
                    button.Margin = ItemMargin;
                    button.SetImageMargin(ImageMargin);
                }
            }
        }

        #endregion モード変更時のイベント

        #region スタイル通知

        /// <summary>
        /// Inherits lets descendants in the element tree read this value; each property below is
        /// registered the same way.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits, OnOrientationChanged));

        /// <summary>
        /// 配置方向
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set
            {
                // The explicit call after SetValue pushes the value even when SetValue sees no
                // change and so raises no registered callback.
                var old = Orientation;
                SetValue(OrientationProperty, value);
                OnOrientationChanged(this, new DependencyPropertyChangedEventArgs(OrientationProperty, old, value));
            }
        }

        private static void OnOrientationChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// クリックしたモードボタンのIsCheckedを解除を許可する
        /// </summary>
        public bool CanBeUntoggled { get; set; }

        /// <summary>
        /// Default false; OnLoaded replays a non-default value once the buttons exist.
        /// </summary>
        public static readonly DependencyProperty IsBareStyleProperty =
            DependencyProperty.Register("IsBareStyle", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsBareStyleChanged));

        /// <summary>
        /// スタイル：背景色と枠線無し
        /// </summary>
        public bool IsBareStyle
        {
            get => (bool)GetValue(IsBareStyleProperty);
            set
            {
                // As with Orientation, the explicit call covers assignments that SetValue does not
                // treat as a change.
                var old = IsBareStyle;
                SetValue(IsBareStyleProperty, value);
                OnIsBareStyleChanged(this, new DependencyPropertyChangedEventArgs(IsBareStyleProperty, old, value));
            }
        }

        /// <summary>
        /// 背景色と枠線無しスタイルに変更
        /// </summary>
        private static void OnIsBareStyleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Copies the new value onto each non-null cached button. With no buttons yet it
            // returns early and relies on the OnLoaded replay, and any exception is shown in an
            // error message box rather than rethrown.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.IsBareStyle = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Same registration and replay pattern as IsBareStyle, for the rounded-rectangle button
        /// shape.
        /// </summary>
        public static readonly DependencyProperty IsRoundedStyleProperty =
            DependencyProperty.Register("IsRoundedStyle", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsRoundedStyleChanged));

        /// <summary>
        /// スタイル：ボタンの形を角丸四角に通知
        /// </summary>
        public bool IsRoundedStyle
        {
            get => (bool)GetValue(IsRoundedStyleProperty);
            set
            {
                var old = IsRoundedStyle;
                SetValue(IsRoundedStyleProperty, value);
                OnIsRoundedStyleChanged(this, new DependencyPropertyChangedEventArgs(IsRoundedStyleProperty, old, value));
            }
        }

        /// <summary>
        /// ボタンの形を角丸四角に変更
        /// </summary>
        private static void OnIsRoundedStyleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern as OnIsBareStyleChanged, setting IsRoundedStyle on each
            // button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.IsRoundedStyle = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Same pattern, for the rounded shape that wraps the label.
        /// </summary>
        public static readonly DependencyProperty IsRoundedLabelStyleProperty =
            DependencyProperty.Register("IsRoundedLabelStyle", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsRoundedLabelStyleChanged));

        /// <summary>
        /// スタイル：ボタンの形をラベルを囲うような角丸四角に通知
        /// </summary>
        public bool IsRoundedLabelStyle
        {
            get => (bool)GetValue(IsRoundedLabelStyleProperty);
            set
            {
                var old = IsRoundedLabelStyle;
                SetValue(IsRoundedLabelStyleProperty, value);
                OnIsRoundedLabelStyleChanged(this, new DependencyPropertyChangedEventArgs(IsRoundedLabelStyleProperty, old, value));
            }
        }

        /// <summary>
        /// ボタンの形をラベルを囲うような角丸四角に変更
        /// </summary>
        private static void OnIsRoundedLabelStyleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting IsRoundedLabelStyle on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.IsRoundedLabelStyle = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Same pattern, for the oval option shape.
        /// </summary>
        public static readonly DependencyProperty IsOptionStyleProperty =
            DependencyProperty.Register("IsOptionStyle", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsOptionStyleChanged));

        /// <summary>
        /// スタイル：ボタンの形をオーバル四角に通知
        /// </summary>
        public bool IsOptionStyle
        {
            get => (bool)GetValue(IsOptionStyleProperty);
            set
            {
                var old = IsOptionStyle;
                SetValue(IsOptionStyleProperty, value);
                OnIsOptionStyleChanged(this, new DependencyPropertyChangedEventArgs(IsOptionStyleProperty, old, value));
            }
        }

        /// <summary>
        /// ボタンの形をオーバル四角に変更
        /// </summary>
        private static void OnIsOptionStyleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting IsOptionStyle on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.IsOptionStyle = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Labels start hidden by default; setting true reaches the buttons through this callback
        /// or the OnLoaded replay.
        /// </summary>
        public static readonly DependencyProperty LabelVisibleProperty =
            DependencyProperty.Register("LabelVisible", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnLabelVisibleChanged));

        /// <summary>
        /// モードボタンのラベル表示
        /// </summary>
        public bool LabelVisible
        {
            get => (bool)GetValue(LabelVisibleProperty);
            set
            {
                var old = LabelVisible;
                SetValue(LabelVisibleProperty, value);
                OnLabelVisibleChanged(this, new DependencyPropertyChangedEventArgs(LabelVisibleProperty, old, value));
            }
        }

        /// <summary>
        /// モードボタンのLabel表示を通知
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="eventArgs"></param>
        private static void OnLabelVisibleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting LabelVisible on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.LabelVisible = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Unlike the other flags, the default is true, so OnLoaded replays only a false value.
        /// </summary>
        public static readonly DependencyProperty ImageVisibleProperty =
            DependencyProperty.Register("ImageVisible", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits, OnImageVisibleChanged));

        /// <summary>
        /// モードボタンのImage表示
        /// </summary>
        public bool ImageVisible
        {
            get => (bool)GetValue(ImageVisibleProperty);
            set
            {
                var old = ImageVisible;
                SetValue(ImageVisibleProperty, value);
                OnImageVisibleChanged(this, new DependencyPropertyChangedEventArgs(ImageVisibleProperty, old, value));
            }
        }

        /// <summary>
        /// モードボタンのImage表示を通知
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="eventArgs"></param>
        private static void OnImageVisibleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting ImageVisible on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.ImageVisible = (bool)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Default is the empty string, which SetActiveMode treats as selecting no button.
        /// </summary>
        public static readonly DependencyProperty ActiveModeKeyProperty =
            DependencyProperty.Register("ActiveModeKey", typeof(string), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnActiveModeKeyChanged));

        /// <summary>
        /// 操作モードの識別キー
        /// </summary>
        public string ActiveModeKey
        {
            get => (string)GetValue(ActiveModeKeyProperty);
            set
            {
                // Trace: when the value changes, SetValue runs OnActiveModeKeyChanged, which sets
                // ActiveModeKeyChanged to true, so the explicit call below is skipped and the flag
                // is reset. When the value is unchanged, no callback runs, the flag stays false,
                // and the explicit call still reapplies the key and raises ModeChangedEvent.
                var old = ActiveModeKey;
                SetValue(ActiveModeKeyProperty, value);
                // このプロパティと他のプロパティの通知が重複するのを防止する
                if (ActiveModeKeyChanged != true)
                { OnActiveModeKeyChanged(this, new DependencyPropertyChangedEventArgs(ActiveModeKeyProperty, old, value)); }
                ActiveModeKeyChanged = false;
            }
        }
        /// <summary>
        /// Set by OnActiveModeKeyChanged and cleared by the ActiveModeKey setter, so the setter can
        /// tell whether SetValue already ran the callback and avoid a second SetActiveMode.
        /// </summary>
        public bool ActiveModeKeyChanged { get; set; }

        /// <summary>
        /// モードボタンのアクティブなボタンを切り替える
        /// </summary>
        private static void OnActiveModeKeyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Both the registered callback and the explicit call in the setter go through here,
            // and the flag is raised before SetActiveMode so the setter can skip its own call.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                control.ActiveModeKeyChanged = true;
                control.SetActiveMode((string)eventArgs.NewValue);
            }
        }

        /// <summary>
        /// Default width of 80 for every button; StrechItemsToWidth, when on, overwrites visible
        /// buttons' widths directly.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register("ItemWidth", typeof(double), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(80d, FrameworkPropertyMetadataOptions.Inherits, OnItemWidthChanged));

        /// <summary>
        /// 操作モードのボタンの幅
        /// </summary>
        public double ItemWidth
        {
            // Unlike most setters here, only SetValue runs, so buttons are updated only through
            // the registered callback when the value actually changes.
            get => (double)GetValue(ItemWidthProperty);
            set
            {
                SetValue(ItemWidthProperty, value);
            }
        }

        /// <summary>
        /// モードボタンの幅を変更
        /// </summary>
        private static void OnItemWidthChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting ItemWidth on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.ItemWidth = (double)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Default height of 80, with the explicit-call setter pattern used by the style flags.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register("ItemHeight", typeof(double), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(80d, FrameworkPropertyMetadataOptions.Inherits, OnItemHeightChanged));

        /// <summary>
        /// 操作モードのボタンの高さ
        /// </summary>
        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set
            {
                var old = ItemHeight;
                SetValue(ItemHeightProperty, value);
                OnItemHeightChanged(this, new DependencyPropertyChangedEventArgs(ItemHeightProperty, old, value));
            }
        }

        /// <summary>
        /// モードボタンの高さを変更
        /// </summary>
        private static void OnItemHeightChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Same copy-to-buttons pattern, setting ItemHeight on each button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    { button.ItemHeight = (double)eventArgs.NewValue; }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Default false; the value is stored and inherited like the other flags.
        /// </summary>
        public static readonly DependencyProperty UseVisibleModeKeysProperty =
            DependencyProperty.Register("UseVisibleModeKeys", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnUseVisibleModeKeysChanged));

        /// <summary>
        /// ModeChoiceBarのアイテムの表示モード配列だけを表示するスイッチ
        /// </summary>
        public bool UseVisibleModeKeys
        {
            get => (bool)GetValue(UseVisibleModeKeysProperty);
            set
            {
                var old = UseVisibleModeKeys;
                SetValue(UseVisibleModeKeysProperty, value);
                OnUseVisibleModeKeysChanged(this, new DependencyPropertyChangedEventArgs(UseVisibleModeKeysProperty, old, value));
            }
        }

        private static void OnUseVisibleModeKeysChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Default is an empty list; when a list is set, its callback decides each button's
        /// visibility.
        /// </summary>
        public static readonly DependencyProperty VisibleModeKeysProperty =
            DependencyProperty.Register("VisibleModeKeys", typeof(List<string>), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(new List<string>(0), FrameworkPropertyMetadataOptions.Inherits, OnVisibleModeKeysChanged));

        /// <summary>
        /// ModeChoiceBarのアイテムの表示モード配列
        /// </summary>
        public List<string> VisibleModeKeys
        {
            get => (List<string>)GetValue(VisibleModeKeysProperty);
            set
            {
                // The explicit call reapplies visibility even when the same list instance is
                // assigned again, which SetValue does not treat as a change.
                var old = VisibleModeKeys;
                SetValue(VisibleModeKeysProperty, value);
                OnVisibleModeKeysChanged(this, new DependencyPropertyChangedEventArgs(VisibleModeKeysProperty, old, value));
            }
        }

        /// <summary>
        /// ModeChoiceBarのアイテムの表示モード配列だけを表示する
        /// </summary>
        private static void OnVisibleModeKeysChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Example: keys ["A"] with buttons A and B leaves A Visible and B Collapsed. A null or
            // empty list collapses every button.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                try
                {
                    // The as-cast yields null for any value that is not a List<string>, which then
                    // collapses all buttons.
                    var visibleModeKeys = eventArgs.NewValue as List<string>;

                    var buttons = control.ModeChoiceButtons;
                    if (buttons == null || buttons.Count == 0) { return; }

                    foreach (var button in buttons.Where(b => b != null))
                    {
                        bool isVisible = false;

                        if (visibleModeKeys != null && visibleModeKeys.Count > 0)
                        { isVisible = visibleModeKeys.Contains(button.ModeKey); }

                        // Collapsed rather than Hidden, so hidden buttons take no space; they also
                        // report IsVisible false, which the stretch count relies on.
                        button.Visibility = isVisible == true ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                catch (Exception e)
                { CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Close, InformationBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Default false; because OnLoaded and OnSizeChanged recompute widths, stretching follows
        /// both load and later resizes.
        /// </summary>
        public static readonly DependencyProperty StrechItemsToWidthProperty =
            DependencyProperty.Register("StrechItemsToWidth", typeof(bool), typeof(ModeChoiceBar),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnStrechItemsToWidthChanged));

        /// <summary>
        /// 要素が配置方向内で均等に配置されるように伸ばす指示子
        /// </summary>
        public bool StrechItemsToWidth
        {
            // Setting false leaves the widths already given to buttons as they are; nothing
            // restores ItemWidth.
            get => (bool)GetValue(StrechItemsToWidthProperty);
            set
            {
                SetValue(StrechItemsToWidthProperty, value);
            }
        }

        /// <summary>
        /// 要素が配置方向内で均等に配置されるように伸ばす指示子の変更を通知
        /// </summary>
        private static void OnStrechItemsToWidthChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Forwards to the instance method so the same computation serves this callback,
            // OnLoaded and OnSizeChanged.
            ModeChoiceBar control = depObj as ModeChoiceBar;
            if (control != null)
            {
                control.OnStrechItemsToWidthChanged((bool)eventArgs.NewValue);
            }
        }

        /// <summary>
        /// 要素が配置方向内で均等に配置されるように通知
        /// </summary>
        public void OnStrechItemsToWidthChanged(bool strechItemsToWidth)
        {
            // Only true does anything; false returns without touching button widths.
            if (strechItemsToWidth == true)
            {
                // 親コントロールの幅でのActualWidthを最初に取得（表示されるボタンの幅を含めると徐々に収束しない値となる）
                var parentActualWidth = ActualWidth;

                // Counts only buttons with IsVisible true, so collapsed buttons and those not yet
                // shown are neither counted nor resized.
                int buttonCount = 0;

                #region 要素が配置方向内で均等に配置されるように通知

                // Visibleのボタンをカウントする
                foreach (var item in Items)
                {
                    if (item == null) { continue; }

                    var button = item as ModeChoiceButton;
                    if (button == null) { continue; }

                    if (button.IsVisible == true)
                    { buttonCount++; }
                }

                // Example: ActualWidth 300 with 3 visible buttons gives 300 / 3 - 6 = 94 per
                // button; the 6 is subtracted from each share.
                double buttonWidth = parentActualWidth / buttonCount - 6;

                // Visibleのボタン幅に親コントロールを均等に設定する
                foreach (var item in Items)
                {
                    // Walks Items directly instead of the cached list, so it sees every current
                    // ModeChoiceButton.
                    if (item == null) { continue; }

                    var button = item as ModeChoiceButton;
                    if (button == null) { continue; }

                    if (button.IsVisible == true)
                    { button.ItemWidth = buttonWidth; }
                }

                #endregion 要素が配置方向内で均等に配置されるように通知
            }
        }

        #endregion スタイル通知

        #region プロパティ通知

        /// <summary>
        /// Raises PropertyChanged for the given name to any bindings that listen through
        /// INotifyPropertyChanged.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion プロパティ通知

        #region デストラクタ

        /// <summary>
        /// The finalizer passes false, so it only marks the instance disposed and never touches the
        /// buttons.
        /// </summary>
        ~ModeChoiceBar()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Detaches the button handlers and suppresses finalization, since nothing remains for the
        /// finalizer to do.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call finds disposed set and does nothing.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Removing the handlers means buttons no longer call into this bar when
                    // checked or unchecked; the getter it uses may rebuild the cache from Items.
                    UnbindButtonCheckedEvents();
                }

                disposed = true;
            }
        }

        #endregion デストラクタ
    }
}
