/*
 * Two-digit text codes for errors raised by the FrameworkUI assembly.
 */
using System;

namespace Com.HP.FrameworkUI
{
    public struct IFrameworkUI_ErrorConstants
    {
        public static readonly String Non_Error_Event = "01";
        public static readonly String HTML_Template_Missing = "02";
    }
}
