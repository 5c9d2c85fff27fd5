/*
 * Declares what a sheet metal conversion needs from the material data: gauge table, bend table and
 * bend calculation table names and paths, thickness ranges, gauge thicknesses and radii, and the
 * final choice. Gauges and radii are picked by integer index, and onOkCommand takes the chosen
 * gauge and radius indices plus two flags for overriding thickness and radius.
 */
using System.Collections.Generic;

namespace CmdInterface
{
    public interface IConvertSMCmdCoupler
    {
        void getGaugeTableData(string tablePath, string proName, List<string> gaugeNames);
        int getSMParamsFromMaterial();
        string getGaugeTableNameFromMaterial();
        string getFullGaugeTableNameFromMaterial();
        string getBendTablePathFromMaterial();
        string getBendTableNameFromMaterial();
        string getFullBendTableNameFromMaterial();
        string getBendCalTablePathFromMaterial();
        string getBendCalTableNameFromMaterial();
        string getFullBendCalTableNameFromMaterial();
        /// <summary>
        /// Thickness range data comes as separate lists: integer lists for the from and to
        /// operators, units and deviation methods, and double lists for the bound and deviation
        /// values.
        /// </summary>
        List<int> getThicknessRangeFromOpArrayFromMaterial();
        List<double> getThicknessRangeFromValArrayFromMaterial();
        List<int> getThicknessRangeToOpArrayFromMaterial();
        List<double> getThicknessRangeToValArrayFromMaterial();
        List<int> getThicknessRangeUnitArrayFromMaterial();
        List<int> getThicknessRangeDevMethodArrayFromMaterial();
        List<double> getThicknessRangeDevValArrayFromMaterial();
        /// <summary>
        /// Maps a thickness value to an integer range result.
        /// </summary>
        int findThicknessRange(double valueIn);
        string getProcName();
        double getGaugeThickness(int seletedGaugeIndex);
        List<double> getGaugeRadii(int Index);
        List<string> getGaugeRadiiString(int seletedGaugeIndex);
        void setGaugeTableEnv();
        void getGaugeTableEnv();
        void onOkCommand(int seletedGaugeIndex, int selectedRadiusIndex,
                          bool overrideThickness, bool overrideRadius);
        void setBandtablePath(string bendPathName);
        void setBandTableNotSelected();
        bool is2009Format();
        string getSMBendType();
        void setGaugeTablePath(string path);
        int showFileBrowserDialog(string rootFolder);
        string getOutPutFolder();
        double getKFactor();
        void prepareDataForExistingGaugetable();
        void getExistingGauges(List<string> gaugeNames);
    }
}
