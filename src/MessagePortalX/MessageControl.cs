using System;
using System.Windows;

namespace NameSpaceX
{
    /// <summary>
    /// Shows an error to the user. It is called from catch blocks, some on the worker thread, so
    /// it never throws.
    /// </summary>
    public static class MessageControl
    {
        /// <summary>
        /// Shows the exception's message, then stringX, on a line of its own unless SupressCR.
        /// </summary>
        public static void ErrMsgX(Exception ex, string stringX, bool SupressCR)
        {
            try
            {
                string Separator = SupressCR ? " " : Environment.NewLine;
                MessageBox.Show(ex.GetType().Name + " : " + ex.Message + Separator + stringX);
            }
            catch (Exception)
            {
                // Nothing further can be shown.
            }
        }
    }
}
