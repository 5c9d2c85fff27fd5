using System.Collections.Generic;
using CmdInterface;
using CouplingBase;
using SheetMetalUi;
using SheetMetalWPF;

namespace SheetMetalCoupling
{
    /// <summary>
    /// The convert-to-sheet-metal command: its page reads the material's sheet-metal parameters and
    /// the gauge and bend tables, and hands the gauge chosen on OK, through this coupler from the
    /// host's convert command.
    /// </summary>
    public unsafe class SolidToSheetMetalCmdCoupler_c : FeatureCmdCoupler_c, IConvertSMCmdCoupler
    {
        /// <summary>
        /// The Ui receives this coupler before the window is built over it. A Ui of another type
        /// than SolidToSheetMetalUi_c throws here.
        /// </summary>
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            ((SolidToSheetMetalUi_c)Ui).SheetMetalTools = this;
            Win = new SolidToSheetMetalDVE_c(Ui, resCplr);
        }

        /// <summary>
        /// Always true: callers checking this override treat this coupler as the convert-solid one.
        /// </summary>
        public override bool IsConvertSolidCmdCoupler()
        {
            return true;
        }

        /// <summary>
        /// m_baseCmd is read as the host's convert command.
        /// </summary>
        uiConvertSMCmd_c* Cmd { get { return (uiConvertSMCmd_c*)m_baseCmd; } }

        /// <summary>
        /// Every member below forwards straight to the host command, with no checks or conversion.
        /// The caller's lists and indexes are passed on as given, and results come back as the host
        /// returns them.
        /// </summary>
        public void getGaugeTableData(string tablePath, string proName, List<string> gaugeNames) { Cmd->getGaugeTableData(tablePath, proName, gaugeNames); }
        public int getSMParamsFromMaterial() { return Cmd->getSMParamsFromMaterial(); }
        public string getGaugeTableNameFromMaterial() { return Cmd->getGaugeTableNameFromMaterial(); }
        public string getFullGaugeTableNameFromMaterial() { return Cmd->getFullGaugeTableNameFromMaterial(); }
        public string getBendTablePathFromMaterial() { return Cmd->getBendTablePathFromMaterial(); }
        public string getBendTableNameFromMaterial() { return Cmd->getBendTableNameFromMaterial(); }
        public string getFullBendTableNameFromMaterial() { return Cmd->getFullBendTableNameFromMaterial(); }
        public string getBendCalTablePathFromMaterial() { return Cmd->getBendCalTablePathFromMaterial(); }
        public string getBendCalTableNameFromMaterial() { return Cmd->getBendCalTableNameFromMaterial(); }
        public string getFullBendCalTableNameFromMaterial() { return Cmd->getFullBendCalTableNameFromMaterial(); }
        public List<int> getThicknessRangeFromOpArrayFromMaterial() { return Cmd->getThicknessRangeFromOpArrayFromMaterial(); }
        public List<double> getThicknessRangeFromValArrayFromMaterial() { return Cmd->getThicknessRangeFromValArrayFromMaterial(); }
        public List<int> getThicknessRangeToOpArrayFromMaterial() { return Cmd->getThicknessRangeToOpArrayFromMaterial(); }
        public List<double> getThicknessRangeToValArrayFromMaterial() { return Cmd->getThicknessRangeToValArrayFromMaterial(); }
        public List<int> getThicknessRangeUnitArrayFromMaterial() { return Cmd->getThicknessRangeUnitArrayFromMaterial(); }
        public List<int> getThicknessRangeDevMethodArrayFromMaterial() { return Cmd->getThicknessRangeDevMethodArrayFromMaterial(); }
        public List<double> getThicknessRangeDevValArrayFromMaterial() { return Cmd->getThicknessRangeDevValArrayFromMaterial(); }
        public int findThicknessRange(double valueIn) { return Cmd->findThicknessRange(valueIn); }
        public string getProcName() { return Cmd->getProcName(); }
        /// <summary>
        /// The gauge index is not range-checked here; the host command gets it as chosen on the
        /// page.
        /// </summary>
        public double getGaugeThickness(int seletedGaugeIndex) { return Cmd->getGaugeThickness(seletedGaugeIndex); }
        public List<double> getGaugeRadii(int Index) { return Cmd->getGaugeRadii(Index); }
        public List<string> getGaugeRadiiString(int seletedGaugeIndex) { return Cmd->getGaugeRadiiString(seletedGaugeIndex); }
        public void setGaugeTableEnv() { Cmd->setGaugeTableEnv(); }
        public void getGaugeTableEnv() { Cmd->getGaugeTableEnv(); }
        /// <summary>
        /// The chosen gauge and radius indexes and both override flags are passed in this order,
        /// unchanged.
        /// </summary>
        public void onOkCommand(int seletedGaugeIndex, int selectedRadiusIndex, bool overrideThickness, bool overrideRadius)
        {
            Cmd->onOkCommand(seletedGaugeIndex, selectedRadiusIndex, overrideThickness, overrideRadius);
        }
        public void setBandtablePath(string bendPathName) { Cmd->setBandtablePath(bendPathName); }
        public void setBandTableNotSelected() { Cmd->setBandTableNotSelected(); }
        public bool is2009Format() { return Cmd->is2009Format(); }
        public string getSMBendType() { return Cmd->getSMBendType(); }
        public void setGaugeTablePath(string path) { Cmd->setGaugeTablePath(path); }
        public int showFileBrowserDialog(string rootFolder) { return Cmd->showFileBrowserDialog(rootFolder); }
        public string getOutPutFolder() { return Cmd->getOutPutFolder(); }
        public double getKFactor() { return Cmd->getKFactor(); }
        public void prepareDataForExistingGaugetable() { Cmd->prepareDataForExistingGaugetable(); }
        public void getExistingGauges(List<string> gaugeNames) { Cmd->getExistingGauges(gaugeNames); }
    }
}
