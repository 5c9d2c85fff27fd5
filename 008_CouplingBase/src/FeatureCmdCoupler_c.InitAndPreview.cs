using System;
using System.Reflection;
using IxreLor;
using OperationBase;

namespace CouplingBase
{
	/// <summary>
	/// The start and end of a feature command: the feature it edits (none when it creates one), its
	/// operation, user interface and window, and the distance handle of features that have one.
	/// </summary>
	unsafe abstract public partial class FeatureCmdCoupler_c
	{
		protected DistanceManipulatorCoupler_c m_mplCoupler;
		protected int m_dragmode;

		protected FeatureCmdCoupler_c()
		{
		}

		protected FeatureCmdCoupler_c(CouplingCmdBase_c* baseCmd, CmdContext_c context, moFeature_c* feature)
		{
			m_baseCmd = baseCmd;
			m_commandContext = context;
			m_feature = feature;
		}

		/// <summary>
		/// The feature is finished: its window closes and the command ends.
		/// </summary>
		public override bool Done()
		{
			if (m_xamlWnd != null)
				m_xamlWnd.Close();
			GC.KeepAlive(this);
			return base.Done();
		}

		/// <summary>
		/// A drag of the feature's distance handle starts or ends; the reference plane's Run
		/// finishes a drag that was started.
		/// </summary>
		public override void setDragging(bool drag)
		{
			m_dragmode = drag ? 1 : 0;
			if (m_mplCoupler != null)
				m_mplCoupler.DragMode = drag;
		}

		/// <summary>
		/// An edit also hands the operation the feature; the component is kept for the command.
		/// </summary>
		protected override object[] OperationArguments(CoreComponent_c coreComp)
		{
			m_coreComp = coreComp;
			if (m_feature == null)
				return base.OperationArguments(coreComp);
			return new object[] { this, m_graphicsCoupler, m_selectionsCoupler, coreComp, new CoreFeature_c(m_feature) };
		}

		/// <summary>
		/// The window is the one the derived command builds in InitWindow over the user interface.
		/// </summary>
		protected override Func<object, object> WindowFactory(ResourceCoupler_c resCplr)
		{
			return ui =>
			{
				Ui = (UiBase.UserInterface_c)ui;
				InitWindow(resCplr);
				return Win;
			};
		}

		protected override void AttachUserInterface(OperationBase_c operation, object ui, object window)
		{
			m_operation = operation;
			Ui = ui as UiBase.UserInterface_c;
			Win = window as System.Windows.FrameworkElement;
			base.AttachUserInterface(operation, ui, window);
			AttachDistanceManipulators(ui);
		}

		/// <summary>
		/// Every distance handle the user interface shows drives one distance coupler on the feature
		/// (a reference plane or an extrusion, by the context's feature type).
		/// </summary>
		private void AttachDistanceManipulators(object ui)
		{
			if (ui == null)
				return;
			foreach (PropertyInfo property in ui.GetType().GetProperties())
			{
				if (!typeof(Manipulator.DistanceManipulator_c).IsAssignableFrom(property.PropertyType) || property.GetIndexParameters().Length != 0)
					continue;
				Manipulator.DistanceManipulator_c binding = property.GetValue(ui, null) as Manipulator.DistanceManipulator_c;
				if (binding == null)
					continue;
				if (m_mplCoupler == null)
				{
					m_mplCoupler = (m_commandContext != null && m_commandContext.FeatureType == typeof(moRefPlane_c))
						? new DistanceManipulatorCoupler_c((moRefPlane_c*)m_feature, m_baseDoc, m_modelView)
						: new DistanceManipulatorCoupler_c((moExtrusion_c*)m_feature, m_baseDoc, m_modelView);
					m_mplCoupler.DistanceManipulator = binding;
				}
				binding.Coupler = m_mplCoupler;
			}
		}
	}

	/// <summary>
	/// A feature command built on a sketch: its selections take the sketch's contour.
	/// </summary>
	unsafe abstract public class SketchFeatureCmdCoupler_c : FeatureCmdCoupler_c
	{
		private moProfileFeature_c* m_profile;

		protected SketchFeatureCmdCoupler_c(CouplingCmdBase_c* baseCmd, CmdContext_c context, moFeature_c* feature, moProfileFeature_c* profile)
			: base(baseCmd, context, feature)
		{
			m_profile = profile;
		}

		public override moProfileFeature_c* IsSketchFeature()
		{
			return m_profile;
		}

		protected override void AttachUserInterface(OperationBase_c operation, object ui, object window)
		{
			if (m_selectionsCoupler != null)
				m_selectionsCoupler.setContourProfile(m_profile);
			base.AttachUserInterface(operation, ui, window);
		}
	}
}

namespace CouplingBase
{
	/// <summary>
	/// The preview of a feature: the request's preview bodies, as wires or shaded, under graphics
	/// IDs of their own in the model view.
	/// </summary>
	unsafe public partial class FeatureGraphicsCoupler_c
	{
		public FeatureGraphicsCoupler_c(uiModelView_c* modelView)
		{
			m_modelView = modelView;
			m_graphicsID = uiModelView_c.NewGraphicsId();
		}

		/// <summary>
		/// Replaces the shown preview with the request's preview bodies.
		/// </summary>
		virtual public void updateDisplay(IxreLor.Request_c request, IxreLor.DataPacket_c packet)
		{
			destroyDisplay();
			suPtrArray* bodies = request.PreviewBodies;
			if (bodies == null || m_modelView == null)
				return;
			if (m_drawWires)
			{
				drawWireBodies(bodies);
			}
			else
			{
				m_shadedBodies = bodies;
				for (int i = 0; i < bodies->Count; i++)
					m_modelView->Display((gcBody_w*)bodies->getAt(i), 0, m_graphicsID + i, iShadedEdgeDisplayOption, 1, 1, -1.0, 0);
				m_nBodies = bodies->Count;
			}
			GC.KeepAlive(this);
		}

		public void destroyShadedDisplay()
		{
			if (m_modelView != null)
			{
				for (int i = 0; i < m_nBodies; i++)
					m_modelView->Redraw(m_graphicsID + i, 1, 0L);
			}
			m_nBodies = 0;
			m_shadedBodies = null;
			GC.KeepAlive(this);
		}

		private void ReleaseGraphics()
		{
			destroyDisplay();
		}
	}
}
