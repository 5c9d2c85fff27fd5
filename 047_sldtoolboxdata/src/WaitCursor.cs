/*
 * Sets the wait cursor when constructed and puts back the cursor that was current then when
 * disposed, so it fits a using block.
 */
using System;
using System.Windows.Forms;

namespace sldtoolboxdata
{
    public class WaitCursor : IDisposable
    {
        private Cursor m_oldCursor;

        public WaitCursor()
        {
            m_oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_oldCursor;
        }
    }
}
