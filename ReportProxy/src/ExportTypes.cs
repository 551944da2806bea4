namespace ReportProxy
{
    /// <summary>
    /// Types of exporting.
    /// </summary>
    public enum ExportTypes
    {
        /// <summary>
        /// pdf, rtf and doc share one options method in IExportSettings. xls and html each have
        /// their own.
        /// </summary>
        pdf,
        xls,
        rtf,
        doc,
        html
    }

    public enum UILanguage
    {
        NL,
        EN,
        FR
    }
}
