/*
 * Contract for a sketch tool that exposes native sketch pointers, redraw and update hooks,
 * conversions between screen, sketch and model coordinates, and snap-point search.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
	public interface ISketchTool
	{
		/// <summary>
		/// U1 marshals each bool in this interface as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Is3D();
		/// <summary>
		/// Callers need an unsafe context to use the returned pointers.
		/// </summary>
		[CLSCompliant(false)]
		unsafe sgSketch* getSketch();
		[CLSCompliant(false)]
		unsafe skui3DSketchEnvironment_i* get3DSketchEnvironment();

		void update();
		void updateGraphics();

		[CLSCompliant(false)]
		unsafe void drawEnts(int count, void* ents);
		[CLSCompliant(false)]
		unsafe void redrawConstraints(int count, void* ents);
		[CLSCompliant(false)]
		unsafe void convertToLocalEnt(void* ent);
		[CLSCompliant(false)]
		unsafe void applyPlaneConstraints(void* ent, [MarshalAs(UnmanagedType.U1)] bool bParallelOk);

		/// <summary>
		/// Screen and sketch conversions come in inverse pairs, and ConvertScreenToWorkingPlane
		/// also takes a root point.
		/// </summary>
		CorePoint_s ConvertScreenToSketch(CorePoint_s screen);
		CorePoint_s ConvertSketchToScreen(CorePoint_s sketch);
		CorePoint_s ConvertScreenToWorkingPlane(CorePoint_s screen, CorePoint_s root);
		CorePoint_s ConvertModelToSketch(CorePoint_s model);
		CorePoint_s ConvertSketchToModel(CorePoint_s sketch);

		CorePoint_s searchSnapPoint(CorePoint_s pointIn, [MarshalAs(UnmanagedType.U1)] bool displaySnap);
		CorePoint_s wakeUpEntityAndSearchSnapPoint(CorePoint_s screenPoint, [MarshalAs(UnmanagedType.U1)] bool fullyWake, [MarshalAs(UnmanagedType.U1)] bool displaySnap);

		double getScreenToleranceInView();
		void updateShading();
		void createPendingUoSkRegions();
	}
}
