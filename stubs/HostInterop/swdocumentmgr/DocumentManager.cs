// Stand-in for the host CAD program's document manager (reading and writing document properties
// without the program). It needs a licence key: the stand-in refuses every key, so GetApplication
// gives null and the callers take their licence-error path.
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swdocumentmgr
{
    public enum SwDmDocumentType
    {
        swDmDocumentPart = 1
    }

    public enum SwDmDocumentOpenError
    {
    }

    public enum SwDmCustomInfoType
    {
        swDmCustomInfoText = 1,
        swDmCustomInfoYesOrNo = 2
    }

    public interface ISwDMDocument
    {
    }

    public interface ISwDMDocument2 : ISwDMDocument
    {
        bool AddInvisibleCustomProperty(string fieldName, SwDmCustomInfoType fieldType, string fieldValue);
        bool SetInvisibleCustomProperty(string fieldName, string fieldValue);
        int Save();
        void CloseDoc();
    }

    public interface ISwDMApplication
    {
        ISwDMDocument GetDocument(string fullPathName, SwDmDocumentType docType, bool allowReadOnly, out SwDmDocumentOpenError result);
    }

    public interface ISwDMClassFactory
    {
        ISwDMApplication GetApplication(string licenseKey);
    }

    [ComImport]
    [Guid("0F0C6B1E-2D2B-4C55-9E47-6C1B3F7A5A02")]
    [CoClass(typeof(SwDMClassFactoryClass))]
    public interface SwDMClassFactory : ISwDMClassFactory
    {
    }

    public class SwDMClassFactoryClass : SwDMClassFactory
    {
        /// <summary>No licence key is valid here: the document manager is refused.</summary>
        public ISwDMApplication GetApplication(string licenseKey) => null;
    }
}
