namespace ReportProxy
{
    /// <summary>
    /// One value given to a report parameter: a discrete value or a range.
    /// </summary>
    public abstract class Value
    {
        /// <summary>
        /// The value as the parameters window lists it.
        /// </summary>
        public abstract string DisplayName { get; }
    }
}
