/*
 * A WPF user control shows the review comment on the current feature of a part document and offers
 * buttons to go to the start, step back, play or pause, step forward and go to the end, each of
 * which drives a ReviewManager. The manager's rollback, document-changed and task-pane events all
 * lead into LoadComment, which rebuilds the FlowDocument in featureComments and then calls
 * UpdateButtons. Buttons are greyed by swapping templates rather than by disabling them (only
 * Play.IsEnabled is toggled), so each click handler checks a private flag that SetFormState and
 * UpdateButtons keep in step with the template. A helper picks a language from a registry setting
 * and the current culture, merges that language's resource dictionary into the control, and caches
 * strings by enum key.
 */
namespace belnezoPartReviewerDisplay
{
  #region ReviewControl.xaml.cs
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Media;
  using System.Windows.Threading;
  using PartReviewer;
  using System.Reflection;
  using SolidWorks.Interop.sldworks;
  using System.Windows.Navigation;
  using System.Threading;
  using System.Globalization;
  using sldtoolboxdata;

  /// <summary>
  /// Interaction logic for belnezoPartReviewerDisplay.xaml
  /// </summary>
  public partial class ReviewControl : UserControl
  {
    /// <summary>
    /// Set once in the constructor; all navigation, comment text and author lookups go through this
    /// manager.
    /// </summary>
    PartReviewer.ReviewManager _rvMgr;
    ResourceStringsHelper _resString = null;
    /// <summary>
    /// True after Play starts playback; cleared on a second Play click, on a task-pane event, or
    /// when LoadComment finds the model rolled to the end. UpdateButtons reads it to choose between
    /// the pause layout and the normal layout.
    /// </summary>
    bool IsPlaying;
    /// <summary>
    /// Each flag mirrors whether its button currently shows the enabled or the "Dis" template; the
    /// click handlers return early when their flag is false.
    /// </summary>
    bool _FirstFeatureEnabled = false;
    bool _LastFeatureEnabled = false;
    bool _StepBackEnabled = false;
    bool _StepForwardEnabled = false;
    bool _PlayEnabled = false;

    /// <summary>
    /// Handlers are hooked before InitializeComponent, but the first LoadComment runs only at the
    /// end, after the named controls and _resString exist, since LoadComment uses both.
    /// </summary>
    public ReviewControl(PartReviewer.ReviewManager rvMgr)
    {
      _rvMgr = rvMgr;
      _rvMgr.RollbackEvent += new PartReviewer.ReviewManager.RollbackChangedEventHandler(_rvMgr_RollbackEvent);
      _rvMgr.DocumentChangedEvent += new PartReviewer.ReviewManager.DocumentChangedEventHandler(_rvMgr_DocumentChangedEvent);
      _rvMgr.TaskPaneEvent += new PartReviewer.ReviewManager.TaskPaneChangedEventHandler(_rvMgr_TaskPaneEvent);
      this.InitializeComponent();

      //Sets Bg Color to window field color
      System.Windows.Media.SolidColorBrush myBrush = new SolidColorBrush(); ;
      myBrush.Color = System.Windows.Media.Color.FromRgb(229, 231, 239);
      this.Background = myBrush;

      System.Windows.Application.ResourceAssembly = Assembly.GetExecutingAssembly();
      _resString = new ResourceStringsHelper(this);
      FirstFeature.ToolTip = _resString.GetResourceString(ResourceStrings.Start);
      LastFeature.ToolTip = _resString.GetResourceString(ResourceStrings.End);
      StepBack.ToolTip = _resString.GetResourceString(ResourceStrings.StepBack);
      StepForward.ToolTip = _resString.GetResourceString(ResourceStrings.StepForward);
      Play.ToolTip = _resString.GetResourceString(ResourceStrings.Play);

      // Passing true treats the opening document as new, so a part document shows the start text
      // from CreateEmptyComment rather than a feature comment.
      LoadComment(true);


    }

