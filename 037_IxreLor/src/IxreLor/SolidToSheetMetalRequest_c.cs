/*
 * Holds the state of a solid-to-sheet-metal conversion request and its data packets, and connects
 * managed property editing to native model objects reached through Module1 calls. InitializePacket
 * builds a CoreSolidToSheetmetal_c root packet, which creates a BendRipMainPacket_c and
 * initializes it against this request. That main packet fills in defaults and, when
 * feature_request[index] yields a feature, loads from it; Apply later validates the packet and
 * writes it back. Bend and rip selections are kept in three wrapper lists whose submittability
 * attributes route to isValidBend and isValidRip. Gauge table, override and visibility flags are
 * coupled inside several setters, so the order in which they are set changes which UI flags end up
 * on.
 */
namespace IxreLor
{
	using System;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using CoreInterface;
	
	public unsafe partial class SolidToSheetMetalRequest_c : SolidToSheetMetalRequest, IDisposable

	{
		#region Constructor/Destructor

		#endregion

		#region Access Methods

		[MarshalAs(UnmanagedType.U1)]
		private bool m_isBeingCreatedByAPI;

		unsafe public moSheetMetal_c* m_DataFeature;

		unsafe public moSheetMetal_c* m_TemplateSMFeat;

		public bool m_igaugeTableSelected;

		public bool m_bIsCustomBendAllowanceSelected;

		public bool i2009Format;

		public string igaugeBendType;

		public ISSMCoupler m_SSMCoupler;
		/// <summary>
		/// Copied into BendRipMainPacket_c during its Initialize, together with the allowance and
		/// relief override flags below, replacing the true defaults that the packet constructor
		/// sets.
		/// </summary>
		public bool m_bOverrideTemplateParameters;
		/// <summary>
		/// Material-derived parameters. getSMMaterialParamType returns -1 while this is null, and
		/// getSMMaterialParam hands the pointer out unchanged.
		/// </summary>
		public unsafe moSMParamsFromMat_c* m_SMParamsFromMaterial;

		public bool m_bOverrideTemplateAllowance;

		public bool m_bOverrideTemplateRelief;

		public bool m_bShowGaugeTableSelectionControls;
		public bool m_bIsGaugeTableAvailableInPart;
		public int m_iSelectedGaugeFromTemplate;
		public double m_dThicknessFromTemplate;
		public double m_dRadiusFromTemplate;
		public bool m_bOverrideThicknessFlagFromTemplate;
		public bool m_bOverrideRadiusFlagFromTemplate;
		public bool m_bNewMBSMArchEnabled;
		public bool m_bSMDataFeatUsesGaugeOptions;
		public string m_GaugeRadiusString;
		public bool b_isEditCancel;
		public bool b_wasTemplateSMFeatCreated;
		public bool m_bBendsAddedOrModified;


		#endregion

		public void set2009format([MarshalAs(UnmanagedType.U1)] bool val)
		{
			i2009Format = val;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool get2009format()
		{
			return i2009Format;
		}

		public void setGaugeBendType(string val)
		{
			igaugeBendType = val;
		}

		public string getGaugeBendType()
		{
			return igaugeBendType;
		}

		/// <summary>
		/// Returns -1 when no material parameters are attached; otherwise returns the value
		/// Module1.briz reports for them, cast to int. The pointer is copied to a local first so
		/// the null test and the native call see the same value.
		/// </summary>
		public unsafe int getSMMaterialParamType()
		{
			int returnValue = -1;
			moSMParamsFromMat_c* p_material_parameters = this.m_SMParamsFromMaterial;
			if (p_material_parameters != null)
			{
				returnValue = (int)Module1.briz(p_material_parameters);
			}
			// Keeps this request reachable until the native call that used its pointer field has
			// returned, so it cannot be collected or finalized while that call is in progress.
			GC.KeepAlive(this);
			return returnValue;
		}

		public unsafe moSMParamsFromMat_c* getSMMaterialParam()
		{
			return this.m_SMParamsFromMaterial;
		}

		#region Auxilliary methods for host

		/// <summary>
		/// Host-facing wrappers over the fields above. They add U1 marshalling for the bool but no
		/// checks, so writing a field directly has the same effect.
		/// </summary>
		public bool GaugeTableSeleted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_igaugeTableSelected;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_igaugeTableSelected = value;
			}
		}

