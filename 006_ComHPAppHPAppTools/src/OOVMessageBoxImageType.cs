namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// Specifies the icon that is displayed on the OOVMessageBox.
    /// </summary>
    public enum OOVMessageBoxImageType
    {
        /// <summary>
        /// The message box does not contain a symbol.
        /// </summary>
        None,

        /// <summary>
        /// The message box contains a symbol consisting of exclamation point in a triangle
        /// with a yelloe background. 
        /// </summary>
        Warning,

        /// <summary>
        /// The message box contains a symbol consisting of a white X in a circle with a red background. 
        /// </summary>
        Error,

        /// <summary>
        /// The OOVMessageBox contains a symbol consisting of a white X in a circle with a red background. 
        /// </summary>
        NotAllowed,

        /// <summary>
        /// The message box contains a symbol consisting of a question mark in a circle. 
        /// The question mark message icon is no longer recommended because users can 
        /// misinterpret the question mark message as help information rather than as 
        /// a query.
        /// </summary>
        Question,

        /// <summary>
        /// The message box contains a symbol consisting of a lowercase letter i in a circle. 
        /// </summary>
        Information,

        /// <summary>
        /// Other names of Warning.
        /// </summary>
        Exclamation = Warning,
        WARNING = Warning
    }
}