    /// <summary>
    /// Acts only while playing: it pauses the manager, reads the current feature state and
    /// refreshes the buttons. Forcing isRoot to true at the last or a frozen feature makes
    /// UpdateButtons disable First and Step Back; newDoc is passed as false, so the
    /// end-and-new-document branch there never runs.
    /// </summary>
    void _rvMgr_TaskPaneEvent(object sender)
    {
      string sFeatureName;
      bool isRoot;
      bool isEnd;
      bool isLastFeat;
      bool isFrozen;
      if (IsPlaying)
      {
        _rvMgr.Pause();
        IsPlaying = false;
        _rvMgr.GetFeatureComment(out sFeatureName, out isRoot, out isEnd, out isLastFeat, out isFrozen);
        if (isLastFeat || isFrozen)
        {
          isRoot = true;
        }
        UpdateButtons(isRoot, isEnd, false);

      }
    }

    void _rvMgr_DocumentChangedEvent(object sender, bool newDocument, bool destroyed)
    {
      // A destroyed document leaves the control greyed with all navigation disabled.
      if (destroyed)
      {
        SetFormState(false);
      }
      else
      {
        LoadComment(newDocument);
      }
    }

    /// <summary>
    /// Activating rollback shows the current feature's comment (newDocument false); deactivating it
    /// shows the start text as for a new document.
    /// </summary>
    void _rvMgr_RollbackEvent(object sender, bool Activated)
    {
      LoadComment(!Activated);
    }

    #region Button Event Handlers
    private void FirstFeature_Click(object sender, RoutedEventArgs e)
    {
      if (!_FirstFeatureEnabled)
        return;
      // Every navigation call in these handlers is bracketed by DetachEvents and AttachEvents;
      // keep that pairing so the manager's events are reattached after each move.
      _rvMgr.DetachEvents();
      _rvMgr.JumpToStart();
      _rvMgr.AttachEvents();
    }

    private void StepBack_Click(object sender, RoutedEventArgs e)
    {
      if (!_StepBackEnabled)
        return;
      _rvMgr.DetachEvents();
      // IsChecked.Value throws if the checkbox is ever null (three-state), so ShowSketch and
      // checkBox1 must stay two-state.
      _rvMgr.StepBack(ShowSketch.IsChecked.Value);
      _rvMgr.AttachEvents();
    }

    /// <summary>
    /// Toggles playback only when textBox1 parses as an integer, which is the delay handed to Play:
    /// "500" plays with 500, while "abc" or an empty box makes the click do nothing, not even a
    /// pause. Afterwards UpdateButtons with all false either disables every button except Play (now
    /// showing pause) or re-enables them all.
    /// </summary>
    private void Play_Click(object sender, RoutedEventArgs e)
    {
      if (!_PlayEnabled)
        return;
      int iDelayTime = 0;
      if (Int32.TryParse(textBox1.Text, out iDelayTime))
      {
        if (!IsPlaying)
        {
          _rvMgr.DetachEvents();
          _rvMgr.Play(iDelayTime, checkBox1.IsChecked.Value, ShowSketch.IsChecked.Value);
          _rvMgr.AttachEvents();
          IsPlaying = true;

        }
        else
        {
          _rvMgr.Pause();
          IsPlaying = false;
        }
        UpdateButtons(false, false, false);
      }

    }

    private void StepForward_Click(object sender, RoutedEventArgs e)
    {
      if (!_StepForwardEnabled)
        return;
      string sFeatureName;
      bool isEnd;
      bool isRoot = false;
      bool isLastFeat;
      bool isFrozen;
      // The state is read before events are detached; at the root position the click jumps to the
      // start instead of stepping.
      _rvMgr.GetFeatureComment(out sFeatureName, out isEnd, out isRoot, out isLastFeat, out isFrozen);
      _rvMgr.DetachEvents();
      if (isRoot)
      {
        _rvMgr.JumpToStart();
      }
      else
      {
        _rvMgr.StepForward(ShowSketch.IsChecked.Value);
      }
      _rvMgr.AttachEvents();

    }

    private void LastFeature_Click(object sender, RoutedEventArgs e)
    {
      if (!_LastFeatureEnabled)
        return;
      _rvMgr.DetachEvents();
      _rvMgr.JumpToEnd();
      _rvMgr.AttachEvents();
    }
    #endregion


    /// <summary>
    /// Lets LoadComment re-invoke itself through the dispatcher when called from a non-UI thread.
    /// </summary>
    private delegate void LoadCommentHandler(bool newDocument);

