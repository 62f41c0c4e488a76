/*
 * Keeps the Oracle comparison options in the shared option manager and converts them to and from a
 * comma-separated string. CreateInstance parses a stored string with CreateFromString and
 * publishes the result through the static Default field. SerializeOptionsToString writes the
 * string back, and only the base option fields go into it. Parsing returns DefaultOptions on empty
 * input, on too few fields or after any exception, and it reports the exception to both the error
 * log and UIMessageDispatcher.Instance.
 */
using System;
using System.Text;
using System.IO;
using mibeDex.DataCompare.UI.Common.DataOptions;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI.DataOptions
{
    internal sealed class OracleDataOptionManager : DataOptionManager
    {
        /// <summary>
        /// Stays null until CreateInstance runs, and each later CreateInstance call replaces it.
        /// </summary>
        public static OracleDataOptionManager Default;


        /// <summary>
        /// The fewest comma-separated fields a string may have before it is parsed; a string with
        /// 14 fields returns the defaults unchanged.
        /// </summary>
        private const int OPTION_COUNT = 15;


        public OracleDataOptionManager(OracleDataCompareOptions options)
            : base(options)
        {

        }

        // ----------------------
        //Abstract stuff -- Custom options
        protected override System.IO.Stream GetCustomOptionsResourceStream()
        {
            // Returns null because no custom option definitions are supplied.
            return null;
        }

        protected override IDataOptionControl CreateCustomOptionType(string typeName)
        {
            return null;
        }

        // ----------------------
        protected override void ResetOptionsToDefault()
        {
            // Resets by assigning DefaultOptions to the field instead of changing the current
            // object one value at a time.
            this.options = OracleDataCompareOptions.DefaultOptions;
        }

        public static String ConvertToString(OracleDataCompareOptions dataOptions)
        {
            // Only the base options are written; nothing Oracle-specific is appended after them.
            StringBuilder strb = new StringBuilder(ConvertBaseOptionsToString(dataOptions));
            return strb.ToString();
        }

        public static OracleDataCompareOptions CreateFromString(String optionString)
        {
            // The base parser fills this object in place, so any field it does not set keeps its
            // default.
            OracleDataCompareOptions options = OracleDataCompareOptions.DefaultOptions;

            if (String.IsNullOrEmpty(optionString))
            {
                return options;
            }
            try
            {
                String[] opts = optionString.Split(',');

                // For example, "a,b" splits into 2 fields, which is fewer than 15, so the defaults
                // come back.
                if (opts == null || opts.Length < OPTION_COUNT)
                {
                    return options;
                }

                //Load base options
                DataOptionManager.CreateBaseOptionsFromString(options, opts);

                return options;
            }
            catch (Exception exc)
            {
                // The same formatted text, with a line break followed by the exception message,
                // goes to the log and to the output writer.
                OracleErrorLog.Instance.Write(String.Format(TextResource.LOADING_DATA_OPTIONS_FAILED, Environment.NewLine, exc.Message));
                UIMessageDispatcher.Instance.WriteLine(String.Format(TextResource.LOADING_DATA_OPTIONS_FAILED, Environment.NewLine, exc.Message));
            }
            // Reached only when the parse has thrown.
            return OracleDataCompareOptions.DefaultOptions;
        }

        public static void CreateInstance(String optionString)
        {
            OracleDataCompareOptions options = OracleDataOptionManager.CreateFromString(optionString);

            OracleDataOptionManager.Default = new OracleDataOptionManager(options);
        }


        // ------------------------------------------
        //  Parse/serialize logic
        // ------------------------------------------
        public override String SerializeOptionsToString()
        {
            return OracleDataOptionManager.ConvertToString(this.options as OracleDataCompareOptions);
        }

       // ------------------------------------------
        public OracleDataCompareOptions Options
        {
            // Gives null when the held options are not OracleDataCompareOptions, because of the
            // "as" cast.
            get { return this.options as OracleDataCompareOptions; }
            set { this.options = value; }
        }
    }
}
