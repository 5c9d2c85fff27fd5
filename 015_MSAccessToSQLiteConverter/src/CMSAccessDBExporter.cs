/*
 * Wraps a CMSAccessDB opened from the given path in its constructor, exposes it to the form, and
 * forwards the close call. Both counters start at zero and are only read through the properties
 * here.
 */
namespace MSAccessToSQLiteConverter {
    class CMSAccessDBExporter {
        private CMSAccessDB m_accessDB;
        private int m_curTableInProgress;
        private int m_numTables;

        public CMSAccessDBExporter(string fileNameIn) {
            m_curTableInProgress = 0;
            m_numTables = 0;
            m_accessDB = new CMSAccessDB(fileNameIn);
        }

        ~CMSAccessDBExporter() {
        }
        public CMSAccessDB MSAccessDB {
            get { return m_accessDB; }
        }

        public void CloseMDBConn() {
            m_accessDB.CloseMDBConnection();
        }

        public int TableInProgress {
            get { return m_curTableInProgress; }
        }
        public int TotalNumTables {
           get { return m_numTables; }
        }
    }
}
