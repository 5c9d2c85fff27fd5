using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public partial class ExtrusionRequest_c
    {
        public partial class ExtrusionPacket_c
        {
            public abstract partial class FromSpecification_c
            {
                internal virtual unsafe void LoadFromModel(moExtrusion_c* extrusion) { }
                internal virtual unsafe void ApplyToModel(moExtrusion_c* extrusion) { }
            }

            public abstract partial class EndSpecification_c
            {
                internal virtual unsafe void LoadFromModel(moExtrusion_c* extrusion) { }
                internal virtual unsafe void ApplyToModel(moExtrusion_c* extrusion) { }
                protected virtual void setDirectionFromGeometry() { }
            }
        }
    }

    public partial class RevolveRequest_c
    {
        public partial class MainRevolvePacket_c
        {
            public partial class PrimaryRevolveData_c
            {
                internal virtual unsafe void ApplyToModel(moRevolution_c* revolve) { }
            }
        }
    }

    public partial class HemRequest_c
    {
        public partial class HemMainPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }
        }
    }

    public unsafe partial class SolidToSheetMetalRequest_c
    {
        public partial class BendRipMainPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }
        }
    }

    public partial class NoUnitsDoubleAttr
    {
        public override string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            return converter.ConvertToUiScalar(value);
        }

        public override double ConvertToSystem(IUnitsConversion converter, string value)
        {
            return converter.ConvertToSystemScalar(value);
        }
    }
}

namespace IxreLor
{
    public abstract partial class FeatureRequest_c
    {
        /// <summary>
        /// Forgets the feature a failed creation left behind, so the next apply creates a new one.
        /// </summary>
        public virtual void DeleteFeatureInProgress()
        {
            m_coreFeatureList[0] = new CoreFeature_c();
            m_coreFeature = m_coreFeatureList[0];
        }

        /// <summary>Hands a packet's XML to the host's journal.</summary>
        private unsafe void JournalOut(byte[] xml)
        {
            fixed (byte* data = xml)
            {
                NativeMethods.moJournalOut(data, xml.Length);
            }
        }
    }

    public partial class HemRequest_c
    {
        public HemRequest_c(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public HemRequest_c(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }

        private unsafe void deleteBackedUpHemData()
        {
            if (m_pHemDataBackUp != null)
            {
                MyCObjectWrapper.Delete(m_pHemDataBackUp);
                m_pHemDataBackUp = null;
            }
        }

        public partial class HemMainPacket_c
        {
            /// <summary>Writes the packet's own values into the hem feature's data.</summary>
            internal unsafe void copyToMoData(moHem_c* hemFeat, moHemData_c* hemData, Request_c request)
            {
                if (hemData == null)
                    return;
                hemData->setMiterGap(m_enableMiterGap ? m_miterGap : 0.0);
                hemData->setReverseDirection(m_ReverseDirection);
            }
        }
    }

    public partial class RevolveRequest_c
    {
        public partial class MainRevolvePacket_c
        {
            /// <summary>The axis of revolution must be a straight line.</summary>
            public unsafe bool isAxisSubmittable(CoreWrapper_w wrapper, Request_c request)
            {
                LineWrapper_w line = wrapper as LineWrapper_w;
                return line != null && line.Ref != null && !line.IsMissing && Module1.bqsp(line.Ref);
            }

            public partial class ToPointEndSpec_c
            {
                public bool isToPointSubmittable(CoreWrapper_w wrapper, Request_c request)
                {
                    return wrapper is PointWrapper_w && !wrapper.IsMissing;
                }
            }

            public partial class ToSurfaceEndSpec_c
            {
                /// <summary>
                /// A face or a plane ends a direction; the end-spec kind and the direction index
                /// (-1 when neither direction has this end spec) come from the caller.
                /// </summary>
                public bool isToSurfSubmittable(CoreWrapper_w wrapper, Request_c request, gcEndSpecType_e endSpecType, int subIndex)
                {
                    return subIndex >= 0 && (wrapper is SingleFaceWrapper_w || wrapper is PlaneWrapper_w || wrapper is FaceOrPlaneWrapper_w) && !wrapper.IsMissing;
                }
            }
        }
    }

