/*
 * Holds one range parameter value: a name, start and end strings, and four flags that say whether
 * each end is inclusive or unbounded. It derives from Value, so it can sit in the same parameter
 * list as discrete values. DisplayName renders the range in interval notation.
 * ReportSettings.addRangeParameter builds these through the seven-argument constructor, which
 * copies each argument into its field unchanged.
 */
using CrystalDecisions.CrystalReports.Engine;


namespace ReportProxy
{
    public class ParameterRange :Value
    {
        private string name;
        private string start;
        private string end;
        private bool includeStart;
        private bool includeEnd;
        private bool noLowerBound;
        private bool noUpperBound;

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string Start
        {
            set { start = value; }
            get { return start; }
        }

        public string End
        {
            set { end = value; }
            get { return end; }
        }

        public bool IncludeStart
        {
            set { includeStart = value; }
            get { return includeStart; }
        }

        public bool IncludeEnd
        {
            set { includeEnd = value; }
            get { return includeEnd; }
        }

        public bool NoLowerBound
        {
            set { noLowerBound = value; }
            get { return noLowerBound; }
        }

        public bool NoUpperBound
        {
            set { noUpperBound = value; }
            get { return noUpperBound; }
        }

		public override string DisplayName
		{
			get {
				string s = "";
				// An open lower end takes precedence over IncludeStart and drops the start value.
				// With start "1", end "9" and both ends inclusive the result is "[1..9]". With
				// noLowerBound also true it is "(..9]". With includeStart false it is "(1..9]".
				if (includeStart && !noLowerBound) s += "[" + start + "..";
                else if (noLowerBound) s += "(..";
                else s+="(" + start + "..";
				
				// The upper end mirrors the lower one: noUpperBound drops the end value, so "1" to
				// "9" with the start inclusive becomes "[1..)".
				if (includeEnd && !noUpperBound) s +=end+ "]";
                else if (noUpperBound) s +=")";
                else s+= end+ ")";
				
				return s;
			}
		}

        /// <summary>
        /// Leaves every string null and every flag false until the properties are set.
        /// </summary>
        public ParameterRange(){}

        public ParameterRange (string parameterName, string parameterStart, string parameterEnd,
                                bool parameterIncludeStart, bool parameterIncludeEnd,
                                bool parameterNoLowerBound, bool parameterNoUpperBound){
            this.name = parameterName;
            this.start = parameterStart;
            this.end = parameterEnd;
            this.includeStart = parameterIncludeStart;
            this.includeEnd = parameterIncludeEnd;
            this.noLowerBound = parameterNoLowerBound;
            this.noUpperBound = parameterNoUpperBound;
        }
    }
}
