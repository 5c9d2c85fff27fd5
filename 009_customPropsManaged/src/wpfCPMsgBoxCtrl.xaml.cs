/*
 * Small message-box content control whose only behavior is copying the given string into its
 * TBCtrl element through setText.
 */
using System.Windows;
using System.Windows.Controls;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCPMsgBoxCtrl.xaml
    /// </summary>
    public partial class wpfCPMsgBoxCtrl : UserControl
    {
        public wpfCPMsgBoxCtrl()
        {
            InitializeComponent();
        }

        public void setText(string txtIn)
        {
            TBCtrl.Text = txtIn;
        }
    }
}
