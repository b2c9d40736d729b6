/*
 * Holds seventeen codes, "01" through "17", each unique and in order. They are static readonly
 * strings on a struct, so they are read at run time and never instantiated per value. A new code
 * should take the next two-digit number, "18", so the codes stay distinct and keep two digits.
 */
using System;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Error numbers of this assembly; after IAssembly_Errors.HPAppTools_ErrorVer they make the
	/// logged error code. Codes are two-digit strings compared as text.
	/// </summary>
	public struct IHPAppTools_ErrorConstants
	{
		public static readonly String Read_Key_Value_File_Error = "01";
		public static readonly String GetHostByName_Error = "02";
		public static readonly String MachineName_Error = "03";
		public static readonly String ComputerName_Error = "04";
		public static readonly String HomeFolderPath_Error = "05";
		public static readonly String postDataToURL_Error = "06";
		public static readonly String saveXMLTreeToAFile_File_Not_Found_Error = "07";
		public static readonly String saveXMLTreeToAFile_IO_Error = "08";
		public static readonly String Could_Not_Read_File_Error = "09";
		public static readonly String Could_Not_Launch_Native_App = "10";
		public static readonly String Draw_Data_Grid_Row_Error = "11";
		public static readonly String Draw_Data_Grid_Error = "12";
		public static readonly String Error_Log_Cannot_Be_Written = "13";
		public static readonly String ListView_Error = "14";
		public static readonly String ListView_Row_Error = "15";
		/// <summary>
		/// The last two codes cover the view processor: a page class type error and a page class
		/// that could not be instantiated.
		/// </summary>
		public static readonly String View_Processor_Class_Type_Error = "16";
		public static readonly String View_Processor_No_Instance_Error = "17";
	}
}