		public bool IsCustomBendAllowanceSelected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bIsCustomBendAllowanceSelected;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bIsCustomBendAllowanceSelected = value;
			}
		}

		public bool IsBeingCreatedByAPI
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_isBeingCreatedByAPI;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_isBeingCreatedByAPI = value;
			}
		}

		public bool ShowGaugeTableSelectionControls
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bShowGaugeTableSelectionControls;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bShowGaugeTableSelectionControls = value;
			}
		}

		public bool IsGaugeTableAvailableInPart
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bIsGaugeTableAvailableInPart;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bIsGaugeTableAvailableInPart = value;
			}
		}
		#endregion

		#region packetfactory and Request interfaces
		/// <summary>
		/// Builds a fresh root packet on every call and initializes it for index 0, which in turn
		/// creates and initializes the BendRipMainPacket_c.
		/// </summary>
		public override DataPacket_c InitializePacket()
		{
			CoreSolidToSheetmetal_c packet = new CoreSolidToSheetmetal_c();
			packet.Initialize(this, 0);
			return packet;
		}

		/// <summary>
		/// Always null: this request supplies no preview body.
		/// </summary>
		public override unsafe gcBody_w* Preview
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Read by BendRipMainPacket_c.Apply. When true, Apply skips the Module1.bqko call on the
		/// feature before validating.
		/// </summary>
		public override bool isEditCancelFeat
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.b_isEditCancel;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.b_isEditCancel = value;
			}
		}

		/// <summary>
		/// Root packet whose only job is to create a BendRipMainPacket_c, hang it off ActivePacket
		/// and initialize it with the same request and index.
		/// </summary>
		[Serializable()]
		public class CoreSolidToSheetmetal_c : RootDataPacket_c
		{
			[return: MarshalAs(UnmanagedType.U1)]
			public override bool Initialize(Request_c request, Int32 index)
			{
				SolidToSheetMetalRequest_c feature_request = request as SolidToSheetMetalRequest_c;
				ActivePacket = new BendRipMainPacket_c();
				// The main packet's Initialize result is not used; this method returns true
				// whatever it reports, including the false returned when no feature exists at the
				// index.
				this.ActivePacket.Initialize(feature_request, index);


				GC.KeepAlive(this);
				return true;
			}
		}

		#region SSM Features/packets

		#region Packet


		public partial class BendRipMainPacket_c : MainDataPacket_c
		{
			#region Constructor/Destructor
			/// <summary>
			/// Defaults used until Initialize or LoadFromModel replace them: thickness 0.002,
			/// radius 0.004 (twice the thickness), rip gap 0.002 with overlap ratio 0.5 for both
			/// the default and the OSW rip settings, and relief ratio 0.5 with CorelReliefRect
			/// relief. The three override flags start true, but Initialize overwrites them from the
			/// request.
			/// </summary>
			unsafe public BendRipMainPacket_c()
			{
				this.m_SheetThickness = 0.002;
				this.m_DefaultRadius = 0.004;
				this.m_DefaultRipGap = 0.002;
				this.m_DefaultRipOverlapRatio = 0.5;
				this.m_RipGapOSW = 0.002;
				this.m_RipOverlapRatioOSW = 0.5;
				this.m_AutoReliefRatio = 0.5;
				this.m_ReverseThickness = false;
				this.m_findAllBends = false;
				this.m_linkPreMadeToDefaultRad = false;
				this.m_AutoReliefType = AutoReliefType_e.CorelReliefRect;
				this.m_showEdgeFaceBends = false;
				this.m_showEdgeRips = false;
				this.m_showRelief = false;
				this.m_showCollectAllBends = false;
				this.m_showAutoReliefRatio = true;
				this.m_showDefaultRipOverlapRatio = true;
				this.m_DefaultRipType = 0;
				this.m_DefaultRipTypeOSW = 0;
				this.m_ShowCallouts = true;
				this.m_ShowBendCallouts = true;
				this.m_ShowRipCallouts = true;
				this.m_ShowRipSketchCallouts = true;
				this.m_model = null;
				this.m_bOverrideTemplateParameters = true;
				this.m_bOverrideTemplateAllowance = true;
				this.m_bOverrideTemplateRelief = true;
			}

			#endregion

			#region Access methods
			public double getSheetThickness()
			{
				return m_SheetThickness;
			}

			public double getDefaultRadius()
			{
				return m_DefaultRadius;
			}

			public EdgeFaceWrapper_w getFixedEnt()
			{
				return m_FixedEnt;
			}

			/// <summary>
			/// Mirrors the custom bend allowance choice back to the request, but only when the last
			/// changed property path is exactly ActivePacket.BendAllowanceSel. Any other path, or a
			/// request of another type, changes nothing. The value comes from BendAllowanceSel, so
			/// it is false while no table sub-packet is attached.
			/// </summary>
			public override void OnLastPropertyChanged(string last, Enum changeType, Request_c request)
			{
				SolidToSheetMetalRequest_c feature_Request = request as SolidToSheetMetalRequest_c;
				if (feature_Request != null)
				{
					if (last == "ActivePacket.BendAllowanceSel")
					{
						feature_Request.m_bIsCustomBendAllowanceSelected = this.BendAllowanceSel;
					}
				}
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Reads and writes m_showRelief, the same field as ShowRelief, so setting either one
			/// changes what both report.
			/// </summary>
			public bool ShowFixedFaceGroup
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showRelief;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showRelief = value;
				}
			}

			public bool ShowEdgeFaceBends
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showEdgeFaceBends;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showEdgeFaceBends = value;
				}
			}

			public bool ShowEdgeRips
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showEdgeRips;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showEdgeRips = value;
				}
			}

			/// <summary>
			/// Reads and writes m_showEdgeRips, the same field as ShowEdgeRips, so the two
			/// visibility flags always move together.
			/// </summary>
			public bool ShowSketchRips
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showEdgeRips;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showEdgeRips = value;
				}
			}

			public bool ShowRelief
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showRelief;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showRelief = value;
				}
			}

			/// <summary>
			/// Write-only property; it has no getter.
			/// </summary>
			public bool ShowCollectAllBends
			{
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showCollectAllBends = value;
				}
			}

			public bool ShowAutoReliefRatio 
			{ 
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showAutoReliefRatio;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showAutoReliefRatio = value;
				}
			}

			public bool ShowDefaultRipOverlapRatio
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showDefaultRipOverlapRatio;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showDefaultRipOverlapRatio = value;
				}
			}

			/// <summary>
			/// getRipType returns this same field.
			/// </summary>
			public int DefaultRipType
			{
				get
				{
					return m_DefaultRipType;
				}
				set
				{
					m_DefaultRipType = value;
				}
			}

			public bool GaugeOption
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_gaugeOption;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_gaugeOption = value;
				}
			}

			public bool UseMaterialOption
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_useMaterialOption;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_useMaterialOption = value;
				}
			}

			public double getDefaultGap()
			{
				return m_DefaultRipGap;
			}
			
			public double getDefaultRipOverlapRatio()
			{
				return m_DefaultRipOverlapRatio;
			}

			public double getGapOSW()
			{
				return m_RipGapOSW;
			}

			public double getRipOverlapRatioOSW()
			{
				return m_RipOverlapRatioOSW;
			}

			public int getRipType()
			{
				return m_DefaultRipType;
			}

			public int getRipTypeOSW()
			{
				return m_DefaultRipTypeOSW;
			}

			public AutoReliefType_e getReliefType()
			{
				return m_AutoReliefType;
			}
			#endregion

			#region Attributes

			/// <summary>
			/// Static helper that builds a native solid-to-sheet-metal feature for model.
			/// Module1.brhj makes sheet-metal parameters from the radius and thickness, and
			/// Module1.bqaw(2464) supplies the feature pointer. Module1.brgw is then called on that
			/// pointer with the model, those parameters and the radius, and its result is returned.
			/// A null pointer from bqaw makes the method return null without calling brgw.
			/// </summary>
			unsafe public static moSolidToSheetMetal_c* makeModelFeature(moModel_c* model, double thickness, double radius)
			{
				moSheetMetal_c* static_params = Module1.brhj(model, radius, thickness, null);
				moSolidToSheetMetal_c* solid_to_sheet_metal_feature = (moSolidToSheetMetal_c*)Module1.bqaw(2464);
				// constructed becomes true only after brgw returns normally or on the null path.
				// The finally block therefore runs Module1.___CxxCallUnwindDelDtor with bqck on
				// the pointer only when brgw throws, and the exception still propagates
				// afterwards.
				bool constructed = false;
				try
				{
					if (null != solid_to_sheet_metal_feature)
					{
						var result = Module1.brgw(solid_to_sheet_metal_feature, model, static_params, null, radius, false);
						constructed = true;
						return result;
					}
					else
					{
						constructed = true;
						return null;
					}
				}
				finally
				{
					if (!constructed)
					{
						Module1.___CxxCallUnwindDelDtor(&Module1.bqck, solid_to_sheet_metal_feature);
					}
				}
			}
			#endregion

			#region Fixed Bend
			/// <summary>
			/// Each candidate fixed entity is checked through IsFixFaceSubmittableAttr, which
			/// forwards to the packet's isValidFixEnt.
			/// </summary>
			[IsFixFaceSubmittableAttr]
			public EdgeFaceWrapper_w FixedEnt
			{
				get
				{
					return m_FixedEnt;
				}
				set
				{
					m_FixedEnt = value;
				}
			}

			/// <summary>
			/// The lower bound of 0.000001 keeps thickness declared above zero, while DefaultRadius
			/// below allows 0.0. SelGaugeThicknessValue writes the backing field directly instead
			/// of going through this property.
			/// </summary>
			[LengthUnitsAttr(0.000001, 1000.0)]
			public double SheetThickness
			{
				get
				{
					return m_SheetThickness;
				}
				set
				{
					m_SheetThickness = value;
				}
			}

			[LengthUnitsAttr(0.0, 1000.0)]
			public double DefaultRadius
			{
				get
				{
					return m_DefaultRadius;
				}
				set
				{
					m_DefaultRadius = value;
				}
			}

			/// <summary>
			/// Returns false when the request or packet is of another type; otherwise the packet's
			/// isValidFixEnt decides.
			/// </summary>
			public class IsFixFaceSubmittableAttr : IsSubmittableHintAttr
			{
				[return: MarshalAs(UnmanagedType.U1)]
				override public Boolean IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
				{
					SolidToSheetMetalRequest_c feature_Request = request as SolidToSheetMetalRequest_c;
					BendRipMainPacket_c feature_packet = packet as BendRipMainPacket_c;
					if ((feature_Request != null) && (feature_packet != null))
					{
						Boolean returnValue = feature_packet.isValidFixEnt(feature_Request, wrapper);
						GC.KeepAlive(this);
						return returnValue;
					}
					else
					{
						return false;
					}
				}
			}

			public class EdgeFaceBendWrapper_w : EdgeFaceWrapper_w
			{
				/// <summary>
				/// Reports the wrapper's own radius only after Radius has been assigned. Otherwise
				/// it returns -1.0 when the packet is a BendRipMainPacket_c, and 0.0 for any other
				/// packet or wrapper type. Example: a new bend wrapper in the main packet yields
				/// -1.0; after Radius = 0.003 it yields 0.003.
				/// </summary>
				public class RadiusHint : WrapperDoubleValueHintAttr
				{
					override public double Value(CoreWrapper_w wrapper, DataPacket_c p)
					{
						EdgeFaceBendWrapper_w radius_wrapper = wrapper as EdgeFaceBendWrapper_w;
						if ((radius_wrapper != null) && (radius_wrapper.RadiusSet))
						{
							double returnValue = radius_wrapper.Radius;
							GC.KeepAlive(this);
							return returnValue;
						}
						else if (p as BendRipMainPacket_c != null)
						{
							return -1.0;
						}
						else
						{
							return 0.0;
						}
					}
				}

				[RadiusHint]
				[LengthUnitsAttr(0.0, 1000.0)]
				public Double Radius
				{
					get { return m_radius; }
					// Any assignment, even of 0.0, marks the radius as set, and nothing in this
					// class clears RadiusSet again.
					set
					{
						m_radius = value;
						m_radiusSet = true;
					}
				}

				public bool RadiusSet
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get { return m_radiusSet; }
				}

				public bool IsFaceType
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{ return m_isFaceType; }
					[param: MarshalAs(UnmanagedType.U1)]
					set
					{ m_isFaceType = value; }
				}

				public int BendFaceValFlagType
				{
					get { return m_bendFaceValFlag; }
					set
					{ 
						m_bendFaceValFlag = value; 
					}
				}

				private Double m_radius;
				private bool m_radiusSet;
				private bool m_isFaceType;
				private int m_bendFaceValFlag;
			}
			#endregion

			#region Bend Edges

			/// <summary>
			/// Same routing as the fixed-face attribute, but isValidBend decides; a request or
			/// packet of another type gives false.
			/// </summary>
			public class IsBendSelectionSubmittableAttr : IsSubmittableHintAttr
			{
				[return: MarshalAs(UnmanagedType.U1)]
				override public Boolean IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
				{
					SolidToSheetMetalRequest_c feature_Request = request as SolidToSheetMetalRequest_c;
					BendRipMainPacket_c feature_packet = packet as BendRipMainPacket_c;
					if ((feature_Request != null) && (feature_packet != null))
					{
						Boolean returnValue = feature_packet.isValidBend(feature_Request, wrapper);
						GC.KeepAlive(this);
						return returnValue;
					}
					else
					{
						return false;
					}
				}
			}

			/// <summary>
			/// Created with capacity 10 in Initialize, so this property returns null until then.
			/// </summary>
			[IsBendSelectionSubmittableAttr]
			[OptionalVariableSizeArray]
			public List<EdgeFaceBendWrapper_w> EdgeFaceBendsArray
			{
				get
				{
					return m_EdgeFaceBendsArray;
				}
				set
				{
					m_EdgeFaceBendsArray = value;
				}
			}
			#endregion

			#region Rip Edges

			public class IsRipSelectionSubmittableAttr : IsSubmittableHintAttr
			{
				[return: MarshalAs(UnmanagedType.U1)]
				override public Boolean IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
				{
					SolidToSheetMetalRequest_c feature_Request = request as SolidToSheetMetalRequest_c;
					BendRipMainPacket_c feature_packet = packet as BendRipMainPacket_c;
					if ((feature_Request != null) && (feature_packet != null))
					{
						Boolean returnValue = feature_packet.isValidRip(feature_Request, wrapper);
						GC.KeepAlive(this);
						return returnValue;
					}
					else
					{
						return false;
					}
				}
			}

			/// <summary>
			/// Uses the same set-tracking as EdgeFaceBendWrapper_w: any assignment to Gap marks
			/// GapSet, while RipOverlapRatio and RipType carry no such flag.
			/// </summary>
			public class EdgeRipWrapper_w : MultiEdgeWrapper_w
			{
				/// <summary>
				/// Mirrors RadiusHint for rip gaps: the assigned gap, else -1.0 under a
				/// BendRipMainPacket_c, else 0.0.
				/// </summary>
				public class GapHint : WrapperDoubleValueHintAttr
				{
					override public double Value(CoreWrapper_w wrapper, DataPacket_c p)
					{
						EdgeRipWrapper_w gap_wrapper = wrapper as EdgeRipWrapper_w;
						if ((gap_wrapper != null) && (gap_wrapper.GapSet))
						{
							double returnValue = gap_wrapper.Gap;
							GC.KeepAlive(this);
							return returnValue;
						}
						else if (p as BendRipMainPacket_c != null)
						{
							return -1.0;
						}
						else
						{
							return 0.0;
						}
					}
				}

				[GapHint]
				[LengthUnitsAttr(0.00001, 1000.0)]
				public Double Gap
				{
					get { return m_gap; }
					set
					{
						m_gap = value;
						m_gapSet = true;
					}
				}

				public Double RipOverlapRatio
				{
					get { return m_RipOverlapRatio; }
					set { m_RipOverlapRatio = value; }
				}

				public bool GapSet
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get { return m_gapSet; }
				}

				public int RipType
				{
					get { return m_RipType; }
					set { m_RipType = value; }
				}

				private Double m_gap;
				private bool m_gapSet;
				private double m_RipOverlapRatio;
				private int m_RipType;
			}

			/// <summary>
			/// Carries IsDerivedAttr in addition to the attributes the bend list has. Mutating the
			/// list directly skips the change notification that the private helpers below send.
			/// </summary>
			[IsDerivedAttr]
			[OptionalVariableSizeArray]
			[IsRipSelectionSubmittableAttr]
			public List<EdgeRipWrapper_w> EdgeRipsArray
			{
				get
				{
					return m_EdgeRipsArray;
				}
				set
				{
					m_EdgeRipsArray = value;
				}
			}

			/// <summary>
			/// The event args are built before the list changes. NotifyPropertyChanged runs after
			/// the add and after ShowEdgeRips is forced true, so listeners see the updated list
			/// with rips shown. Add, remove and clear all set ShowEdgeRips to true.
			/// </summary>
			private void AddEdgeRip(EdgeRipWrapper_w wrapper)
			{
				WrapperEventArgs_c rea = new WrapperAddedEventArgs_c("EdgeRipsArray", wrapper);
				m_EdgeRipsArray.Add(wrapper);
				ShowEdgeRips = true;
				NotifyPropertyChanged(rea);
			}

			/// <summary>
			/// List.Remove changes nothing when the wrapper is not present, yet the removal
			/// notification is still sent.
			/// </summary>
			private void RemoveEdgeRip(EdgeRipWrapper_w wrapper)
			{
				WrapperEventArgs_c rea = new WrapperRemovedEventArgs_c("EdgeRipsArray", wrapper);
				m_EdgeRipsArray.Remove(wrapper);
				ShowEdgeRips = true;
				NotifyPropertyChanged(rea);
			}

			private void RemoveAllEdgeRips()
			{
				// The clear event carries a null wrapper because it covers every entry.
				WrapperEventArgs_c rea = new ClearWrapperRemovedEventArgs_c("EdgeRipsArray", null);
				this.m_EdgeRipsArray.Clear();
				this.ShowEdgeRips = true;
				this.NotifyPropertyChanged(rea);
			}


			/// <summary>
			/// Finds the most recently selected rip across both lists by highest SelectionIndex and
			/// writes it to one output, setting the other to null. Only indices above 0 count, and
			/// a tie goes to the sketch side. Example: edge rips at 3 and 7 with a sketch rip at 5
			/// give currentEdgeRip = the wrapper at 7 and currentProfileRip = null. With both lists
			/// empty, both outputs are null.
			/// </summary>
			unsafe public void getCurrentWrapperForRip(

				ProfileRipWrapper_w* currentProfileRip,
				EdgeRipWrapper_w* currentEdgeRip
				)
			{
				int lastEdgeSelPos = 0;
				int lastProfileSelPos = 0;
				EdgeRipWrapper_w maxEdgeRip = null;
				ProfileRipWrapper_w maxProfile = null;

				foreach (EdgeRipWrapper_w iter in m_EdgeRipsArray)
				{
					// The strict comparison keeps the first wrapper seen when two share the
					// highest index.
					if (iter.SelectionIndex > lastEdgeSelPos)
					{
						lastEdgeSelPos = iter.SelectionIndex;
						maxEdgeRip = iter;
					}
				}

				foreach (ProfileRipWrapper_w iter in m_SketchRipsArray)
				{
					if (iter.SelectionIndex > lastProfileSelPos)
					{
						lastProfileSelPos = iter.SelectionIndex;
						maxProfile = iter;
					}
				}

				if (lastEdgeSelPos > lastProfileSelPos)
				{
					*currentProfileRip = null;
					*currentEdgeRip = maxEdgeRip;
				}
				else
				{
					*currentProfileRip = maxProfile;
					*currentEdgeRip = null;
				}

				GC.KeepAlive(this);
			}
			#endregion

			#region Rip Sketches
			/// <summary>
			/// Validated by the same rip attribute as the edge rips, which is why isValidRip
			/// handles both edge and profile references.
			/// </summary>
			[IsRipSelectionSubmittableAttr]
			[OptionalVariableSizeArray]
			public List<ProfileRipWrapper_w> SketchRipsArray
			{
				get
				{
					return m_SketchRipsArray;
				}
				set
				{
					m_SketchRipsArray = value;
				}
			}

			/// <summary>
			/// Profile-based rip wrapper with the same gap, overlap and type fields as
			/// EdgeRipWrapper_w. Its constructor passes the native reference straight to
			/// ProfileWrapper_w.
			/// </summary>
			public class ProfileRipWrapper_w : ProfileWrapper_w
			{
				unsafe public ProfileRipWrapper_w(moRefWrapper_c* @ref)
					: base(@ref)
				{
				}

				/// <summary>
				/// Same rule as the edge rip hint: the assigned gap, else -1.0 under a
				/// BendRipMainPacket_c, else 0.0.
				/// </summary>
				public class GapHint : WrapperDoubleValueHintAttr
				{
					override public double Value(CoreWrapper_w wrapper, DataPacket_c p)
					{
						SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w gap_wrapper = wrapper as SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w;
						if ((gap_wrapper != null) && (gap_wrapper.GapSet))
						{
							double returnValue = gap_wrapper.Gap;
							GC.KeepAlive(this);
							return returnValue;
						}
						else if (p as BendRipMainPacket_c != null)
						{
							return -1.0;
						}
						else
						{
							return 0.0;
						}
					}
				}

				[GapHint]
				[LengthUnitsAttr(0.00001, 1000.0)]
				public Double Gap
				{
					get { return m_gap; }
					set
					{
						m_gap = value;
						m_gapSet = true;
					}
				}

				public bool GapSet
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get { return m_gapSet; }
				}

				public Double RipOverlapRatio
				{
					get { return m_RipOverlapRatio; }
					set { m_RipOverlapRatio = value; }
				}

				public int RipType
				{
					get { return m_RipType; }
					set { m_RipType = value; }
				}

				private Double m_gap;
				private bool m_gapSet;
				private double m_RipOverlapRatio;
				private int m_RipType;
			}
			#endregion

			#region Options

			[LengthUnitsAttr(0.00001, 1000.0)]
			public Double DefaultRipGap
			{
				get
				{
					return m_DefaultRipGap;
				}
				set
				{
					m_DefaultRipGap = value;
				}
			}

			[NoUnitsDoubleAttr(0.0, 1.0, 0.1)]
			public Double DefaultRipOverlapRatio
			{
				get
				{
					return m_DefaultRipOverlapRatio;
				}
				set
				{
					m_DefaultRipOverlapRatio = value;
				}
			}

			/// <summary>
			/// Exposes the enum as an int. The cast in the setter accepts any int, including values
			/// with no named AutoReliefType_e member, because C# enum casts do not check range.
			/// </summary>
			public int AutoReliefType
			{
				get
				{
					return (int)m_AutoReliefType;
				}
				set
				{
					m_AutoReliefType = (AutoReliefType_e)value;
				}
			}

			/// <summary>
			/// Initialize replaces the 0.5 default with Module1.iSettingReliefRatio when no feature
			/// exists and the packet is not in edit mode.
			/// </summary>
			[NoUnitsDoubleAttr(0.05, 2.0, 0.1)]
			public Double AutoReliefRatio
			{
				get
				{
					return m_AutoReliefRatio;
				}
				set
				{
					m_AutoReliefRatio = value;
				}
			}

			public bool ReverseThickness
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ReverseThickness;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_ReverseThickness = value;
				}
			}

			public bool ShowCallouts
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ShowCallouts;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_ShowCallouts = value;
				}
			}

			public bool ShowBendCallouts
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ShowBendCallouts;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_ShowBendCallouts = value;
				}
			}

			public bool ShowRipCallouts
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ShowRipCallouts;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_ShowRipCallouts = value;
				}
			}

			public bool ShowRipSketchCallouts
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ShowRipSketchCallouts;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_ShowRipSketchCallouts = value;
				}
			}

			public bool FindAllBends
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_findAllBends;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_findAllBends = value;
				}
			}

			//gauge table files
			public List<string> GaugeTableFileNameWithExtArray
			{
				get
				{
					return m_GaugeTableFileNameWithArray;
				}
				set
				{
					m_GaugeTableFileNameWithArray = value;
				}
			}

			public List<string> GaugeTableFileNameWithOutExtArray
			{
				get
				{
					return m_GaugeTableFileNameWithOutArray;
				}
				set
				{
					m_GaugeTableFileNameWithOutArray = value;
				}
			}

			public string GaugeTablePath
			{
				get
				{
					return m_GaugeTablePath;
				}
				set
				{
					m_GaugeTablePath = value;
				}
			}

			/// <summary>
			/// The setter ignores a value equal to the current name. SelectGaugeTable is never
			/// stored: it resets GaugeTableIndexSelected to 0 and hides the radius override button,
			/// gauge radius and override button, leaving the previous name in place. Any other new
			/// value is stored without touching those flags. value must not be null, because Equals
			/// is called on it.
			/// </summary>
			public string GaugeTableNameSelected
			{
				get
				{
					return m_GaugeTableNameSelected;
				}
				set
				{
					if (!value.Equals(m_GaugeTableNameSelected))
					{
						if (value.Equals("SelectGaugeTable"))	//default option
						{
							this.m_GaugeTableIndexSelected = 0;
							this.m_showOverRideRadiusButton = false;
							this.m_showGaugeRadius = false;
							this.m_showOverrideButton = false; 							
						}
						else
						{
							m_GaugeTableNameSelected = value;
						}
					}
				}
			}

            /// <summary>
            /// Setting a procedure name drives the gauge visibility flags. !FileNotFound hides the
            /// gauge thickness. Any other non-empty name selects gauge table index 1 and shows the
            /// radius override button when the gauge option is on. Then, unless thickness is
            /// overridden, it shows the gauge thickness and override button, and also the gauge
            /// radius when radius is not overridden. With thickness overridden, it hides the gauge
            /// radius.
            /// </summary>
            public string SMGaugeTableProcname
            {
                set
                {
                    m_SMGaugeTableProcname = value;
                    // A null or empty value is stored but changes no flag.
                    if ((value != null) && (value != ""))
                    {
                        if (value == "!FileNotFound")
                        {
                            this.m_showGaugeThickness = false;
                        }
                        else
                        {
                            // Example: with gaugeOption true, overrideThickness false and
                            // overrideRadius true, the index becomes 1, the radius override
                            // button, thickness and override button are shown, and the gauge
                            // radius visibility is left as it was.
                            if (this.m_gaugeOption)
                            {
                                this.m_GaugeTableIndexSelected = 1;
                                this.m_showOverRideRadiusButton = true;
                            }

                            if (!m_overrideThickness)
                            {
                                m_showGaugeThickness = true;
                                if (!m_overrideRadius)
                                {
                                    m_showGaugeRadius = true;
                                }

                                this.m_showOverrideButton = true;
                            }
							else
                            {
                                this.m_showGaugeRadius = false;
                            }
                        }
                    }
                    GC.KeepAlive(this);
                }

                get
                {
                    GC.KeepAlive(this);
                    return m_SMGaugeTableProcname;
                }
            }

			public List<string> GaugeValueList
			{
				get
				{
					return m_GaugeValueList;
				}
				set
				{
					m_GaugeValueList = value;
				}
			}

			public List<string> GaugeValueListExt
			{
				get
				{
					return m_GaugeValueListExt;
				}
				set
				{
					m_GaugeValueListExt = value;
				}
			}

			public string GaugeValueStr
			{
				get
				{
					return m_GaugeValueStr;
				}
				set
				{
					m_GaugeValueStr = value;
				}
			}


			public int GaugeTableIndexSelected
			{
				get
				{
					return m_GaugeTableIndexSelected;
				}
				set
				{
					m_GaugeTableIndexSelected = value;
				}
			}

			/// <summary>
			/// Hides the gauge thickness when the flag turns on. When it turns off, the thickness
			/// is shown again only if the gauge option is on and the override button is showing;
			/// otherwise visibility stays as it was. Example: true to false with GaugeOption true
			/// and ShowOverrideButton false leaves ShowGaugeThickness false. The field is written
			/// last so the comparisons read the previous value, and reassigning the current value
			/// changes no flag.
			/// </summary>
			public bool OverrideThickness
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_overrideThickness;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					bool k_true = true;
					bool tmp_override = m_overrideThickness;

					// add			
					if ((tmp_override != value) && (value == k_true))
					{
						m_showGaugeThickness = false;
					}
					// remove//
					else if ((tmp_override != value) && (value == false) && (m_gaugeOption == k_true) && (m_showOverrideButton == k_true))
					{
						m_showGaugeThickness = true;
					}
					m_overrideThickness = value;

				}
			}


			public bool ShowOverRideRadiusButton
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showOverRideRadiusButton;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showOverRideRadiusButton = value;
				}
			}

            public Boolean OverrideTemplateParameters
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return m_bOverrideTemplateParameters;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_bOverrideTemplateParameters = value;
                }
            }

            public Boolean OverrideTemplateAllowance
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return m_bOverrideTemplateAllowance;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_bOverrideTemplateAllowance = value;
                }
            }

            public Boolean OverrideTemplateRelief
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return m_bOverrideTemplateRelief;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_bOverrideTemplateRelief = value;
                }
            }

			/// <summary>
			/// Visibility handling depends on IsinEditMode. Outside edit mode, turning the override
			/// on hides both gauge thickness and gauge radius, and turning it off shows both only
			/// when the gauge option is on and the override button is visible. In edit mode only
			/// the gauge radius follows the flag: hidden on true, shown on false, with no further
			/// conditions. The value is stored last so the comparisons see the old one, and an
			/// unchanged value leaves visibility alone.
			/// </summary>
			public bool OverrideRadius
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_overrideRadius;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					
					bool k_true = true;
					bool tmp_override;

					if (m_isinEditMode == false)
					{
						tmp_override = m_overrideRadius;

						// add thickness override will hide thickness and radius
						if ((tmp_override != value) && (value == k_true))
						{
							m_showGaugeThickness = false;
							m_showGaugeRadius = false;
						}
						// remove thickness override will show thickness and radius
						else if ((tmp_override != value) && (value == false) && (m_gaugeOption == k_true) && (m_showOverrideButton == k_true))
						{
							m_showGaugeThickness = true;
							m_showGaugeRadius = true;
						}
					}
					else
					{
						tmp_override = m_overrideRadius;

						// hide radius when override set to true
						if ((tmp_override != value) && (value == k_true))
						{
							m_showGaugeRadius = false;
						}
						// show radius when override set to false
						else if ((tmp_override != value) && (value == false))
						{
							m_showGaugeRadius = true;
						}
					}

					m_overrideRadius = value;
				}
			}

			public bool KeepBody
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_keepBody;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_keepBody = value;
				}
			}

			public bool LinkPreMadeRadsToDefault
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_linkPreMadeToDefaultRad;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_linkPreMadeToDefaultRad = value;
				}
			}
			#endregion

			#region GUI
			public List<string> GaugeRadiusList
			{
				get
				{
					return m_GaugeRadiusList;
				}
				set
				{
					m_GaugeRadiusList = value;
				}
			}

			public List<string> GaugeRadiusListExt
			{
				get
				{
					return m_GaugeRadiusListExt;
				}
				set
				{
					m_GaugeRadiusListExt = value;
				}
			}

			public string GaugeRadiusValue
			{
				get
				{
					return m_GaugeRadiusValue;
				}
				set
				{
					m_GaugeRadiusValue = value;
				}
			}

			public bool ShowGaugeThickness
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showGaugeThickness;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showGaugeThickness = value;
				}
			}

			public bool ShowGaugeRadius
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showGaugeRadius;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showGaugeRadius = value;
				}
			}

			//conversion of radius selection
			public double SelGaugeRadiusValue
			{
				get
				{
					return m_selGaugeRadiusValue;
				}
				// Also copies the value into DefaultRadius through its property, so a gauge radius
				// selection becomes the default bend radius.
				set
				{
					m_selGaugeRadiusValue = value;
					this.DefaultRadius = value;
				}
			}

			public double SelGaugeThicknessValue
			{
				get
				{
					return m_selGaugeThicknessValue;
				}
				// Writes m_SheetThickness directly. The SheetThickness setter does nothing more,
				// so the result is the same as going through the property.
				set
				{
					m_selGaugeThicknessValue = value;
					m_SheetThickness = value;
				}
			}

			public bool ShowOverrideButton
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showOverrideButton;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showOverrideButton = value;
				}
			}

			//self defined bend allownace chkbox
			public bool BendAllowanceExpanderSel
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_bendAllowanceExpanderSel;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_bendAllowanceExpanderSel = value;
				}
			}

			//custom bend check box chacked
			public bool BendAllowanceSel
			{
				// Delegated to the current table sub-packet. It reads false and ignores writes
				// while m_tableBendAllowance is null, so the value follows whichever
				// TableSubPacket is assigned.
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					if (m_tableBendAllowance != null)
					{
						bool returnValue = m_tableBendAllowance.CustomBendAllowanceSelected;
						GC.KeepAlive(this);
						return returnValue;
					}

					GC.KeepAlive(this);
					return false;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					if (m_tableBendAllowance != null)
					{
						m_tableBendAllowance.CustomBendAllowanceSelected = value;
					}
					GC.KeepAlive(this);
				}
			}

			#endregion

			/// <summary>
			/// Prepares the packet for one feature. It enables the fixed face, bend and rip groups,
			/// creates the three selection lists, installs a K-factor sub-packet at 0.5 and marks
			/// the custom allowance selected, then copies the request's override flags and model.
			/// The material option is read from the model's detail definitions. It returns false
			/// with default relief settings when feature_request[index] is null; otherwise it loads
			/// the existing feature and returns true.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public override unsafe bool Initialize(Request_c request, Int32 index)
			{
				ShowFixedFaceGroup = true;
				ShowEdgeFaceBends = true;
				ShowEdgeRips = true;
				m_EdgeFaceBendsArray = new List<EdgeFaceBendWrapper_w>(10);
				m_EdgeRipsArray = new List<EdgeRipWrapper_w>(10);
				m_SketchRipsArray = new List<ProfileRipWrapper_w>(10);

				m_tableBendAllowance = new SSMKFactor_c();        //default bend fomula is K-factor
				((SSMKFactor_c)m_tableBendAllowance).KFactor = 0.5;
				// Runs after the sub-packet is created; with no sub-packet attached, this setter
				// would drop the value.
				this.BendAllowanceSel = true;

				SolidToSheetMetalRequest_c feature_request = request as SolidToSheetMetalRequest_c;

                var model = feature_request.CoreModel.Model;
                this.m_model = model;

                // These replace the true defaults from the constructor, so the request's override
                // choices win.
                m_bOverrideTemplateParameters = feature_request.m_bOverrideTemplateParameters;
                m_bOverrideTemplateAllowance = feature_request.m_bOverrideTemplateAllowance;
                m_bOverrideTemplateRelief = feature_request.m_bOverrideTemplateRelief;

				if (model != null)
				{
					moDetailDefs_c* details = Module1.bqet(model);
					if (details != null)
					{
						// Any nonzero result from Module1.brgq turns the material option on.
						// Without a model or detail definitions, the option keeps its previous
						// value.
						this.m_useMaterialOption = (0 != Module1.brgq(details)) ? true : false;
					}
				}

				moSolidToSheetMetal_c* solid_to_sheet_metal_feature = feature_request[index];
				// With no feature at this index, relief type and ratio come from
				// Module1.iSettingReliefType and Module1.iSettingReliefRatio unless the packet is
				// in edit mode. The gauge radius lists are not created on this path.
				if (solid_to_sheet_metal_feature == null)
				{
	                if (this.m_isinEditMode == false)
	                {
						this.m_AutoReliefType = (AutoReliefType_e)Module1.iSettingReliefType;
						this.m_AutoReliefRatio = Module1.iSettingReliefRatio;
					}
					return false;
				}

				// Created only when a feature exists, just before LoadFromModel fills the packet
				// from it.
				this.m_GaugeRadiusList = new List<string>(10);
				this.m_GaugeRadiusListExt = new List<string>(10);

                //read data from exisitng feature
                LoadFromModel(solid_to_sheet_metal_feature, request);

                return true;
			}

			/// <summary>
			/// Writes the packet back to feature_request[index]. It returns false for a request of
			/// another type or a missing feature. Otherwise, unless the request is an edit cancel,
			/// it first calls Module1.bqko on the feature with 1, then runs Validate and returns
			/// ApplyToModel's result when validation succeeds. The model pointer is refreshed from
			/// the request on every Apply.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public override unsafe bool Apply(Request_c request, Int32 index)
			{
				SolidToSheetMetalRequest_c feature_request = request as SolidToSheetMetalRequest_c;
				if (feature_request == null)
				{
					return false;
				}

				this.m_model = feature_request.CoreModel.Model;

				moSolidToSheetMetal_c* solid_to_sheet_metal_feature = feature_request[index];

				if (solid_to_sheet_metal_feature == null)
				{
					GC.KeepAlive(this);
					return false;
				}

				// The bqko call comes before Validate, so it happens even when validation then
				// fails.
				if (feature_request.isEditCancelFeat == false)
				{
					Module1.bqko(solid_to_sheet_metal_feature, 1); 
				}

				if (Validate(request))
				{
					return ApplyToModel(solid_to_sheet_metal_feature, request);
				}

				return false;
			}
			
			//Added for custom bend allowance
			public TableSubPacket_c TableSubPacket
			{
				// Replacing the sub-packet also changes what BendAllowanceSel reports, since that
				// property reads through it.
				get
				{
					return m_tableBendAllowance;
				}
				set
				{
					m_tableBendAllowance = value;
				}
			}

			//the index of the bend allowance table to be selected
			public int CurSelBendTableIndex
			{
				get
				{
					return m_iCurSelBendTableIndex;
				}
				set
				{
					m_iCurSelBendTableIndex = value;
				}
			}

			public string BendTableName
			{
				get
				{
					return m_iBendTableName;
				}
				set
				{
					m_iBendTableName = value;
				}
			}

			//For editing different thickness
			public bool ThickessSyleforEdit
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_thickessSyleforEdit;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_thickessSyleforEdit = value;
				}
			}

			public bool ShowEditRadiusOverRide
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_showEditRadiusOverRide;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_showEditRadiusOverRide = value;
				}
			}

			/// <summary>
			/// Switches OverrideRadius between its two visibility rules, and stops Initialize from
			/// loading relief settings when no feature exists.
			/// </summary>
			public bool IsinEditMode
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_isinEditMode;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					m_isinEditMode = value;
				}
			}

			//for different bend allowance types
			public int CustBendAllowanceType
			{
				get
				{
					return m_custBendAllowanceType;
				}
				set
				{
					m_custBendAllowanceType = value;
				}
			}

			#region Data members

			/// <summary>
			/// Native model pointer taken from the request in Initialize and again in Apply.
			/// </summary>
			unsafe private moModel_c* m_model;

			private Double m_SheetThickness;

			private Double m_DefaultRadius;

			private EdgeFaceWrapper_w m_FixedEnt;

			private List<EdgeFaceBendWrapper_w> m_EdgeFaceBendsArray;

			private List<EdgeRipWrapper_w> m_EdgeRipsArray;

			private List<ProfileRipWrapper_w> m_SketchRipsArray;

			private TableSubPacket_c m_tableBendAllowance;

			private int m_iCurSelBendTableIndex;

			private string m_iBendTableName;

			private int m_custBendAllowanceType;

			#region options

			[MarshalAs(UnmanagedType.U1)]
			private bool m_bendAllowanceExpanderSel;                //self defined bend allownace chkbox

			[MarshalAs(UnmanagedType.U1)]
			private bool m_thickessSyleforEdit;                     //For edit parameters

            [MarshalAs(UnmanagedType.U1)]
            private bool m_showEditRadiusOverRide;

			/// <summary>
			/// The field initializer makes each new packet start outside edit mode.
			/// </summary>
			[MarshalAs(UnmanagedType.U1)]
			private bool m_isinEditMode = false;

			private Double m_DefaultRipGap;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showOverRideRadiusButton;            //gauge table override check chk

			private Double m_DefaultRipOverlapRatio;

			private Double m_RipGapOSW;

			private Double m_RipOverlapRatioOSW;

			/// <summary>
			/// Stored as the enum but exposed as an int by AutoReliefType.
			/// </summary>
			private AutoReliefType_e m_AutoReliefType;

			private Double m_AutoReliefRatio;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_ReverseThickness;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_findAllBends;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_linkPreMadeToDefaultRad;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_gaugeOption;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_useMaterialOption;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_bOverrideTemplateParameters;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_bOverrideTemplateAllowance;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_bOverrideTemplateRelief;

			//Gauge table items
			private List<string> m_GaugeTableFileNameWithArray;
			private List<string> m_GaugeTableFileNameWithOutArray;
			private string m_GaugeTableNameSelected;
			/// <summary>
			/// Set to 0 by the SelectGaugeTable choice, and to 1 by SMGaugeTableProcname when the
			/// gauge option is on.
			/// </summary>
			private int m_GaugeTableIndexSelected;

			private string m_SMGaugeTableProcname;
			private string m_GaugeTablePath;
			private List<string> m_GaugeValueList;
			private List<string> m_GaugeValueListExt;
			private double m_selGaugeRadiusValue;
			private double m_selGaugeThicknessValue;
			private string m_GaugeValueStr;

			/// <summary>
			/// These gauge visibility flags are written by SMGaugeTableProcname,
			/// GaugeTableNameSelected, OverrideThickness and OverrideRadius as well as by their own
			/// properties.
			/// </summary>
			[MarshalAs(UnmanagedType.U1)]
			private bool m_showGaugeRadius;
			[MarshalAs(UnmanagedType.U1)]
			private bool m_showGaugeThickness;
			[MarshalAs(UnmanagedType.U1)]
			private bool m_showOverrideButton;

			private string m_GaugeRadiusValue;
			private List<string> m_GaugeRadiusList;
			private List<string> m_GaugeRadiusListExt;

			/// <summary>
			/// Read by SMGaugeTableProcname to decide whether gauge thickness and radius are shown.
			/// </summary>
			[MarshalAs(UnmanagedType.U1)]
			private bool m_overrideThickness;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_overrideRadius;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_keepBody;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showEdgeFaceBends;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showEdgeRips;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showRelief;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showCollectAllBends;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showAutoReliefRatio;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_showDefaultRipOverlapRatio;

			private int m_DefaultRipType;

			private int m_DefaultRipTypeOSW;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_ShowCallouts;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_ShowBendCallouts;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_ShowRipCallouts;

			[MarshalAs(UnmanagedType.U1)]
			private bool m_ShowRipSketchCallouts;

			#endregion

			#region Bend Table
			/// <summary>
			/// Base for the bend allowance sub-packets. Initialize and Apply both return true
			/// without doing anything, and the three label properties always report false; each
			/// subclass adds the values its allowance method needs.
			/// </summary>
			public class TableSubPacket_c : SubDataPacket_c
			{
				public TableSubPacket_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}
				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Apply(Request_c request, Int32 index)
				{
					return true;
				}

				/// <summary>
				/// Set true by the SSMBendGaugeTable_c.GaugeTableName getter whenever a name is
				/// present.
				/// </summary>
				public bool GaugeTableSelected
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return m_gaugeTableSelected;
					}
					[param: MarshalAs(UnmanagedType.U1)]
					set
					{
						m_gaugeTableSelected = value;
					}
				}

				//check weather to use custom bend allowance
				public bool CustomBendAllowanceSelected
				{
					// Backs BendAllowanceSel on the main packet; Initialize sets it true on the
					// default K-factor sub-packet.
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return m_isCustomBendAllowanceCheckBoxChecked;
					}
					[param: MarshalAs(UnmanagedType.U1)]
					set
					{
						m_isCustomBendAllowanceCheckBoxChecked = value;
					}
				}

				public bool ShowKFactorLabel
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return false;
					}
				}

				public bool ShowBendAllowanceLabel
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return false;
					}
				}

				public bool ShowBendDeductionLabel
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return false;
					}
				}

				public bool HasGaugeTable
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						return m_hasGaugeTable;
					}
					[param: MarshalAs(UnmanagedType.U1)]
					set
					{
						m_hasGaugeTable = value;
					}
				}

				[MarshalAs(UnmanagedType.U1)]
				private bool m_gaugeTableSelected;      //flag to indicate if the gauge table is there with the part
				[MarshalAs(UnmanagedType.U1)]
				private bool m_hasGaugeTable;           //flag for when gauge table exists
				[MarshalAs(UnmanagedType.U1)]
				private bool m_isCustomBendAllowanceCheckBoxChecked;
			}

			/// <summary>
			/// K-factor allowance. The main packet's Initialize creates one with KFactor 0.5, and
			/// the attribute declares a 0.0 to 1.0 range.
			/// </summary>
			public class SSMKFactor_c : TableSubPacket_c
			{
				public SSMKFactor_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				[NoUnitsDoubleAttr(0.0, 1.0, 0.01)]
				public Double KFactor
				{
					get
					{
						return m_kfactor;
					}
					set
					{
						m_kfactor = value;
					}
				}

				private Double m_kfactor;
			}

			/// <summary>
			/// Carries bend table file lists, path and selected name as plain properties with no
			/// checks.
			/// </summary>
			public class SSMBendTable_c : TableSubPacket_c
			{
				public SSMBendTable_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				public List<string> BendTableFileNameWithExtArray
				{
					get
					{
						return m_BendTableFileNameWithArray;
					}
					set
					{
						m_BendTableFileNameWithArray = value;
					}
				}

				public List<string> BendTableFileNameWithOutExtArray
				{
					get
					{
						return m_BendTableFileNameWithOutArray;
					}
					set
					{
						m_BendTableFileNameWithOutArray = value;
					}
				}

				public string bendTablePath
				{
					get
					{
						return m_bendTablePath;
					}
					set
					{
						m_bendTablePath = value;
					}
				}

				public string selectedTableName
				{
					get
					{
						return m_selectedTableName;
					}
					set
					{
						m_selectedTableName = value;
					}
				}

				private List<string> m_BendTableFileNameWithArray;
				private List<string> m_BendTableFileNameWithOutArray;
				private string m_bendTablePath;
				private string m_selectedTableName;
			}

			/// <summary>
			/// Same shape as SSMBendTable_c, but for bend calculation table files.
			/// </summary>
			public class SSMBendCalculationTable_c : TableSubPacket_c
			{
				public SSMBendCalculationTable_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				//Calculation file lists
				public List<string> BendCalculationTableFileNameWithExtArray
				{
					get
					{
						return m_BendCalculationTableFileNameWithArray;
					}
					set
					{
						m_BendCalculationTableFileNameWithArray = value;
					}
				}

				public List<string> BendCalculationTableFileNameWithOutExtArray
				{
					get
					{
						return m_BendCalculationTableFileNameWithOutArray;
					}
					set
					{
						m_BendCalculationTableFileNameWithOutArray = value;
					}
				}

				public string bendCalculationTablePath
				{
					get
					{
						return m_bendCalculationTablePath;
					}
					set
					{
						m_bendCalculationTablePath = value;
					}
				}

				public string selectedBendCalculationTableName
				{
					get
					{
						return m_selectedBendCalculationTableName;
					}
					set
					{
						m_selectedBendCalculationTableName = value;
					}
				}

				private List<string> m_BendCalculationTableFileNameWithArray;
				private List<string> m_BendCalculationTableFileNameWithOutArray;
				private string m_bendCalculationTablePath;
				private string m_selectedBendCalculationTableName;
			}

			/// <summary>
			/// A single allowance length declared in the 0.0002 to 500.0 range; the deduction
			/// sub-packet below uses the same bounds.
			/// </summary>
			public class SSMBendAllowance_c : TableSubPacket_c
			{
				public SSMBendAllowance_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				[LengthUnitsAttr(0.0002, 500.0)]
				public Double BendAllowance
				{
					get
					{
						return m_bendallowanceval;
					}
					set
					{
						m_bendallowanceval = value;
					}
				}

				private Double m_bendallowanceval;
			}

			public class SSMBendDeduction_c : TableSubPacket_c
			{
				public SSMBendDeduction_c()
				{
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				[LengthUnitsAttr(0.0002, 500.0)]
				public Double BendDeduction
				{
					get
					{
						return m_bendDeductionval;
					}
					set
					{
						m_bendDeductionval = value;
					}
				}
				private Double m_bendDeductionval;
			}

			public class SSMBendGaugeTable_c : TableSubPacket_c
			{
				public SSMBendGaugeTable_c()
				{
				}


				[return: MarshalAs(UnmanagedType.U1)]
				public override bool Initialize(Request_c request, Int32 index)
				{
					return true;
				}

				public String GaugeTableName
				{
					set
					{
						m_gaugeTableName = value;
					}
					// Reading a non-null name sets GaugeTableSelected and HasGaugeTable true as a
					// side effect. Nothing here sets them back to false, and a null name leaves
					// them as they are.
					get
					{
						if (m_gaugeTableName != null)
						{
							GaugeTableSelected = true;
							HasGaugeTable = true;
						}
						return m_gaugeTableName;
					}
				}

				public SMAllowanceType_e GaugeTableType
				{
					get
					{
						return m_gaugeTableType;
					}
					set
					{
						m_gaugeTableType = value;
					}
				}

				private String m_gaugeTableName;
				private SMAllowanceType_e m_gaugeTableType;
			}
			#endregion

			#endregion

			#region Bend/Rip Validation

			/// <summary>
			/// Accepts a bend only when the wrapper's reference resolves through Module1.bqxz or
			/// Module1.bqmw; a wrapper with no reference, or one that neither call resolves, is
			/// rejected. A missing feature also rejects the selection. When bqxz yields a value it
			/// takes priority and Module1.brhe decides; otherwise Module1.brhf decides using the
			/// bqmw value.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			private unsafe Boolean isValidBend(SolidToSheetMetalRequest_c featRequest, CoreWrapper_w wrapper)
			{
				if (wrapper.RefWrapper != null)
				{	
					if ((Module1.bqxz(wrapper.RefWrapper) != null) || (Module1.bqmw(wrapper.RefWrapper) != null))
					{
						// Index 0 is used whatever index the packet was initialized with.
						moSolidToSheetMetal_c* solid_to_sheet_metal = featRequest[0];
						if (solid_to_sheet_metal == null)
						{
							GC.KeepAlive(this);
							return false;
						}
						else if (Module1.bqxz(wrapper.RefWrapper) != null)
						{
							Boolean returnValue = Module1.brhe(solid_to_sheet_metal, Module1.bqxz(wrapper.RefWrapper));
							GC.KeepAlive(this);
							return returnValue;
						}
						else if (Module1.bqmw(wrapper.RefWrapper) != null)
						{
							Boolean returnValue = Module1.brhf(solid_to_sheet_metal, Module1.bqmw(wrapper.RefWrapper));
							GC.KeepAlive(this);
							return returnValue;
						}
						else
						{
							GC.KeepAlive(this);
							return false;
						}
					}
				}

				GC.KeepAlive(this);
				return false;
			}

			/// <summary>
			/// A reference that Module1.bqxz resolves is accepted at once, before the feature is
			/// even looked up. Otherwise the feature at index 0 must exist, and the reference must
			/// pass Module1.bqgh against the class returned by Module1.bqys. It is then treated as
			/// a profile reference and Module1.brhg decides. Only that last step touches
			/// CoreStatus: success clears it, and failure sets a warning shown as a tooltip.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			private unsafe Boolean isValidRip(SolidToSheetMetalRequest_c featRequest, CoreWrapper_w wrapper)
			{
				if ((wrapper.RefWrapper != null) && (Module1.bqxz(wrapper.RefWrapper) != null))
				{
					GC.KeepAlive(this);
					return true;
				}

				moSolidToSheetMetal_c* solid_to_sheet_metal = featRequest[0];
				if (solid_to_sheet_metal == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				if (wrapper.RefWrapper != null)
				{
					moRefWrapper_c* p_refWrapper = wrapper.RefWrapper;
					CRuntimeClass * edge_class = Module1.bqys();
					// cast it to a profile ref
					if (Module1.bqgh(p_refWrapper, edge_class) != 0)
					{
						moProfileRef_w* profile_ref = (moProfileRef_w*)wrapper.RefWrapper;
						if (Module1.brhg(solid_to_sheet_metal, profile_ref))
						{
							CoreStatus = null;
							return true;
						}
						else
						{
							CoreStatus = new CoreStatus_c("ConvertSolidSelectionStatus_e.eContourManyOpen", null, CoreSeverity_e.Warning, CoreDisplayType_e.ToolTip);
							return false;
						}
					}
				}
				// Any other reference, or none, is rejected without changing CoreStatus.
				return false;
			}

			#endregion

		}
		#endregion
		#endregion
		#endregion

		public ISSMCoupler SSMCoupler
		{
			get { return m_SSMCoupler; }
			set { m_SSMCoupler = value; }
		}

		#region Disposable

		#region Dispose Destructor

		/// <summary>
		/// Passing false does nothing here.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
		{
			// An explicit dispose runs Finalizer; on the finalization path the base finalizers run
			// by themselves.
			if (disposing)Finalizer();
		}

		/// <summary>
		/// Disposes, then tells the runtime not to finalize this object, so no finalizer runs for
		/// it later.
		/// </summary>
		public void Dispose()
		{
			// Clean up both managed and unmanaged.
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		#endregion Dispose Destructor

		#endregion Disposable
	}
}
