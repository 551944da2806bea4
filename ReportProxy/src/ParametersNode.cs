using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace ReportProxy
{
    /// <summary>
    /// A report parameter in the parameters window's tree, with the values given to it there.
    /// </summary>
    public class ParametersNode : System.Windows.Forms.TreeNode
    {
        private ParameterField parameter;
        private List<Value> parameterValues = new List<Value>();
        private bool isChanged;

        public ParameterField Parameter
        {
            set { parameter = value; }
        }

        /// <summary>
        /// Shows the parameter's name, which the values given to it carry as theirs.
        /// </summary>
        public void setNode()
        {
            Text = parameter.Name;
        }

        public int Number
        {
            get { return parameterValues.Count; }
        }

        /// <summary>
        /// The value type's name, such as "NumberParameter" or "DateParameter".
        /// </summary>
        public string KindOfType
        {
            get { return parameter.ParameterValueType.ToString(); }
        }

        /// <summary>
        /// "DiscreteValue", "RangeValue" or "DiscreteAndRangeValue".
        /// </summary>
        public string TypeParameter
        {
            get { return parameter.DiscreteOrRangeKind.ToString(); }
        }

        public bool MultipleValues
        {
            get { return parameter.EnableAllowMultipleValue; }
        }

        public bool IsChanged
        {
            get { return isChanged; }
            set { isChanged = value; }
        }

        public Value this[int index]
        {
            get { return parameterValues[index]; }
        }

        public List<Value> ParameterValues
        {
            get { return parameterValues; }
        }

        public void AddValue(Value value)
        {
            parameterValues.Add(value);
        }

        public void DeleteValue(int index)
        {
            parameterValues.RemoveAt(index);
        }

        public void DeleteAll()
        {
            parameterValues.Clear();
        }
    }
}
