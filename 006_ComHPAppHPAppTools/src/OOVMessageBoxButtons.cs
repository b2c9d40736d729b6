namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// Specifies a combination of buttons to display on a OOVMessageBox.
    /// </summary>
    public enum OOVMessageBoxButtons
    {
        /// <summary>
        /// The message box shows an OK button. This is the default message box style.
        /// </summary>
        Ok, 
        /// <summary>
        /// The OOVMessageBox shows OK and Cancel buttons.
        /// </summary>
        OkCancel,
        /// <summary>
        /// The message box shows Yes and No buttons.
        /// </summary> 
        YesNo,
        /// <summary>
        /// The spellings Ok and OkCancel are also written OK and OKCancel.
        /// </summary>
        OK = Ok,
        OKCancel = OkCancel,
    }
}
