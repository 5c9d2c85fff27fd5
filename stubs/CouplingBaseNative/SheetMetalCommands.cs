// Stand-in for the host CAD program's native sheet-metal commands as the sheet-metal couplers
// (SheetMetalCoupling) see them: the hem command and the convert-to-sheet-metal command a coupler is
// started by. They do no host work: the part's material has no sheet-metal parameters, a gauge
// table holds no gauges, the folder browser is cancelled, and what the page hands on (table paths,
// the gauge chosen, OK, cancel, editing the hem's sketch) changes nothing.
using System.Collections.Generic;

/// <summary>The host's hem command.</summary>
public struct uiHemCmd_c
{
    long nativeData;
    public void RunEditSketchCmd() { }
    public void onOkCommand() { }
    public void onCancelCommand() { }
}

/// <summary>The host's convert-to-sheet-metal command: the material, gauge and bend tables.</summary>
public struct uiConvertSMCmd_c
{
    long nativeData;
    public void getGaugeTableData(string tablePath, string procName, List<string> gaugeNames) { }
    public int getSMParamsFromMaterial() => -1;
    public string getGaugeTableNameFromMaterial() => "";
    public string getFullGaugeTableNameFromMaterial() => "";
    public string getBendTablePathFromMaterial() => "";
    public string getBendTableNameFromMaterial() => "";
    public string getFullBendTableNameFromMaterial() => "";
    public string getBendCalTablePathFromMaterial() => "";
    public string getBendCalTableNameFromMaterial() => "";
    public string getFullBendCalTableNameFromMaterial() => "";
    public List<int> getThicknessRangeFromOpArrayFromMaterial() => new List<int>();
    public List<double> getThicknessRangeFromValArrayFromMaterial() => new List<double>();
    public List<int> getThicknessRangeToOpArrayFromMaterial() => new List<int>();
    public List<double> getThicknessRangeToValArrayFromMaterial() => new List<double>();
    public List<int> getThicknessRangeUnitArrayFromMaterial() => new List<int>();
    public List<int> getThicknessRangeDevMethodArrayFromMaterial() => new List<int>();
    public List<double> getThicknessRangeDevValArrayFromMaterial() => new List<double>();
    public int findThicknessRange(double valueIn) => -1;
    public string getProcName() => "";
    public double getGaugeThickness(int gaugeIndex) => 0;
    public List<double> getGaugeRadii(int gaugeIndex) => new List<double>();
    public List<string> getGaugeRadiiString(int gaugeIndex) => new List<string>();
    public void setGaugeTableEnv() { }
    public void getGaugeTableEnv() { }
    public void onOkCommand(int gaugeIndex, int radiusIndex, bool overrideThickness, bool overrideRadius) { }
    public void setBandtablePath(string bendPathName) { }
    public void setBandTableNotSelected() { }
    public bool is2009Format() => false;
    public string getSMBendType() => "";
    public void setGaugeTablePath(string path) { }
    public int showFileBrowserDialog(string rootFolder) => 0;
    public string getOutPutFolder() => "";
    public double getKFactor() => 0;
    public void prepareDataForExistingGaugetable() { }
    public void getExistingGauges(List<string> gaugeNames) { }
}