    public unsafe partial class SolidToSheetMetalRequest_c
    {
        public SolidToSheetMetalRequest_c(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public SolidToSheetMetalRequest_c(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }

        /// <summary>The kernel owns the sheet-metal features and parameters; the request lets go of them.</summary>
        private void Finalizer()
        {
            m_DataFeature = null;
            m_TemplateSMFeat = null;
            m_SMParamsFromMaterial = null;
        }

        /// <summary>
        /// Takes the material's sheet-metal parameters of one kind (0 gauge table, 1 bend table,
        /// 2 bend calculation table) with the table they name, in place of any held before.
        /// </summary>
        public void makeSMMaterialData(int paramType, string tableName)
        {
            deleteSMMaterialData();
            m_SMParamsFromMaterial = NativeMethods.moSMParamsFromMat_new(paramType, tableName);
        }

        /// <summary>
        /// Takes the material's thickness ranges (kind 3); the lists are parallel, one range per
        /// index.
        /// </summary>
        public void makeSMMaterialThicknessRangeData(List<int> fromOps, List<double> fromVals, List<int> toOps, List<double> toVals,
            List<int> units, List<int> devMethods, List<double> devVals)
        {
            deleteSMMaterialData();
            m_SMParamsFromMaterial = NativeMethods.moSMParamsFromMat_new(3, null);
            for (int i = 0; i < fromOps.Count; i++)
                NativeMethods.moSMParamsFromMat_addThicknessRange(m_SMParamsFromMaterial, fromOps[i], fromVals[i], toOps[i], toVals[i], units[i], devMethods[i], devVals[i]);
        }

        public void deleteSMMaterialData()
        {
            if (m_SMParamsFromMaterial != null)
            {
                NativeMethods.moSMParamsFromMat_delete(m_SMParamsFromMaterial);
                m_SMParamsFromMaterial = null;
            }
        }

        /// <summary>True while the request holds material parameters of a known kind.</summary>
        public bool bValidSMMaterial()
        {
            return getSMMaterialParamType() >= 0;
        }

        public partial class BendRipMainPacket_c
        {
            /// <summary>The fixed entity is a face or an edge of the body.</summary>
            public bool isValidFixEnt(SolidToSheetMetalRequest_c request, CoreWrapper_w wrapper)
            {
                return wrapper is EdgeFaceWrapper_w && !wrapper.IsMissing;
            }

            /// <summary>Reads the parameters of an existing feature.</summary>
            private void LoadFromModel(moSolidToSheetMetal_c* feature, Request_c request)
            {
                m_SheetThickness = feature->getThickness();
                m_DefaultRadius = feature->getDefaultRadius();
                m_ReverseThickness = feature->getReverseThickness();
                m_DefaultRipGap = feature->getRipGap();
                m_DefaultRipOverlapRatio = feature->getRipOverlapRatio();
                m_AutoReliefType = (AutoReliefType_e)feature->getAutoReliefType();
                m_AutoReliefRatio = feature->getAutoReliefRatio();
            }

            /// <summary>Writes the parameters into the feature.</summary>
            private bool ApplyToModel(moSolidToSheetMetal_c* feature, Request_c request)
            {
                feature->setThickness(m_SheetThickness);
                feature->setDefaultRadius(m_DefaultRadius);
                feature->setReverseThickness(m_ReverseThickness);
                feature->setRipGap(m_DefaultRipGap);
                feature->setRipOverlapRatio(m_DefaultRipOverlapRatio);
                feature->setAutoRelief((int)m_AutoReliefType, m_AutoReliefRatio);
                return true;
            }
        }
    }

    public partial class RefPointRequest_c
    {
        /// <summary>The reference point feature's packet: holds the active kind of point.</summary>
        public class CoreRefPoint_c : RootDataPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return ActivePacket != null && ActivePacket.Initialize(request, index);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return ActivePacket != null && ActivePacket.Validate(request);
            }
        }
    }

