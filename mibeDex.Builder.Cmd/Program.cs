/*
 * Entry point of the command-line builder. Main registers the license store, parses the arguments
 * and passes them to ConsumeParams, which either prints usage, reports a missing config file or
 * calls BuildPackage. BuildPackage opens a log, loads the builder context from the XML file and
 * runs SnapshotBuilder, whose progress events reach OnSnapshotBuilderEvent. The static log writer
 * and quiet flag are shared between BuildPackage and that handler, so both are set before Build
 * runs.
 */
using System;
using System.Configuration;
using mibeDex.Builder.Core;
using mibeDex.Licensing.SqlServer;
using mibeDex.telneLio;

namespace mibeDex.Builder.Cmd {
    internal class Program {

        /// <summary>
        /// Set only while BuildPackage runs; the event handler skips logging whenever it is null.
        /// </summary>
        private static LogWriter opLog = null;
        private static bool quiet = false;

        static void Main( string[] args ) {
            // Comes before parsing because the usage text reads the license status from this store
            // instance.
            SqlLicenseStore.CreateInstance( new SqlBuilderProduct(),
                                            @"mibeDex Software\mibeDex Builder\License\" );

            ConsumeParams( Param.GetParameters( args ) );
        }

        private static void ConsumeParams( ParamCollection parameters ) {
            if ( parameters.Count == 0 ) {
                Console.Write( Param.PrintParameters() );
                return;
            }
            // Help takes precedence over every other argument, including a config file.
            if ( parameters.ContainsHelpParam() ) {
                Console.Write( Param.PrintParameters() );
                return;
            }
            // Read before any message is printed, so the config file errors below are also
            // suppressed in quiet mode.
            quiet = parameters.ContainsQuietParam();
            var pConfig = parameters.GetConfigFileParam();
            // Null when the arguments held only switches, for example just "/q".
            if ( pConfig == null ) {
                if ( !quiet ) {
                    Console.WriteLine( "The xml config file has not been specified." );
                }
                return;
            }
            if ( !FileHelper.FileExists( pConfig.ParamValue ) ) {
                if ( !quiet ) {
                    Console.WriteLine( "The xml config file could not be found." );
                }
                return;
            }
            BuildPackage( pConfig.ParamValue );
        }

        private static void BuildPackage( string xmlFile ) {
            opLog = null;
            try {
                string logFile;
                // The LogFile app setting overrides the default path; both forms go through macro
                // expansion, so a configured path may use $TempFolder$ as well.
                if ( String.IsNullOrEmpty( ConfigurationManager.AppSettings[ "LogFile" ] ) ) {
                    logFile = @"$TempFolder$Builder.log";
                }
                else {
                    logFile = ConfigurationManager.AppSettings[ "LogFile" ];
                }
                logFile = FileHelper.ParseFilenameMacros( logFile );
                // Removing the previous log means each log holds only its own run.
                if ( FileHelper.FileExists( logFile ) ) {
                    FileHelper.DeleteFile( logFile );
                }
                opLog = new LogWriter( logFile, EncodingType.Utf8, true );
                var context = BuilderContext.CreateFromXml( xmlFile );
                var builder = new SnapshotBuilder( context );
                // Subscribed before Build so every progress message is shown and logged.
                builder.SnapshotBuilderEvent += OnSnapshotBuilderEvent;
                builder.Build();
                if ( !quiet ) {
                    Console.WriteLine( String.Format( "\nThe executable has been successfully generated and saved as: {0} {1}.", Environment.NewLine, context.Preferences.OutputName ) );
                }
                return;
            }
            catch ( SchemaDataException sex ) {
                if ( !quiet ) {
                    Console.WriteLine( sex.ToString() );
                }
                // A failure while logging is swallowed so it cannot replace the exception being
                // reported.
                try {
                    if ( opLog != null ) {
                        opLog.WriteLine( sex.ToString() );
                    }
                }
                catch ( Exception ) { }
                return;
            }
            catch ( BuilderOperationException boex ) {
                if ( !quiet ) {
                    Console.WriteLine( boex.ToString() );
                }
                try {
                    if ( opLog != null ) {
                        opLog.WriteLine( boex.ToString() );
                    }
                }
                catch ( Exception ) { }
                return;
            }
            catch ( Exception ex ) {
                if ( !quiet ) {
                    Console.WriteLine( ex.Message );
                }
                try {
                    if ( opLog != null ) {
                        opLog.WriteLine( ex.ToString() );
                    }
                }
                catch ( Exception ) { }
                return;
            }
            finally {
                // Closed and cleared whatever the outcome, leaving opLog null again so the handler
                // stops logging.
                try {
                    if ( opLog != null ) {
                        opLog.Close();
                    }
                    opLog = null;
                }
                catch ( Exception ) { }
            }
        }

        private static void OnSnapshotBuilderEvent( object sender,
                                                    SnapshotBuilderEventArgs e ) {
            // Console output depends on the quiet flag, while logging depends only on whether a
            // log is open.
            if ( !quiet ) {
                Console.WriteLine( e.Message );
            }
            try {
                if ( opLog != null ) {
                    opLog.WriteLine( e.Message );
                }
            }
            catch ( Exception ) { }
        }
    }

}
