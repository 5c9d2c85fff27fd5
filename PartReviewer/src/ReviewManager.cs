using System;
using System.Threading;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace PartReviewer
{
  /// <summary>
  /// Steps the active part's feature history by moving its rollback position, and reads the
  /// comment of the feature just above it. Position 0 is the root (everything rolled back); the
  /// feature count is the end. Sketch features are steps only when showSketch is asked for.
  /// Events are raised outside any lock, as their handlers may wait for the UI thread.
  /// </summary>
  public class ReviewManager
  {
    public delegate void RollbackChangedEventHandler(object sender, bool Activated);
    public delegate void DocumentChangedEventHandler(object sender, bool newDocument, bool destroyed);
    public delegate void TaskPaneChangedEventHandler(object sender);

    /// <summary>Raised when the rollback moves; Activated is true while the history is rolled back.</summary>
    public event RollbackChangedEventHandler RollbackEvent;
    /// <summary>Raised when another document becomes active (newDocument) or none is left (destroyed).</summary>
    public event DocumentChangedEventHandler DocumentChangedEvent;
    /// <summary>Raised when the host's task pane shows another of its panes.</summary>
    public event TaskPaneChangedEventHandler TaskPaneEvent;

    private readonly IBelnezoWorks _app;
    private readonly object _lock = new object();
    private FeatureManager _watched;
    private bool _attached = true;
    private bool _rollbackPending;
    private Timer _playTimer;

    public ReviewManager(IBelnezoWorks app)
    {
      _app = app;
      _app.ActiveDocChanged += OnActiveDocChanged;
      _app.TaskPaneChanged += OnTaskPaneChanged;
      Watch(ActiveDoc());
    }

    /// <summary>
    /// Rollbacks made while detached are reported once, when the events are attached again.
    /// </summary>
    public void DetachEvents()
    {
      _attached = false;
    }

    public void AttachEvents()
    {
      _attached = true;
      if (_rollbackPending)
      {
        _rollbackPending = false;
        RaiseRollback();
      }
    }

    public bool IsPartDoc()
    {
      ModelDoc2 doc = ActiveDoc();
      return doc != null && doc.GetType() == (int)swDocumentTypes_e.swDocPART;
    }

    public string GetAuthor()
    {
      ModelDoc2 doc = ActiveDoc();
      return doc == null ? "" : doc.GetAuthor();
    }

    public bool IsRolledToEnd()
    {
      FeatureManager history = History();
      return history == null || history.GetRollbackPosition() == history.GetFeatureCount(false);
    }

    /// <summary>
    /// Name of the feature above the rollback (the document's title at the root) and its comment,
    /// or null when it has none. isFrozen when that feature lies above the host's freeze bar;
    /// isLastFeat when it is the last frozen one, past which the history is not rolled back.
    /// </summary>
    public Comment GetFeatureComment(out string featureName, out bool isRoot, out bool isEnd, out bool isLastFeat, out bool isFrozen)
    {
      isLastFeat = false;
      isFrozen = false;
      featureName = "";
      isRoot = true;
      isEnd = true;
      ModelDoc2 doc = ActiveDoc();
      if (doc == null)
        return null;
      FeatureManager history = doc.FeatureManager;
      object[] features = history.GetFeatures(false);
      int position = history.GetRollbackPosition();
      int freezePosition = history.GetFreezePosition();
      isFrozen = position > 0 && position <= freezePosition;
      isLastFeat = position > 0 && position == freezePosition;
      isRoot = position == 0;
      isEnd = position == features.Length;
      if (isRoot)
      {
        featureName = doc.GetTitle();
        return null;
      }
      IFeature feature = (IFeature)features[position - 1];
      featureName = feature.Name;
      string text = feature.GetComment();
      return string.IsNullOrEmpty(text) ? null : new Comment(text);
    }

    public void JumpToStart()
    {
      RollTo(0);
    }

    public void JumpToEnd()
    {
      FeatureManager history = History();
      if (history != null)
        RollTo(history.GetFeatureCount(false));
    }

    /// <summary>
    /// Rolls forward to just after the next feature that is a step; the end when none is left.
    /// </summary>
    public void StepForward(bool showSketch)
    {
      FeatureManager history = History();
      if (history == null)
        return;
      object[] features = history.GetFeatures(false);
      int position = history.GetRollbackPosition() + 1;
      while (position < features.Length && !IsStep(features[position - 1], showSketch))
        position++;
      RollTo(Math.Min(position, features.Length));
    }

    /// <summary>
    /// Rolls back to just after the previous feature that is a step; the root when none is left.
    /// </summary>
    public void StepBack(bool showSketch)
    {
      FeatureManager history = History();
      if (history == null)
        return;
      object[] features = history.GetFeatures(false);
      int position = history.GetRollbackPosition() - 1;
      while (position > 0 && !IsStep(features[position - 1], showSketch))
        position--;
      RollTo(Math.Max(position, 0));
    }

    /// <summary>
    /// Steps forward every delay seconds until the end. It starts at the root when fromStart is
    /// set or when the history is already at its end.
    /// </summary>
    public void Play(int delay, bool fromStart, bool showSketch)
    {
      Pause();
      if (fromStart || IsRolledToEnd())
        JumpToStart();
      int period = Math.Max(delay * 1000, 1);
      lock (_lock)
      {
        _playTimer = new Timer(state =>
        {
          StepForward(showSketch);
          if (IsRolledToEnd())
            Pause();
        }, null, period, period);
      }
    }

    public void Pause()
    {
      lock (_lock)
      {
        if (_playTimer != null)
        {
          _playTimer.Dispose();
          _playTimer = null;
        }
      }
    }

    private static bool IsStep(object feature, bool showSketch)
    {
      return showSketch || ((IFeature)feature).GetTypeName2() != "ProfileFeature";
    }

    private ModelDoc2 ActiveDoc()
    {
      return _app.ActiveDoc as ModelDoc2;
    }

    private FeatureManager History()
    {
      ModelDoc2 doc = ActiveDoc();
      return doc == null ? null : doc.FeatureManager;
    }

    private void RollTo(int position)
    {
      FeatureManager history = History();
      if (history != null)
        history.SetRollbackPosition(position);
    }

    private void Watch(ModelDoc2 doc)
    {
      if (_watched != null)
        _watched.RollbackChanged -= OnRollbackChanged;
      _watched = doc == null ? null : doc.FeatureManager;
      if (_watched != null)
        _watched.RollbackChanged += OnRollbackChanged;
    }

    private void OnRollbackChanged(object sender, EventArgs e)
    {
      if (_attached)
        RaiseRollback();
      else
        _rollbackPending = true;
    }

    private void RaiseRollback()
    {
      RollbackChangedEventHandler handler = RollbackEvent;
      if (handler != null)
        handler(this, !IsRolledToEnd());
    }

    private void OnTaskPaneChanged(object sender, EventArgs e)
    {
      TaskPaneChangedEventHandler handler = TaskPaneEvent;
      if (handler != null)
        handler(this);
    }

    private void OnActiveDocChanged(object sender, EventArgs e)
    {
      Pause();
      ModelDoc2 doc = ActiveDoc();
      Watch(doc);
      DocumentChangedEventHandler handler = DocumentChangedEvent;
      if (handler != null)
        handler(this, doc != null, doc == null);
    }
  }
}