    public partial class ProfileRequest_c
    {
        public partial class IntersectionCurvesPacket_c
        {
            /// <summary>Sets MeshBodySelected when any selected face lies on a mesh body.</summary>
            private unsafe void checkRefWrappersForMeshBody()
            {
                m_MeshBodySelected = false;
                if (m_IntersectionCurveArray == null)
                    return;
                foreach (SketchIntersectionFaceWrapper_w wrapper in m_IntersectionCurveArray)
                {
                    if (wrapper != null && wrapper.RefWrapper != null && CInterface.moIsOnMeshBody(wrapper.RefWrapper))
                    {
                        m_MeshBodySelected = true;
                        return;
                    }
                }
            }
        }

        public partial class ConvertEntitiesPacket_c
        {
            /// <summary>
            /// The face whose loop holds the edge: its loop is dropped (loopRemoved set) and the
            /// face returned; null when the edge is in no selected loop.
            /// </summary>
            private unsafe MultipleConvertEntityWrapper_w findFaces(MultipleConvertEntityWrapper_w edge, bool* loopRemoved)
            {
                *loopRemoved = false;
                foreach (KeyValuePair<MultipleConvertEntityWrapper_w, List<MultipleConvertEntityWrapper_w>> kp in m_LoopMap)
                {
                    if (kp.Value != null && kp.Value.Contains(edge))
                    {
                        MultipleConvertEntityWrapper_w face = kp.Key;
                        m_LoopMap.Remove(face);
                        removeFromFaceMap(face);
                        *loopRemoved = true;
                        return face;
                    }
                }
                return null;
            }

            /// <summary>Deselects a face: its loop and its entry in the list go.</summary>
            private void RemoveFaceSelection(MultipleConvertEntityWrapper_w face)
            {
                m_LoopMap.Remove(face);
                removeFromFaceMap(face);
                ConvertEntArray.Remove(face);
                m_internalNotify = true;
                NotifyPropertyChanged(new WrapperRemovedEventArgs_c("ConvertEntArray", face));
                m_internalNotify = false;
            }

            private void removeFromFaceMap(MultipleConvertEntityWrapper_w face)
            {
                foreach (int loopID in new List<int>(m_FaceMap.Keys))
                {
                    if (face.Equals(m_FaceMap[loopID]))
                        m_FaceMap.Remove(loopID);
                }
            }

            /// <summary>
            /// Selects the edges of a face's loops: each edge goes into the maps under the face
            /// with a new loop id. False when the kernel gives no edge.
            /// </summary>
            private unsafe bool makeEdgesLoopsForFace(MultipleConvertEntityWrapper_w face)
            {
                moRefWrapper_c* faceRef = face.RefWrapper;
                if (faceRef == null)
                    return false;
                suObList* edges = NativeMethods.suObList__ctor_int((suObList*)NativeMethods.GlobalNew(72UL), 10);
                try
                {
                    NativeMethods.moGetFaceLoopEdges(faceRef, edges);
                    if (NativeMethods.suObList_getCount(edges) == 0)
                        return false;
                    int loopID = m_FaceMap.Count;
                    for (__POSITION* pos = NativeMethods.suObList_getHeadPosition(edges); pos != null; pos = NativeMethods.suObList_getNext(edges, pos))
                    {
                        MultipleConvertEntityWrapper_w edge = new MultipleConvertEntityWrapper_w();
                        edge.ConvertItems = new List<ConvertEntitiesLoopWrapper_w>();
                        edge.FirstLoopEnt = new ConvertEntitiesLoopWrapper_w(new SketchEntWrapper_w((moRefWrapper_c*)*NativeMethods.suObList_getAt(edges, pos)));
                        AddToMaps(edge, face, loopID);
                    }
                    return true;
                }
                finally
                {
                    Module1.destroyObList(edges);
                }
            }
        }
    }
}
