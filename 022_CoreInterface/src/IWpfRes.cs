using System;
using System.Collections.Generic;
using System.Windows;

namespace CoreInterface
{
    /// <summary>
    /// Access to WPF resources, UI culture, the owner object, timing helpers and the main window
    /// handle.
    /// </summary>
    public interface IWpfRes
    {
        string SetupUiCulture();

        ResourceDictionary Dictionary { get; set; }

        void  RemoveToolTipReference();

        /// <summary>
        /// Typed as object, so any owner can be set.
        /// </summary>
        object Owner { get; set; }

        /// <summary>
        /// For each call, stopwatch gets reset, set and gathered in milliseconds.
        /// </summary>
        void IncrementalTimerStartHelper(string key);

        /// <summary>
        /// For each call, stopwatch continues the timing of resource referenced elsewhere with the same key.
        /// </summary>
        void IncrementalTimerPauseHelper(string key);

        /// <summary>
        /// Window handle in case this were asked for.
        /// </summary>
        nint MainWindowHandle();
    }
}
