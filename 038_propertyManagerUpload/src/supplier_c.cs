/*
 * Read-only pair of a supplier id and a catalog name, built by loginWorker_c from the parallel
 * arrays returned by the supplier lookup.
 */
namespace propertyManagerUpload
{
    public class supplier_c
    {
        private int m_id = -1;
        private string m_name = "";


        public supplier_c(int idIn, string nameIn)
        {
            m_id = idIn;
            m_name = nameIn;
        }
        public int id
        {
            get
            {
                return m_id;
            }
        }
        public string name
        {
            get 
            { 
                return m_name; 
            }
        }
    }
}
