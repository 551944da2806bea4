// Stand-in for Omnis Studio's side of IOmnisOutgoingWrapper: each $I_... procedure a component
// calls is answered from a file of name=value lines (a procedure with no line answers "", 0 or
// false), and every call is written to the log with the answer it got.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CalmeVia.CoreSystem.OmnisExternalComponents;

namespace OmnisHost
{
    public class AnswersWrapper : IOmnisOutgoingWrapper
    {
        private readonly Dictionary<string, string> _answers = new Dictionary<string, string>();
        private readonly TextWriter _log;

        public AnswersWrapper(string answersFile, TextWriter log)
        {
            _log = log;
            foreach (string line in File.ReadAllLines(answersFile))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    _answers[line.Substring(0, equals).Trim()] = line.Substring(equals + 1);
                }
            }
        }

        /// <summary>Every call in order, as "kind name -> answer".</summary>
        public List<string> Calls { get; } = new List<string>();

        private T Answer<T>(string kind, string procName, Func<string, T> convert)
        {
            string text;
            _answers.TryGetValue(procName, out text);
            T answer = convert(text);
            string call = kind + " " + procName + " -> " + Convert.ToString(answer, CultureInfo.InvariantCulture);
            Calls.Add(call);
            _log.WriteLine(call);
            return answer;
        }

        public void CallOmnisProc(string procName) => Answer("Proc", procName, text => string.Empty);

        public string CallOmnisStrProc(string procName) => Answer("Str", procName, text => text ?? string.Empty);

        public int CallOmnisIntProc(string procName) =>
            Answer("Int", procName, text => string.IsNullOrEmpty(text) ? 0 : int.Parse(text, CultureInfo.InvariantCulture));

        public bool CallOmisBoolProc(string procName) =>
            Answer("Bool", procName, text => text != null && (text.Trim() == "1" || text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)));

        public double CallOmnisDblProc(string procName) =>
            Answer("Dbl", procName, text => string.IsNullOrEmpty(text) ? 0d : double.Parse(text, CultureInfo.InvariantCulture));
    }
}
