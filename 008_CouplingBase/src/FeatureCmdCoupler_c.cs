using CmdInterface;
using OperationBase;
using IxreLor;
using System;
using System.Runtime.ExceptionServices;
using System.Windows;

namespace CouplingBase
{
	//
	// The coupling layer is responsible for creating the
	//  OperationBase, UserInterface, Dve, and GraphicsCoupler.
	//  Otherwise there are no dependencies between the Boss coupling
	//  code and the xxBase code.
	//
	unsafe abstract public partial class FeatureCmdCoupler_c :
		CmdCoupler_c, IFeatureCmdCoupler
	{
		//
		// Must be overridden by derived class.
		//
		abstract protected void InitWindow(ResourceCoupler_c resCplr);

		//
		// CmdCoupler_c...
		//
		public override bool Abort()
		{
			// Assumes m_ui and m_graphicsCoupler are set; Abort before Init would dereference
			// null.
			m_ui.CloseMethod = DveCloseMethod_e.CANCEL;
			m_graphicsCoupler.destroyDisplay();

			if (m_xamlWnd != null )
				m_xamlWnd.Close();

			GC.KeepAlive(this);

			return base.Abort();
		} // end

		/// <summary>
		/// Null means the feature is not a sketch; sketch commands override this.
		/// </summary>
		public virtual moProfileFeature_c * IsSketchFeature()
  {
   return null;
  } // end
  public uoSelectedObj_c* getPreSelectedObj()
  {
   uoSelectedObj_c* ret = m_selectionsCoupler.getPreselectedObjects();
   GC.KeepAlive(this);
   return ret;
  } // end
  public virtual void startOperation()
  {
   m_operation.startOperation();
   GC.KeepAlive(this);
  } // end
  // ----------------------------------------------------------------------

  public void dragPreSelectedObj(uoSelManipulator_c *selman)
  {
   m_selectionsCoupler.dragPreSelectedObj(selman);
   GC.KeepAlive(this);
  } // end
  // ----------------------------------------------------------------------

  public override CoreFeature_c ModelFeature
  {
   set 
   { 
    // Only the setter exists; it keeps the core feature's native pointer, which stays owned by the
    // core feature.
    m_feature = (moFeature_c *) value.Feature;
    GC.KeepAlive(this);
   } // end
  } // end

  public override IxreLor.Request_c Request
  {
   get
   {     
    IxreLor.Request_c  ret = (m_operation == null) ? null : m_operation.Request;
    GC.KeepAlive(this);
    return ret;    
   } // end 
  } // end 

  public moFeature_c* Feature
  {
   set { m_feature = value; }
   //
   // Get operation's feature...
   //
   get { return m_feature; }
  } // end 

  public string DialogName
  {
   set { m_dialogName = value; }
   get { return m_dialogName; }
  } // end

  public UiBase.UserInterface_c Ui
  {
   set 
   { 
    m_ui = value;
    m_uiInterface = m_ui;
   } // set
   get 
   { 
    return m_ui;
   } // get
  } // end

  public System.Windows.FrameworkElement Win
  {
   set { m_win = value; }
   get { return m_win; }
  } // end
  // ----------------------------------------------------------------------

  //
  //	If this is a convert solid command, then override to return true.
  //	
  public override bool IsConvertSolidCmdCoupler()
  {
   return false;
  } // IsConvertSolidCmdCoupler
  // ----------------------------------------------------------------------
  //
  //	This method is called before starting operation to setup the graphics 
  //	attributes that are common for all features.
  //
  protected override void InitGraphics(uiModelView_c *modelView)
  {
   m_graphicsCoupler = new FeatureGraphicsCoupler_c(modelView);
  } // InitGraphics
  // ----------------------------------------------------------------------

	public override void OnEditFeatureComments()
	{
		moFeature_c *fea;
		if ((fea = m_feature) != null)
		{
			moFeature_c *f = fea;
			// Assumes m_xamlWnd is set whenever a feature exists; the page pointer may still be
			// null, and then nothing is edited.
			uiDvePage_c *pg = (uiDvePage_c *)m_xamlWnd.DvePagePtr;
			if (pg != null && f != null)
			{
				uiBaseDoc_c.editFeatureComments(pg, f);
				// The control refresh runs only when the hosted window is a DVE page; other window
				// types are skipped.
				if (m_win.GetType().IsSubclassOf(typeof(DveSupport.DVEPage_c)))
				{
					// pass the message on to update the controls
					(m_win as DveSupport.DVEPage_c).updateDVEControlsForFeatureComments();
				} // end if
} // end if
} // end if

GC.KeepAlive(this);
} // end OnEditFeatureComments 

public override void OnDeleteFeatureComments()
{
moFeature_c *fea;
if ((fea = m_feature) != null)
{
moFeature_c *f = fea;
// Same guards as OnEditFeatureComments: a feature and a DVE page pointer are both needed before
// deleting.
uiDvePage_c *pg = (uiDvePage_c *)m_xamlWnd.DvePagePtr;
if (pg != null && f != null)
{
uiBaseDoc_c.deleteFeatureComments(pg, f);
if (m_win.GetType().IsSubclassOf(typeof(DveSupport.DVEPage_c)))
{
// pass the message on to update the controls
(m_win as DveSupport.DVEPage_c).updateDVEControlsForFeatureComments();
} // end if
} // end if
} // end if

GC.KeepAlive(this);
} // end OnDeleteFeatureComments 

private IxreLor.CoreComponent_c m_coreComp;
private moFeature_c * m_feature;
private OperationBase.OperationBase_c m_operation;
private UiBase.UserInterface_c m_ui;
private System.Windows.FrameworkElement m_win;
private string m_dialogName;

protected OperationBase.OperationBase_c Operation
{
get
{
return m_operation;
} // get
} // end 

protected IxreLor.CoreComponent_c CoreComponent
{
  get
  {
    return m_coreComp;
  } // get
}

	} // End class FeatureCmdCoupler_c
	//
	//	Default implementation of IGraphicsCoupler.
	//
	unsafe public partial class FeatureGraphicsCoupler_c :
		IGraphicsCoupler, System.IDisposable
	{
		//
		//Destroys all the bodies displayed.
		//
		virtual public void destroyDisplay()
		{
			// Wire bodies occupy consecutive graphics IDs from m_graphicsID to m_graphicsID +
			// m_nBodies - 1; Redraw with 1, 0 clears each slot, e.g. ID 100 with 3 bodies clears
			// 100, 101 and 102.
			if (m_drawWires)
			{
				for (int i = 0; i < m_nBodies; i++)
				{
					m_modelView->Redraw(m_graphicsID + i, 1, 0L);
				} // end for
			}
			else
			{
				destroyShadedDisplay();
			} // end if
		} // end
		//
		//This method is called before starting the operation.
		//
		virtual public void InitializeGraphics (GraphicsContext_c context)
		{
		} // end

		virtual public void FinalizeGraphics(GraphicsContext_c context)
		{
			// The display is cleared first, then the face drag tool is reset against the model, if
			// the context carries one.
			destroyDisplay();

   FeatureGraphicsContext_c gcContext = context as FeatureGraphicsContext_c;
   if (gcContext != null)
   {
    CoreModel_c coreModel = gcContext.CoreFeature.CoreModel;
    if (coreModel != null)
    {
     moModel_c* model = (moModel_c *)coreModel.Model;
     m_modelView->ResetToolForFaceDrag(model);
     } // end if
       } // end if

	uiModelView_c *mv;
	// Wire mode is set and then the previous mode restored, both without recording, only while
	// shaded graphics are in use.
	if ((mv = m_modelView) != null && mv->IsShadeGraphicsInUse() != 0)
	{
		m_modelView->setWireModeWithOutRecording(1);
		m_modelView->restorePreviousModeWithoutRecording(1);
		} // end if

	GC.KeepAlive(this);
} // end 

//
// Sets the Shaded edge display Option.
//
virtual public void setShadedEdgeDisplayOption(int optionIn)
{
// The value is stored as given; no range is checked here.
iShadedEdgeDisplayOption = optionIn;
} // end 
// ****************************************************
//
// Wire Body Functions
//
// ****************************************************

public void destroyWireDisplay()
{
uiModelView_c *modelView = m_modelView;

for (int ii = 0; ii < m_nBodies; ++ii)
{
// m_nBodies is not reset here, so a later drawWireBodies call continues numbering after these IDs.
modelView->Redraw(m_graphicsID+ii, 1L, 0L);
} // end for
GC.KeepAlive(this);
} // end
// ----------------------------------------------------------------------

public void drawWireBodies(suPtrArray *featBodies)
{
	uiModelView_c *modelView = m_modelView;

	for (int ii = 0; ii < featBodies->Count; ++ii)
	{
		gcBody_w * gcBody = (gcBody_w *)featBodies->getAt(ii);
		// Each body takes the next free ID and bumps m_nBodies, so ID slots stay contiguous for
		// destroyDisplay.
		modelView->Display(gcBody, 1, m_graphicsID + m_nBodies++, 
		0L, 1, 1, -1.0, 0);
	} // end for
GC.KeepAlive(this);
} // end
// -------------------------------------------------- setWireOption

public void setWireBodyDisplayOption(bool isWireBodyDisplay)
{
m_drawWires = isWireBodyDisplay;
} // end

public bool getWireBodyDisplayOption()
{
return m_drawWires;
} // end
// -----------------Dispose Pattern

private void DestroyGraphics()
{
ReleaseGraphics();
} // end

/// <summary>
/// The attribute lets a native failure during release arrive as a catchable exception, including
/// when called from the finalizer.
/// </summary>
[HandleProcessCorruptedStateExceptions]
virtual protected void Dispose(bool disposing)
{
if (disposing)
{
DestroyGraphics();
} // end if
else
{
ReleaseGraphics();
} // end if
} // end 
// -----------------Dispose Pattern
public void Dispose()
{
Dispose(true);
// After an explicit dispose the finalizer is suppressed, so graphics are not released a second
// time.
GC.SuppressFinalize(this);
GC.KeepAlive(this);
} // end

~FeatureGraphicsCoupler_c()
{
Dispose(false);
} // end



protected
	unsafe
	uiModelView_c *
	m_modelView;
	protected int m_graphicsID;
	protected int m_nBodies;
	protected bool m_drawWires;
	protected suPtrArray* m_shadedBodies;
	protected int iShadedEdgeDisplayOption;
	} // end 
} // end CouplingBase
