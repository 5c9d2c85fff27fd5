using System;
using System.Collections.Generic;
using CmdInterface;
using IxreLor;
using OperationBase;

namespace APICoupler
{
    /// <summary>
    /// What the API commands share: reading the host's API data, building the operation (editing
    /// the feature the call names, else creating one) and finishing it with the filled packet.
    /// </summary>
    internal static unsafe class apiCommand_c
    {
        /// <summary>
        /// The call's document and model, the silent command and selection couplers, and the
        /// coupler of the host's current selection (the one of the call's selection manager).
        /// </summary>
        internal static void Read(apiData_c* data, out uiBaseDoc_c* baseDoc, out CoreModel_c coreModel,
            out CoreComponent_c coreComp, out IFeatureCmdCoupler cmdCoupler, out ISelectionsCoupler emptySelCoupler,
            out apiSelectionCoupler_c apiSelCoupler)
        {
            baseDoc = data->baseDoc;
            coreModel = new CoreModel_c(data->model);
            coreComp = new CoreComponent_c(data->model);
            cmdCoupler = new apiFeatureCommand_c();
            emptySelCoupler = new apiEmptySelCoupler_c();
            if (!s_selections.TryGetValue((IntPtr)data->selMan, out apiSelCoupler))
                s_selections[(IntPtr)data->selMan] = apiSelCoupler = new apiSelectionCoupler_c(data->baseDoc, data->selMan);
        }

        // One selection coupler for each of the host's selection managers: its converter finds
        // the wrapper factories (by reflection) once.
        private static readonly Dictionary<IntPtr, apiSelectionCoupler_c> s_selections = new Dictionary<IntPtr, apiSelectionCoupler_c>();

        internal static T CreateOperation<T>(IFeatureCmdCoupler cmdCoupler, IGraphicsCoupler graphicsCoupler,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp, moFeature_c* feature)
        {
            object[] args = feature == null
                ? new object[] { cmdCoupler, graphicsCoupler, selCoupler, coreComp }
                : new object[] { cmdCoupler, graphicsCoupler, selCoupler, coreComp, new CoreFeature_c(feature) };
            return (T)Activator.CreateInstance(typeof(T), args);
        }

        /// <summary>
        /// The filled packet goes to the model through the operation, under the call's undo record;
        /// a packet the model does not take is rolled back, and only a finished command is recorded.
        /// </summary>
        internal static bool Finish(OperationBase_c operation, DataPacket_c packet, Action initUndo, Action record)
        {
            initUndo();
            if (!operation.finishOperation(packet))
            {
                operation.cancelOperation(packet, true);
                return false;
            }
            record();
            return true;
        }

        /// <summary>The wrappers of the host's current selection of type T, in selection order.</summary>
        internal static List<T> Selected<T>(apiSelectionCoupler_c selection) where T : CoreWrapper_w
        {
            return selection.createWrapperList(typeof(T)).ConvertAll(w => (T)w);
        }

        internal static CorePoint_s Point(double* xyz)
        {
            return new CorePoint_s(xyz[0], xyz[1], xyz[2]);
        }
    }
}
