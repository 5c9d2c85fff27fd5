/*
 * Holds the schema of one table column as a plain record: its name, its type text, and
 * primary-key, auto-increment and unique flags. Each value is set through the five-argument
 * constructor or through its matching property.
 */
namespace MSAccessToSQLiteConverter
{
    public class CColumnData
    {
        /// <summary>
        /// Leaves both strings null and all three flags false until the properties are set.
        /// </summary>
        public CColumnData()
        {

        }
        public CColumnData(string colNameIn,string colTypeIn,bool isPrimaryKey, bool isAutoIncre, bool isUnique)
        {
            m_strName = colNameIn;
            m_strType = colTypeIn;
            m_isPrimaryKey = isPrimaryKey;
            m_isAutoIncrementOn = isAutoIncre;
            m_isUnique = isUnique;

        }
        ~CColumnData() { }
        public string ColName
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        /// <summary>
        /// The type is kept as the given text; nothing here checks or maps it.
        /// </summary>
        public string ColType
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
        public bool IsPrimary
        {
            get { return m_isPrimaryKey; }
            set { m_isPrimaryKey = value; }
        }
        public bool IsAutoIcrement
        {
            get { return m_isAutoIncrementOn; }
            set { m_isAutoIncrementOn = value; }
        }
        public bool IsUnique
        {
            get { return m_isUnique; }
            set { m_isUnique = value; }
        }

        private string m_strName;
        private string m_strType;
        private bool m_isPrimaryKey;
        private bool m_isAutoIncrementOn;
        private bool m_isUnique;
    }
}
