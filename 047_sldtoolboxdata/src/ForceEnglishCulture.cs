/*
 * Sets the current thread's culture to en-US for the lifetime of a using block, and on Dispose
 * restores the culture saved at construction.
 */
using System;

namespace sldtoolboxdata
{
    public class ForceEnglishCulture : IDisposable
    {
        System.Globalization.CultureInfo _saved_culture;
        public ForceEnglishCulture()
        {
            _saved_culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = _saved_culture;
        }
    }
}