    /// <summary>
    /// Rebuilds the comment area for the current feature and then the button states. A call from
    /// another thread is marshalled with a synchronous Dispatcher.Invoke, so the caller waits until
    /// the UI thread has finished. A non-part document gets a greyed, disabled form. Otherwise the
    /// form is enabled and one of four layouts is built: the frozen notice, the feature name with
    /// its comment, the feature name with the no-comment text, or the start text for a new
    /// document.
    /// </summary>
    private void LoadComment(bool newDocument)
    {
      bool isLast;
      bool isRoot;
      string sFeatureName;
      bool isEnd;
      bool isLastFeat;
      bool isFrozen;

      if (!featureComments.Dispatcher.CheckAccess())
      {
        LoadCommentHandler LoadCommentCallBackFn = new LoadCommentHandler(LoadComment);
        object[] args = { newDocument };
        featureComments.Dispatcher.Invoke(LoadCommentCallBackFn, args);
      }
      else
      {
        isLast = false;
        isRoot = false;
        // SetFormState(false) below replaces this blank document with the greyed start text.
        if (!(_rvMgr.IsPartDoc()))
        {
          featureComments.Document = new FlowDocument();
          SetDocumentStyle();
          SetFormState(false);

          return;
        }

        SetFormState(true);
        // The out flags drive both the text chosen below and the arguments given to UpdateButtons
        // at the end.
        Comment oComment = _rvMgr.GetFeatureComment(out sFeatureName, out isEnd, out isRoot, out isLastFeat, out isFrozen);
        if (isLastFeat)
        {
          isLast = true;
        }
        // A comment is shown only when one exists and the document is not new; a new document
        // always gets the start text, even if the feature has a comment.
        if (oComment != null && !newDocument)
        {
          string sNoComment = _resString.GetResourceString(ResourceStrings.NoComment);
          // Frozen features show the frozen notice in bold instead of their comment and count as
          // last for the buttons.
          if (isFrozen)
          {
            isLast = true;
            sNoComment = _resString.GetResourceString(ResourceStrings.FrozenComment);
            FlowDocument document = new FlowDocument();
            Paragraph paragraph = new Paragraph(new Run(sNoComment));
            paragraph.FontStyle = FontStyles.Normal;
            paragraph.FontWeight = FontWeights.Bold;
            document.Blocks.Add(paragraph);
            featureComments.Document = document;
          }
          else
          {
            FlowDocument document = new FlowDocument();
            Paragraph paragraph = new Paragraph(new Run(sFeatureName));
            paragraph.FontStyle = FontStyles.Normal;
            paragraph.FontWeight = FontWeights.Bold;
            document.Blocks.Add(paragraph);
            document.Blocks.Add(new Paragraph(new Run(oComment.Text)));
            featureComments.Document = document;
          }
        }
        else
        {
          // Reached when there is no comment or the document is new.
          if (!newDocument)
          {
            // Being at the end marks isLast for the buttons; the text is still chosen by the
            // frozen test below.
            if (isEnd)
            {
              featureComments.Document = new FlowDocument();
              isLast = true;
            }
            string sNoComment = _resString.GetResourceString(ResourceStrings.NoComment);
            if (isFrozen)
            {
              isLast = true;
              sNoComment = _resString.GetResourceString(ResourceStrings.FrozenComment);
              FlowDocument document = new FlowDocument();
              Paragraph paragraph = new Paragraph(new Run(sNoComment));
              paragraph.FontStyle = FontStyles.Normal;
              paragraph.FontWeight = FontWeights.Bold;
              document.Blocks.Add(paragraph);
              featureComments.Document = document;
            }
            else
            {
              // The feature name in bold, followed by the localized no-comment text in its own
              // paragraph.
              FlowDocument document = new FlowDocument();
              Paragraph paragraph = new Paragraph(new Run(sFeatureName));
              paragraph.FontStyle = FontStyles.Normal;
              paragraph.FontWeight = FontWeights.Bold;
              document.Blocks.Add(paragraph);
              Paragraph paragraph2 = new Paragraph();
              paragraph2.Inlines.Add(sNoComment);
              document.Blocks.Add(paragraph2);
              featureComments.Document = document;
            }
          }
          else
          {
            // For a new document the start text, with author lines when present, fills the area;
            // the end and frozen states still set isLast.
            CreateEmptyComment(false);
            if (isEnd || isFrozen)
            {
              isLast = true;
            }
            if (isRoot)
            {
              isRoot = true;
            }
          }
        }

        // Runs after every branch because each branch assigns a fresh Document; this also gives it
        // a white background, which CreateEmptyComment does not set.
        SetDocumentStyle();

        // Once the model is rolled to the end playback is over, so the Play layout replaces the
        // Pause layout in UpdateButtons.
        if (_rvMgr.IsRolledToEnd())
        {
          IsPlaying = false;
        }

        UpdateButtons(isLast, isRoot, isEnd);

      }
    }

