using System.Text.RegularExpressions;

namespace mibeDex.Profiler.SDK
{
    internal class RegExFilter
    {
        private Regex expression;

        private string value;

        private EventColumn column;

        internal RegExFilter(string value, EventColumn column)
        {
            this.value = value;
            this.column = column;
        }

        /// <summary>
        /// The Regex is built on first access and then reused; an invalid pattern throws from that
        /// first read of Expression, not from the constructor.
        /// </summary>
        internal Regex Expression
        {
            get
            {
                if (expression == null)
                    CreateRegEx();

                return expression;
            }
        }

        internal string Value
        {
            get
            {
                return value;
            }
        }

        internal EventColumn Column
        {
            get
            {
                return column;
            }
        }

        private void CreateRegEx()
        {
            expression = new Regex(value, RegexOptions.Compiled);
        }
    }
}
