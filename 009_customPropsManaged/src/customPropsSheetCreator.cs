/*
 * Keeps one shared sheet in a static field. create replaces it with a new sheet tied to the
 * session, and getSheet returns the latest one, or null before create has run.
 */
namespace customPropsManaged
{
    public class customPropsSheetCreator
    {
        static wpfCustomPropsSheet m_pSheet;

        public static wpfCustomPropsSheet create(ISwSession sessionIface)
        {
            m_pSheet = new wpfCustomPropsSheet();
            m_pSheet.SwSessionInterface = sessionIface;
            return m_pSheet;
        }
        public static wpfCustomPropsSheet getSheet()
        {
            return m_pSheet;
        }
    }
}
