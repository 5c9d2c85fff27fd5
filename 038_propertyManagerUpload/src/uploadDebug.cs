/*
 * assert hands back its condition unchanged and calls messageBox on false, which does nothing
 * except return false.
 */
namespace propertyManagerUpload
{
    class uploadDebug
    {
        public static bool assert(bool bGood, string description)
        {
            if (!bGood)
            {
                messageBox(description);
            }

            return bGood;
        }

        public static bool messageBox(string message)
        {
            return false;
        }
    }
}