    /// <summary>
    /// Styles whatever document is currently assigned, so it must be called after the assignment;
    /// the font size follows the control's own FontSize.
    /// </summary>
    private void SetDocumentStyle()
    {
      featureComments.Document.Background = System.Windows.Media.Brushes.White;
      featureComments.Document.FontFamily = new FontFamily("Tahoma");
      featureComments.Document.FontSize = featureComments.FontSize;
    }

    /// <summary>
    /// Opens the link's absolute URI with the system's default handler for that URI.
    /// </summary>
    private void hlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
    }

    /// <summary>
    /// Builds the start text. The localized StartComment string is split on apostrophes, and the
    /// quoted middle piece becomes a hyperlink: "See 'help' here" gives "See ", a link "help" and "
    /// here". Pieces after the third are dropped. With fewer than three pieces, apostrophes become
    /// spaces and the full link address is shown as a second paragraph. disable greys the
    /// background; otherwise author lines are added.
    /// </summary>
    private void CreateEmptyComment(bool disable)
    {
      FlowDocument document = new FlowDocument();
      String noCommentText = _resString.GetResourceString(ResourceStrings.StartComment);
      try
      {

        Paragraph paragraph = new Paragraph();
        string[] sSplitText = noCommentText.Split(new char[] { '\'' });
        Uri link = new Uri(@"http://www.vendor.example/partreviewer");
        if (sSplitText.Length > 2)
        {
          paragraph.Inlines.Add(new Run(sSplitText[0]));
          Hyperlink hlink = new Hyperlink(new Run(sSplitText[1]));
          hlink.NavigateUri = link;
          hlink.RequestNavigate += this.hlink_RequestNavigate;
          paragraph.Inlines.Add(hlink);
          paragraph.Inlines.Add(new Run(sSplitText[2]));
          document.Blocks.Add(paragraph);
        }
        else
        {
          noCommentText = noCommentText.Replace('\'', ' ');
          paragraph.Inlines.Add(new Run(noCommentText));
          Paragraph paragraph2 = new Paragraph();
          Hyperlink hlink = new Hyperlink(new Run(link.AbsoluteUri));
          hlink.NavigateUri = link;
          hlink.RequestNavigate += this.hlink_RequestNavigate;
          paragraph2.Inlines.Add(hlink);
          document.Blocks.Add(paragraph);
          document.Blocks.Add(paragraph2);
        }

        // A warning about a non-part file is added only when the active document is not a part.
        if (!(_rvMgr.IsPartDoc()))
        {
          string notPart = _resString.GetResourceString(ResourceStrings.NotPartFile);
          Paragraph warningParagraph = new Paragraph(new Run(notPart));
          warningParagraph.FontWeight = FontWeights.Bold;
          document.Blocks.Add(warningParagraph);
        }


      }
      catch (Exception)
      {
      }

      // Any exception above is swallowed, so the document keeps whatever blocks were added before
      // it and is still assigned below.
      if (disable)
      {
        document.Background = System.Windows.Media.Brushes.LightGray;
      }
      else
      {
        String author = _rvMgr.GetAuthor();
        // A non-empty author adds a bold label and the author name; GetAuthor is called a second
        // time for the name.
        if (author != "")
        {

          Paragraph authorParagraph = new Paragraph(new Run(_resString.GetResourceString(ResourceStrings.AuthoredBy)));
          authorParagraph.FontStyle = FontStyles.Normal;
          authorParagraph.FontWeight = FontWeights.Bold;
          document.Blocks.Add(authorParagraph);
          document.Blocks.Add(new Paragraph(new Run(_rvMgr.GetAuthor())));
        }

      }

      featureComments.Document = document;
      featureComments.Document.FontFamily = new FontFamily("Tahoma");
      featureComments.Document.FontSize = featureComments.FontSize;
    }

