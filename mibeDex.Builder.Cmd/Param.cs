/*
 * Base for command-line parameters, plus the parser that turns raw arguments into them.
 * GetParameters classifies each argument as help, quiet or config file, and ParamCollection then
 * queries the result through Equals and the short-name indexer. PrintParameters builds the usage
 * screen and heads it with a license status read from the SqlLicenseStore instance that
 * Program.Main creates before parsing.
 */
using System;
using System.Text;
using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;

namespace mibeDex.Builder.Cmd {
    public abstract class Param : IEquatable<Param> {

        #region Variables

        protected string shortName;
        protected string longName;
        protected string paramValue;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Used by ConfigFileParam, which leaves both names empty; ParamCollection relies on that
        /// empty short name to find the config file entry.
        /// </summary>
        protected Param()
            : this( String.Empty,
                    String.Empty ) {
        }

        protected Param( string shortName,
                         string longName ) {
            this.shortName = shortName;
            this.longName = longName;
            this.paramValue = String.Empty;
        }

        #endregion Constructors

        #region Properties

        public string ShortName {
            get {
                return shortName;
            }
            set {
                shortName = value;
            }
        }

        public string LongName {
            get {
                return longName;
            }
            set {
                longName = value;
            }
        }

        public string ParamValue {
            get {
                return paramValue;
            }
            set {
                paramValue = value;
            }
        }

        #endregion Properties

        #region Methods

        public abstract bool Validate();

        /// <summary>
        /// Equality rests on the short name alone, ignoring case and the value. Collection.Contains
        /// uses this IEquatable implementation through the default comparer, so a newly built
        /// instance can find a help or quiet switch.
        /// </summary>
        public bool Equals( Param other ) {
            if ( other == null ) {
                return false;
            }
            return ( String.Compare( shortName, other.ShortName, StringComparison.OrdinalIgnoreCase ) == 0 );
        }

        /// <summary>
        /// Arguments are matched in order, ignoring case, against the help and quiet switch
        /// spellings; anything else becomes a config file entry. For example, {"cfg.xml", "/Q"}
        /// yields a ConfigFileParam holding "cfg.xml" followed by a QuietParam. Several
        /// unrecognised arguments yield several config entries, and the collection lookup returns
        /// the first. Null or empty input gives an empty collection, which Program answers with the
        /// usage text.
        /// </summary>
        public static ParamCollection GetParameters( String[] args ) {
            var result = new ParamCollection();
            if ( args == null || args.Length == 0 ) {
                return result;
            }
            foreach ( string par in args ) {
                if ( ( String.Compare( par, HelpParam.HELP_PARAM_SHORT, StringComparison.OrdinalIgnoreCase ) == 0 )
                    || ( String.Compare( par, HelpParam.HELP_PARAM_LONG, StringComparison.OrdinalIgnoreCase ) == 0 ) ) {
                    result.Add( new HelpParam() );
                    // Skipping ahead keeps a recognised switch from also being added as a config
                    // file entry.
                    continue;
                }
                if ( ( String.Compare( par, QuietParam.QUIET_PARAM_SHORT, StringComparison.OrdinalIgnoreCase ) == 0 )
                    || ( String.Compare( par, QuietParam.QUIET_PARAM_LONG, StringComparison.OrdinalIgnoreCase ) == 0 ) ) {
                    result.Add( new QuietParam() );
                    continue;
                }
                result.Add( new ConfigFileParam( par ) );
            }
            return result;
        }

        /// <summary>
        /// The layout is built from the switch constants and each class's Print text, so a renamed
        /// switch appears here without further edits.
        /// </summary>
        public static string PrintParameters() {
            var sb = new StringBuilder();
            var asmInfo = new AssemblyInfo();
            string licstatus;
            // Checked in this order: a full license wins over a trial, and anything that is
            // neither is reported as expired.
            if ( SqlLicenseStore.Instance.IsProductLicensed( false ) ) {
                licstatus = "licensed";
            }
            else if ( SqlLicenseStore.Instance.InTrial() ) {
                licstatus = "trial";
            }
            else {
                licstatus = "expired";
            }
            sb.AppendFormat( "{0}, {1}, version {2}{3}{4}",
                asmInfo.Title,
                licstatus,
                asmInfo.Version,
                Environment.NewLine,
                asmInfo.Copyright );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( "Usage:" );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.AppendFormat( "mibeDex.Builder.Cmd <config.xml> [{0} {1}] [{2} {3}]",
                             QuietParam.QUIET_PARAM_SHORT,
                             QuietParam.QUIET_PARAM_LONG,
                             HelpParam.HELP_PARAM_SHORT,
                             HelpParam.HELP_PARAM_LONG );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( ConfigFileParam.Print() );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( QuietParam.Print() );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( HelpParam.Print() );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( "Example" );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( "The following command generates an executable package using the settings in the specified file config.xml:" );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            sb.Append( "mibeDex.Builder.Cmd \"c:\\builder\\config.xml\"" );
            sb.Append( Environment.NewLine );
            sb.Append( Environment.NewLine );
            return sb.ToString();
        }

        #endregion Methods

    }

}
