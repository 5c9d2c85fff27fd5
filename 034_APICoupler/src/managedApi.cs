/*
 * Initializes the IxreLor library through a field, then shows a confirmation message box.
 */
using System;
using System.Windows.Forms;

public class managedApi
{
    private IxreLor.Initialize m_init = new IxreLor.Initialize();

    public managedApi()
    {
        MessageBox.Show("Hello From Managed API. LanmeNix is initialized.");

        GC.KeepAlive(this);
    }
}