    /// <summary>
    /// Disabling first rebuilds the comment area as greyed start text. Then every navigation
    /// template and its flag is set all on or all off together, and Play.IsEnabled follows the same
    /// state.
    /// </summary>
    private void SetFormState(bool enable)
    {
      if (!enable)
      {
        CreateEmptyComment(true);
      }

      Play.IsEnabled = enable;
      if (enable)
      {
        FirstFeature.Template = this.Resources["BeginImageButtonTemplate"] as ControlTemplate;
        _FirstFeatureEnabled = true;
        LastFeature.Template = this.Resources["EndImageButtonTemplate"] as ControlTemplate;
        _LastFeatureEnabled = true;
        StepForward.Template = this.Resources["NextImageButtonTemplate"] as ControlTemplate;
        _StepForwardEnabled = true;
        StepBack.Template = this.Resources["BackImageButtonTemplate"] as ControlTemplate;
        _StepBackEnabled = true;
        Play.Template = this.Resources["PlayImageButtonTemplate"] as ControlTemplate;
        _PlayEnabled = true;
      }
      else
      {
        FirstFeature.Template = this.Resources["BeginImageButtonTemplateDis"] as ControlTemplate;
        _FirstFeatureEnabled = false;
        LastFeature.Template = this.Resources["EndImageButtonTemplateDis"] as ControlTemplate;
        _LastFeatureEnabled = false;
        StepForward.Template = this.Resources["NextImageButtonTemplateDis"] as ControlTemplate;
        _StepForwardEnabled = false;
        StepBack.Template = this.Resources["BackImageButtonTemplateDis"] as ControlTemplate;
        _StepBackEnabled = false;
        Play.Template = this.Resources["PlayImageButtonTemplate"] as ControlTemplate;
        _PlayEnabled = false;
      }
    }

