using System;
using System.IO;
using System.Windows.Forms;

namespace MSAccessToSQLiteConverter
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends each line of the file as one list entry and keeps existing items. Blank lines
        /// become empty entries, and an empty file adds nothing.
        /// </summary>
        public void fillReport(String fileName)
        {
          TextReader reader = new StreamReader(fileName);
          String line = reader.ReadLine();    // Read first line.
          while (line != null)                         // While not EOF...
          {
            this.m_listBoxReport.Items.Add(line);    // Add line to list.
            line = reader.ReadLine();                // Read next line.
          }
          reader.Close();                          // Close file.			
        }
    }
}
