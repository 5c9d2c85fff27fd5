using System;
using System.Globalization;
using System.IO;

namespace sldtoolboxdata
{
    /// <summary>
    /// Thrown by ToolboxFile.ItemDataSet when the part's dataset cannot be read.
    /// </summary>
    public class DataSetLoadException : Exception
    {
        private ErrorEnums iError;

        public DataSetLoadException(ErrorEnums eError)
            : base("Failed to load the dataset: " + eError.ToString())
        {
            iError = eError;
        }

        public ErrorEnums Exception
        {
            get { return iError; }
        }
    }

    /// <summary>
    /// Clears the read-only attribute of a file for the lifetime of a using block and sets it
    /// again afterwards if the file had it.
    /// </summary>
    public class MakeFileWritable : IDisposable
    {
        private string iFilename;
        private bool iWasReadOnly;
        private ErrorEnums iErrorState = ErrorEnums.eOk;

        public MakeFileWritable(string sFilename)
        {
            iFilename = sFilename;
            try
            {
                FileAttributes attributes = File.GetAttributes(sFilename);
                iWasReadOnly = (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (iWasReadOnly)
                {
                    File.SetAttributes(sFilename, attributes & ~FileAttributes.ReadOnly);
                }
            }
            catch (FileNotFoundException)
            {
                iErrorState = ErrorEnums.eFailedToFindFile;
            }
            catch (Exception)
            {
                iErrorState = ErrorEnums.eExceptionCaught;
            }
        }

        public ErrorEnums ErrorState
        {
            get { return iErrorState; }
        }

        public void Dispose()
        {
            if (iWasReadOnly && File.Exists(iFilename))
            {
                File.SetAttributes(iFilename, File.GetAttributes(iFilename) | FileAttributes.ReadOnly);
            }
        }
    }

    public static class NumberUtil
    {
        /// <summary>
        /// Reads a number written with '.' as the decimal point; text that is no number gives 0.
        /// </summary>
        public static double ConvertToDouble(string sValue)
        {
            double dValue;
            if (double.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            return 0;
        }
    }

    /// <summary>
    /// Connects to the vault (PDM) that holds a folder.
    /// </summary>
    public static class PDMWEInit
    {
        /// <summary>
        /// The returned object is never null; IsValid() tells whether the folder is in a vault
        /// that could be logged into, and eError gets the reason when it is not.
        /// </summary>
        public static PDMWEToolBoxUtils InitToPDMWE(string sFolder, ref ErrorEnums eError)
        {
            PDMWEToolBoxUtils pdmUtils = new PDMWEToolBoxUtils(sFolder);
            if (!pdmUtils.IsValid())
            {
                eError = pdmUtils.EnumInValidError;
            }
            return pdmUtils;
        }

        public static PDMWEToolBoxUtils InitToPDMWE(string sFolder)
        {
            ErrorEnums eError = ErrorEnums.eOk;
            return InitToPDMWE(sFolder, ref eError);
        }
    }
}
