/*
 * Three static overloads forward an exception to MessageControl.ErrMsgX, passing an empty string
 * and false when the caller leaves out the text or the flag.
 */
using System;

using NameSpaceX;

namespace MessagePortalX
{
    public class ErrMsg 
    {
        public static void ErrMsgX(Exception ex)
        {
            MessageControl.ErrMsgX(ex, "", false);
        }

        public static void ErrMsgX(Exception ex, string stringX)
        {
            MessageControl.ErrMsgX(ex, stringX, false);
        }

        /// <summary>
        /// Only this overload lets the caller choose SupressCR; all three arguments go through
        /// unchanged.
        /// </summary>
        public static void ErrMsgX(Exception ex, string stringX, bool SupressCR)
        {
            MessageControl.ErrMsgX(ex, stringX, SupressCR);
        }
    }
}
