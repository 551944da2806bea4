namespace ReportProxy
{
    /// <summary>
    /// Holds one discrete parameter value, kept as the string given; "NULL" or "null" stands for
    /// a null value.
    /// </summary>
    public class ParameterDiscrete : Value
    {
        private string name;
        private string values;

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string Values
        {
            set { values = value; }
            get { return values; }
        }

        public override string DisplayName
        {
            get { return values; }
        }

        public ParameterDiscrete() { }

        public ParameterDiscrete(string parameterName, string parameterValue)
        {
            this.name = parameterName;
            this.values = parameterValue;
        }
    }
}
