/*
 * Starts the application on an STA thread with Window1 as its main window.
 */
using System;
using System.Windows;

namespace PropertiesManager
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new Window1());
        }
    }
}