    /// <summary>
    /// While playing, only Play stays active, with the pause template and "||". Otherwise every
    /// button starts enabled and the flags then turn some off in order: start disables First and
    /// Step Back; end disables Last; end together with newDoc also disables Step Forward and Play;
    /// start and end together disable all five. For example, start true and end false leaves Last,
    /// Step Forward and Play enabled. Any exception, for example from a resource lookup, is
    /// swallowed, leaving the buttons partly updated.
    /// </summary>
    private void UpdateButtons(bool start, bool end, bool newDoc)
    {
      try
      {
        if (IsPlaying)
        {
          Play.ToolTip = _resString.GetResourceString(ResourceStrings.Pause);
          Play.Content = "||";
          Play.Template = this.Resources["PauseImageButtonTemplate"] as ControlTemplate;
          _PlayEnabled = true;
          FirstFeature.Template = this.Resources["BeginImageButtonTemplateDis"] as ControlTemplate;
          _FirstFeatureEnabled = false;
          LastFeature.Template = this.Resources["EndImageButtonTemplateDis"] as ControlTemplate;
          _LastFeatureEnabled = false;
          StepForward.Template = this.Resources["NextImageButtonTemplateDis"] as ControlTemplate;
          _StepForwardEnabled = false;
          StepBack.Template = this.Resources["BackImageButtonTemplateDis"] as ControlTemplate;
          _StepBackEnabled = false;
        }
        else
        {
          Play.ToolTip = _resString.GetResourceString(ResourceStrings.Play);
          Play.Content = ">";
          Play.Template = this.Resources["PlayImageButtonTemplate"] as ControlTemplate;
          _PlayEnabled = true;
          StepForward.Template = this.Resources["NextImageButtonTemplate"] as ControlTemplate;
          _StepForwardEnabled = true;
          StepBack.Template = this.Resources["BackImageButtonTemplate"] as ControlTemplate;
          _StepBackEnabled = true;
          FirstFeature.Template = this.Resources["BeginImageButtonTemplate"] as ControlTemplate;
          _FirstFeatureEnabled = true;
          LastFeature.Template = this.Resources["EndImageButtonTemplate"] as ControlTemplate;
          _LastFeatureEnabled = true;

          if (start)
          {
            FirstFeature.Template = this.Resources["BeginImageButtonTemplateDis"] as ControlTemplate;
            _FirstFeatureEnabled = false;
            StepBack.Template = this.Resources["BackImageButtonTemplateDis"] as ControlTemplate;
            _StepBackEnabled = false;
          }
          if (end)
          {
            LastFeature.Template = this.Resources["EndImageButtonTemplateDis"] as ControlTemplate;
            _LastFeatureEnabled = false;
          }
          // The non-short-circuit & on two bools gives the same result as &&.
          if (end & newDoc)
          {
            StepForward.Template = this.Resources["NextImageButtonTemplateDis"] as ControlTemplate;
            _StepForwardEnabled = false;
            LastFeature.Template = this.Resources["EndImageButtonTemplateDis"] as ControlTemplate;
            _LastFeatureEnabled = false;
            Play.Template = this.Resources["PlayImageButtonTemplate"] as ControlTemplate;
            _PlayEnabled = false;
          }
          if (start && end)
          {
            FirstFeature.Template = this.Resources["BeginImageButtonTemplateDis"] as ControlTemplate;
            _FirstFeatureEnabled = false;
            LastFeature.Template = this.Resources["EndImageButtonTemplateDis"] as ControlTemplate;
            _LastFeatureEnabled = false;
            StepForward.Template = this.Resources["NextImageButtonTemplateDis"] as ControlTemplate;
            _StepForwardEnabled = false;
            StepBack.Template = this.Resources["BackImageButtonTemplateDis"] as ControlTemplate;
            _StepBackEnabled = false;
            Play.Template = this.Resources["PlayImageButtonTemplateDis"] as ControlTemplate;
            _PlayEnabled = false;
          }
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Pauses the manager without changing IsPlaying or the button templates.
    /// </summary>
    private void Pause_Click(object sender, RoutedEventArgs e)
    {
      _rvMgr.Pause();
    }

    private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
    {
    }
  }
  #endregion

  #region Properties\Resources.Designer.cs
  namespace Properties
  {

    using System;

    /// <summary>
    /// Strongly typed resource accessor; this type exposes only the manager and the culture, with
    /// no string properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

      /// <summary>
      /// Created on first access to ResourceManager and reused afterwards, with no locking around
      /// creation.
      /// </summary>
      private static global::System.Resources.ResourceManager resourceMan;

      /// <summary>
      /// Held for callers through Culture; null until something sets it.
      /// </summary>
      private static global::System.Globalization.CultureInfo resourceCulture;

      [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      internal Resources()
      {
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
        get
        {
          if (object.ReferenceEquals(resourceMan, null))
          {
            // The base name must match the embedded resource name of Properties.Resources in this
            // assembly.
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnezoPartReviewerDisplay.Properties.Resources", typeof(Resources).Assembly);
            resourceMan = temp;
          }
          return resourceMan;
        }
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
        get
        {
          return resourceCulture;
        }
        set
        {
          resourceCulture = value;
        }
      }
    }
  }
  #endregion

  #region ResourceStringsHelper.cs

  /// <summary>
  /// Loads the language dictionary into the given control's resources when constructed, then serves
  /// strings by enum key from a cache, falling back to a live FindResource lookup.
  /// </summary>
  public class ResourceStringsHelper
  {
    Dictionary<ResourceStrings, string> _resource_strings;
    UserControl _MainWindow;

    public ResourceStringsHelper(UserControl window)
    {
      _resource_strings = new Dictionary<ResourceStrings, string>();
      _MainWindow = window;
      InitLang();
    }

    /// <summary>
    /// Chooses English unless the registry value "Use English language" under "General" reads as
    /// something other than 1. In that case the current culture's three-letter ISO name picks a
    /// language folder and culture, and any unlisted language keeps English. It then sets the
    /// calling thread's culture and UI culture, merges the dictionary and preloads strings. Returns
    /// false if loading the dictionary throws; the constructor ignores the result.
    /// </summary>
    bool InitLang()
    {
      string _sLang = "en-US";
      string _sFilePart = "english";
      TbReg _reg = new TbReg("General");

      // Starts at 0, so English is forced only when a value of 1 is read.
      int iUseEnglish = 0;
      _reg.GetIntValue("Use English language", ref iUseEnglish);
      if (iUseEnglish != 1)
      {
        string _thisCulture = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;

        switch (_thisCulture)
        {
          case "jpn":   //Japanese
            _sFilePart = "japanese";
            _sLang = "ja-JP";
            break;
          case "fra":   //French
            _sFilePart = "french";
            _sLang = "fr-FR";
            break;
          case "pol":   //Polish
            _sFilePart = "polish";
            _sLang = "pl-PL";
            break;
          case "ces":   //Czech
            _sFilePart = "czech";
            _sLang = "cs-CZ";
            break;
          case "deu":   //German
            _sFilePart = "german";
            _sLang = "de-DE";
            break;
          case "spa":   //Spanish
            _sFilePart = "spanish";
            _sLang = "es-ES";
            break;
          case "ita":   //Italian
            _sFilePart = "italian";
            _sLang = "it-IT";
            break;
          case "rus":   //Russian
            _sFilePart = "russian";
            _sLang = "ru-RU";
            break;
          case "zho":   //Chinese
            // Chinese is split by Windows language name; a variant other than CHS or CHT keeps
            // English.
            switch (CultureInfo.CurrentCulture.ThreeLetterWindowsLanguageName)
            {
              case "CHS":   //Simplified
                _sFilePart = "chinese-simplified";
                _sLang = "zh-CN";
                break;
              case "CHT":   //Traditional
                _sFilePart = "chinese";
                _sLang = "zh-TW";
                break;
            }
            break;
          case "kor":   //Korean
            _sFilePart = "korean";
            _sLang = "ko-KR";
            break;
          case "por":   //Brazilian_Portuguese
            _sFilePart = "portuguese-brazilian";
            _sLang = "pt-BR";
            break;
        }

      }

      // The thread culture is set even if loading the dictionary below fails.
      Thread.CurrentThread.CurrentCulture = new CultureInfo(_sLang);
      Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
      try
      {
        ResourceDictionary resourceDict = new ResourceDictionary();
        // The folder name picks the dictionary, e.g. "german" gives
        // /lang/german/belnezoPartReviewerDictionary.xaml inside the application resources.
        Uri location = new Uri(@"pack://application:,,,/lang/" + _sFilePart + "/belnezoPartReviewerDictionary.xaml");
        resourceDict.Source = location;
        _MainWindow.Resources.MergedDictionaries.Add(resourceDict);
        PreloadResourceStrings();
      }
      catch (Exception)
      {
        return false;
      }
      return (true);
    }

    /// <summary>
    /// Looks up every ResourceStrings name in the control's resources and caches the text of each
    /// one found; a missing key throws ResourceReferenceKeyNotFoundException, which is caught, so
    /// that key is skipped.
    /// </summary>
    private void PreloadResourceStrings()
    {
      foreach (ResourceStrings resourceKey in Enum.GetValues(typeof(ResourceStrings)))
      {
        object resource = null;
        try
        {
          resource = _MainWindow.FindResource(resourceKey.ToString());
        }
        catch (ResourceReferenceKeyNotFoundException)
        {

        }

        if (resource != null)
        {
          if (_resource_strings == null)
          {
            _resource_strings = new Dictionary<ResourceStrings, string>();
          }
          _resource_strings.Add(resourceKey, resource.ToString());
        }
      }
    }

    //GetResourceString accepts a "varId" as a enum variable and builds the string key "varId" to obtain 
    //the corresponding string from the resource file. The resource file contains strings of different languages.

    public string GetResourceString(ResourceStrings eString)
    {
      // Returns the cached text when present. Otherwise it looks the key up live and caches the
      // result; a key that is not found returns "" and is not cached, so it is looked up again on
      // every call.
      string strVal = "";
      try
      {
        if (_resource_strings != null)
        {
          if (_resource_strings.ContainsKey(eString))
          {
            return _resource_strings[eString];
          }
        }

        object resource = _MainWindow.FindResource(eString.ToString());
        strVal = resource.ToString();

        if (_resource_strings == null)
        {
          _resource_strings = new Dictionary<ResourceStrings, string>();
        }
        // Reached only when the key was not already cached, so Add does not meet a duplicate here.
        _resource_strings.Add(eString, strVal);
      }
      catch (ResourceReferenceKeyNotFoundException)
      { }
      return strVal;
    }
  }
  #endregion
}
