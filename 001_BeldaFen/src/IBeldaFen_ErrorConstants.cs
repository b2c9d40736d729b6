/*
 * Defines six two-digit error codes, "01" through "06", as static readonly strings on a struct.
 * They are read through the type name and are never instantiated.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using Com.HP.HPXML;
using Com.HP.HPXML.Mapper;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;

namespace BeldaFen
{
    public struct IBeldaFen_ErrorConstants
    {
        public static readonly String Non_Error_Event = "01";
        public static readonly String Save_Settings_Error = "02";
        public static readonly String Restore_Settings_Error = "03";
        public static readonly String Animations_Object_Serialization_Error = "04";
        public static readonly String Implement_ISetXmlElements_Error = "05";
        public static readonly String Activate_Instance_Error = "06";

    }
}
