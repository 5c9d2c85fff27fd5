/*
 * Collects counts of source, exported and failed tables during a conversion and writes them to a
 * text log file that is opened when the object is built. Callers set the counters and the
 * failed-name list through properties and may call reportError at any point. They then call
 * createReportLog and finally closeReportFile; any write after closing throws.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MSAccessToSQLiteConverter
{
    class CDataMigrationReporter
    {
        private int m_numSrcTables;
        private int m_numTableFailed;
        private int m_numTableSucceeded;
        private List<string> m_FailedTables;
        private TextWriter m_textWriter;
        public CDataMigrationReporter(string logfilename)
        {
            m_numSrcTables = 0;
            m_numTableFailed = 0;
            m_numTableSucceeded = 0;
            FailedTableNames = new List<string>();
            // StreamWriter creates or overwrites the file at logfilename, and the handle stays
            // open until closeReportFile.
            m_textWriter = new StreamWriter(logfilename);
        }
        public int NumberOfSrcTables
        {
            get { return m_numSrcTables; }
            set { m_numSrcTables = value; }
        }
        public int NumberOfFailedTables
        {
            get { return m_numTableFailed; }
            set { m_numTableFailed = value; }
        }
        public int NumberOfSuccededTables
        {
            get { return m_numTableSucceeded; }
            set { m_numTableSucceeded = value; }
        }
        public List<string> FailedTableNames
        {
            get { return m_FailedTables; }
            set { m_FailedTables = value; }
        }

        public void createReportLog()
        {
            m_textWriter.WriteLine("Database Converter Report Log:");
            string str = "Total Number of Tables in Source Database:" + m_numSrcTables.ToString();
            m_textWriter.WriteLine(str);
            str = "Total Number of Tables Exported Successfully :" + m_numTableSucceeded.ToString();
            m_textWriter.WriteLine(str);
            str = "Total Number of Tables Failed To Export :" + m_numTableFailed.ToString();
            m_textWriter.WriteLine(str);
            str="Failed Tables:";
            m_textWriter.WriteLine(str);
            // The loop is bounded by the failed counter, not by the list length. With
            // NumberOfFailedTables at 2 it prints FailedTableNames[0] and [1]. A counter larger
            // than the list's Count throws ArgumentOutOfRangeException.
            for(int index=0; index<m_numTableFailed; index++)
            {
                m_textWriter.WriteLine(m_FailedTables[index]);
            }
        }
        /// <summary>
        /// Each error is written where it falls in the log, so errors reported before
        /// createReportLog appear above the summary.
        /// </summary>
        public void reportError(string str)
        {
            m_textWriter.WriteLine(str);
        }

        public void closeReportFile()
        {
            m_textWriter.Close();
        }
    }
}
