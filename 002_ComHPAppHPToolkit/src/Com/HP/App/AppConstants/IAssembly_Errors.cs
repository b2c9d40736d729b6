using System;

namespace Com.HP.App.AppConstants
{
    /// <summary>
    /// Assembly numbers that lead every error code; with the two-digit error number of each
    /// assembly they give a code such as "1201".
    /// </summary>
    public struct IAssembly_Errors
    {
        public static readonly String HPAppTools_ErrorVer = "10";
        public static readonly String FrameworkUI_ErrorVer = "12";
    }
}
