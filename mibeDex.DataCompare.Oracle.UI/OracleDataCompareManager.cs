/*
 * Runs each step of an Oracle data comparison on a BackgroundWorker and reports the result through
 * events keyed by a session id. The steps are building a comparer, pairing objects, comparing,
 * scripting, synchronizing and reading schemas. Each public method starts a worker and hands it a
 * ThreadData subclass as its argument. The DoWork handler calls a private method, catches any
 * exception into that object and returns the object as the result; the completion handler then
 * picks the success, failure or interrupted event from it. Compare and synchronization runs also
 * listen to the comparer's OperationInterrupted event until they complete, and all sessions share
 * the single instance and its one worker field.
 */
namespace mibeDex.DataCompare.Oracle.UI
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    using mibeDex.DataCompare.Core;
    using mibeDex.DataCompare.Oracle;
    using mibeDex.DataCompare.Oracle.UI;
    using mibeDex.DataCompare.Oracle.UI.DataOptions;
    using mibeDex.DataCompare.Oracle.UI.Workspace;
    using mibeDex.DataCompare.UI.Common;
    using mibeDex.DataCompare.UI.Common.DataOptions;
    using mibeDex.DataCompare.UI.Workspace;
    using mibeDex.Licensing.v4;

    /// <summary>
    /// Keeps no per-run values in fields apart from the worker; everything a run needs or produces
    /// travels in its ThreadData object.
    /// </summary>
    internal sealed class OracleDataCompareManager
    {
        /// <summary>
        /// One shared instance serves every session, so the worker below belongs to whichever step
        /// was started most recently.
        /// </summary>
        public static OracleDataCompareManager Instance = new OracleDataCompareManager();

        /// <summary>
        /// Each Start...Thread method replaces this before it queues work; the only reader is
        /// comparer_OperationInterrupted, which cancels through it.
        /// </summary>
        private BackgroundWorker bgWorker;

        #region events

        /// <summary>
        /// Each Starting event is raised on the calling thread just after its worker is queued, and
        /// the matching outcome events come from the RunWorkerCompleted handlers. Every args object
        /// carries the session id, which is how listeners tell sessions apart on this shared
        /// instance.
        /// </summary>
        public event EventHandler<SessionProgressEventArgs> CreateComparerStarting;

        /// <summary>
        /// Raised from inside CreateComparerThreadDoWork, so on the worker thread, as soon as the
        /// comparer exists and before pairing; if pairing then throws, CreateComparerFailed follows
        /// it.
        /// </summary>
        public event EventHandler<SessionComparerEventArgs> ComparerInitFinished;

        public event EventHandler<SessionComparerEventArgs> CreateComparerSucceeded;

        /// <summary>
        /// Raised when either building the comparer or the pairing that follows it in the same run
        /// throws.
        /// </summary>
        public event EventHandler<SessionExceptionEventArgs> CreateComparerFailed;

        public event EventHandler<SessionProgressEventArgs> PairEntitiesStarting;

        public event EventHandler<SessionProgressEventArgs> PairEntitiesSucceeded;

        public event EventHandler<SessionExceptionEventArgs> PairEntitiesFailed;

        public event EventHandler<SessionProgressEventArgs> CompareStarting;

        /// <summary>
        /// Raised only from CompareThreadWorkerCompleted, when the run's Cancelled flag is set and
        /// no exception was caught.
        /// </summary>
        public event EventHandler<SessionProgressEventArgs> CompareInterrupted;

        public event EventHandler<SessionProgressEventArgs> CompareSucceeded;

        public event EventHandler<SessionExceptionEventArgs> CompareFailed;

        public event EventHandler<SessionProgressEventArgs> ScriptStarting;

        /// <summary>
        /// Left and right scripting share ScriptStarting but report their outcomes on separate
        /// events, chosen by the run's leftTarget flag.
        /// </summary>
        public event EventHandler<SessionScriptContainerEventArgs> LeftDatabaseScriptSucceeded;

        public event EventHandler<SessionExceptionEventArgs> LeftDatabaseScriptFailed;

        public event EventHandler<SessionScriptContainerEventArgs> RightDatabaseScriptSucceeded;

        public event EventHandler<SessionExceptionEventArgs> RightDatabaseScriptFailed;

        /// <summary>
        /// Only the starting event is split by side; interruption, success and failure of either
        /// synchronization share the events below.
        /// </summary>
        public event EventHandler<SessionProgressEventArgs> LeftSynchronizationStarting;

        public event EventHandler<SessionProgressEventArgs> RightSynchronizationStarting;

        public event EventHandler<SessionProgressEventArgs> SynchronizationInterrupted;

        public event EventHandler<SessionProgressEventArgs> SynchronizationSucceeded;

        public event EventHandler<SessionExceptionEventArgs> SynchronizationFailed;

        public event EventHandler<SessionProgressEventArgs> SchemaReadStarting;

        /// <summary>
        /// Carries both collected Database objects, left then right, built with the caller's
        /// SchemaOptions.
        /// </summary>
        public event EventHandler<SessionDatabaseEventArgs> SchemaReadSucceeded;

        public event EventHandler<SessionExceptionEventArgs> SchemaReadFailed;

        #endregion

        #region private class ThreadData

        /// <summary>
        /// Per-run state that goes to the worker as its argument and comes back as its result, so
        /// the completion handler sees exactly what DoWork filled in. Compare runs use the base
        /// type alone, and the subclasses add each other step's inputs and outputs.
        /// </summary>
        private class ThreadData
        {
            /// <summary>
            /// Creation and schema-read data pass null here; creation fills it in on the worker,
            /// while schema reads leave it null.
            /// </summary>
            public OracleDataCompare Comparer;
            public Guid SessionId;

            /// <summary>
            /// Holds whatever DoWork caught; the completion handlers treat a non-null value as
            /// failure.
            /// </summary>
            public Exception Exception;

            /// <summary>
            /// Set only by comparer_OperationInterrupted of this run; completion handlers read it
            /// to tell an interruption from a success.
            /// </summary>
            public bool Cancelled;

            public ThreadData(OracleDataCompare comparer, Guid sessionId)
            {
                this.Comparer = comparer;
                this.SessionId = sessionId;
                // Cancelled keeps its default false; only the interruption handler below sets it.
                this.Exception = null;
            }

            /// <summary>
            /// Subscribed for the length of one compare or synchronization run, beside the
            /// manager's own handler, so an interruption marks only the run it belongs to.
            /// </summary>
            public void comparer_OperationInterrupted(object sender, EventArgs e)
            {
                this.Cancelled = true;
            }
        }

        /// <summary>
        /// Inputs for creation. The base Comparer starts null and the worker sets it, then pairs it
        /// in the same run.
        /// </summary>
        private class CreateComparerThreadData : ThreadData
        {
            public ServerStorage LeftServer;
            public string LeftSchema;
            public ServerStorage RightServer;
            public string RightSchema;
            public PairedObjectCollection PairedObjects;
            /// <summary>
            /// When non-null, its manual pairs and comparison options take precedence over
            /// PairedObjects and the default options in CreateComparerInternal.
            /// </summary>
            public SessionStorage Session;

            public CreateComparerThreadData(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, PairedObjectCollection pairedObjects, Guid sessionId, SessionStorage session) : 
                base(null, sessionId)
            {
                this.LeftServer = leftServer;
                this.LeftSchema = leftSchema;
                this.RightServer = rightServer;
                this.RightSchema = rightSchema;
                this.PairedObjects = pairedObjects;
                this.Session = session;
            }
        }

        private class PairThreadData : ThreadData
        {
            /// <summary>
            /// True makes pairing call CollectSchema on the comparer first; the creation path
            /// always passes true.
            /// </summary>
            public bool CollectSchema;

            public PairThreadData(OracleDataCompare comparer, Guid sessionId, bool collectSchema) : base(comparer, sessionId)
            {
                this.CollectSchema = collectSchema;
            }
        }

        /// <summary>
        /// Serves both script generation and synchronization, with leftTarget picking the side in
        /// both; only script generation fills scriptContainer.
        /// </summary>
        private class ScriptThreadData : ThreadData
        {
            public bool leftTarget;
            public ScriptContainer scriptContainer;

            public ScriptThreadData(OracleDataCompare comparer, bool leftTarget, Guid sessionId) : base(comparer, sessionId)
            {
                this.leftTarget = leftTarget;
            }
        }

        /// <summary>
        /// LeftDatabase and RightDatabase are the out targets of ReadSchemaInternal; they are
        /// written on the worker thread and reported only if no exception was caught.
        /// </summary>
        private class SchemaReadThreadData : ThreadData
        {
            public ServerStorage LeftServer;
            public string LeftSchema;
            public ServerStorage RightServer;
            public string RightSchema;
            public SchemaOptions SchemaOptions;
            public Database LeftDatabase;
            public Database RightDatabase;
            public SchemaReadThreadData(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, SchemaOptions schemaOptions, Guid sessionId) : base(null, sessionId)
            {
                this.LeftServer = leftServer;
                this.LeftSchema = leftSchema;
                this.RightServer = rightServer;
                this.RightSchema = rightSchema;
                this.SchemaOptions = schemaOptions;
                this.LeftDatabase = null;
                this.RightDatabase = null;
            }
        }
        #endregion

        #region definitions

        private delegate ScriptContainer GetSyncScriptDelegate(OracleDataCompare comparer);

        #endregion

        #region thread operations

        private void StartCreateComparerThread(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, PairedObjectCollection pairedObjects, Guid sessionId, SessionStorage session)
        {
            this.bgWorker = new BackgroundWorker();
            // Progress and cancellation are off because creation neither reports progress nor
            // listens for interruption; the handlers are attached before RunWorkerAsync so DoWork
            // is in place when the worker starts.
            this.bgWorker.WorkerReportsProgress = false;
            this.bgWorker.WorkerSupportsCancellation = false;

            CreateComparerThreadData data = new CreateComparerThreadData(leftServer, leftSchema, rightServer, rightSchema, pairedObjects, sessionId, session);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.CreateComparerThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CreateComparerThreadWorkerCompleted);
            this.bgWorker.RunWorkerAsync(data);

            // The starting event follows RunWorkerAsync, so the work may already be running when
            // listeners hear of it. In a UI caller the completion is posted back to the same
            // thread and cannot arrive before this event.
            OnCreateComparerStarting(sessionId);
        }

        /// <summary>
        /// Creation and the first pairing run together on the worker: the comparer is built,
        /// announced, and then paired with schema collection and the session's settings.
        /// </summary>
        private void CreateComparerThreadDoWork(object sender, DoWorkEventArgs e)
        {
            CreateComparerThreadData data = e.Argument as CreateComparerThreadData;

            try
            {
                // If creation throws, data.Comparer stays null. If pairing throws afterwards, the
                // comparer is kept but Exception is set as well.
                data.Comparer = this.CreateComparerInternal(data.LeftServer, data.LeftSchema, data.RightServer, data.RightSchema, data.PairedObjects, data.Session);
                this.OnComparerInitFinished(data.Comparer, data.SessionId);
                this.PairEntitiesInternal(data.Comparer, true, data.Session);
            }
            catch (Exception ex) {
                data.Exception = ex;
            }
            finally {
                // Every exception is caught and the result is set in finally, so
                // RunWorkerCompletedEventArgs.Error stays null and Result can be read; Result
                // would throw had the exception escaped DoWork.
                e.Result = data;
            }
        }

        /// <summary>
        /// Runs on the context captured when RunWorkerAsync was called. A comparer that was built
        /// but then failed to pair is reported as a failure, even though ComparerInitFinished has
        /// already handed it out.
        /// </summary>
        private void CreateComparerThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as CreateComparerThreadData;

            if(data.Comparer == null || data.Exception != null) {
                this.OnCreateComparerFailed(data.Exception, data.SessionId);
            }
            else {
                this.OnCreateComparerSucceeded(data.Comparer, data.SessionId);
            }
        }

        private void StartPairEntitiesThread(OracleDataCompare comparer, Guid sessionId, bool collectSchema)
        {
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            this.bgWorker.WorkerSupportsCancellation = false;

            PairThreadData data = new PairThreadData(comparer, sessionId, collectSchema);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.PairEntitiesThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.PairEntitiesThreadWorkerCompleted);
            this.bgWorker.RunWorkerAsync(data);

            this.OnPairEntitiesStarting(sessionId);
        }

        private void PairEntitiesThreadDoWork(object sender, DoWorkEventArgs e)
        {
            PairThreadData data = e.Argument as PairThreadData;

            try {
                // Called without a session, so the overload passes null for it.
                this.PairEntitiesInternal(data.Comparer, data.CollectSchema);
            }
            catch (Exception ex) {
                data.Exception = ex;
            }
            finally {
                e.Result = data;
            }
        }

        private void PairEntitiesThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as PairThreadData;
            // Pairing has no interruption wiring, so only failure or success is reported.
            if (data.Exception != null) {
                this.OnPairEntitiesFailed(data.Exception, data.SessionId);
            }
            else {
                this.OnPairEntitiesSucceeded(data.SessionId);
            }
        }

        private void StartCompareThread(OracleDataCompare comparer, Guid sessionId)
        {
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            // Cancellation is enabled so that comparer_OperationInterrupted may call CancelAsync
            // on this worker.
            this.bgWorker.WorkerSupportsCancellation = true;

            // The base ThreadData is enough because comparing needs only the comparer and the
            // session id.
            ThreadData data = new ThreadData(comparer, sessionId);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.CompareThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CompareThreadWorkerCompleted);
            // The manager's handler cancels the current worker, and this run's own handler records
            // Cancelled on its data; CompareThreadWorkerCompleted removes both.
            comparer.OperationInterrupted += new EventHandler(this.comparer_OperationInterrupted);
            comparer.OperationInterrupted += new EventHandler(data.comparer_OperationInterrupted);
            this.bgWorker.RunWorkerAsync(data);

            this.OnCompareStarting(sessionId);
        }

        private void CompareThreadDoWork(object sender, DoWorkEventArgs e)
        {
            ThreadData data = e.Argument as ThreadData;

            try {
                this.CompareInternal(data.Comparer);
            }
            catch (Exception ex) {
                data.Exception = ex;
            }
            finally {
                e.Result = data;
            }
        }

        private void CompareThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as ThreadData;
            // Removing a new delegate works because delegates with the same target and method
            // compare equal; without this the comparer would keep the manager and this run
            // subscribed across later runs.
            data.Comparer.OperationInterrupted -= new EventHandler(this.comparer_OperationInterrupted);
            data.Comparer.OperationInterrupted -= new EventHandler(data.comparer_OperationInterrupted);
            // Exception is checked before Cancelled, so an interrupted run that also threw reports
            // CompareFailed.
            if (data.Exception != null) {
                this.OnCompareFailed(data.Exception, data.SessionId);
            }
            else {
                if (data.Cancelled) {
                    this.OnCompareInterrupted(data.SessionId);
                }
                else {
                    this.OnCompareSucceeded(data.SessionId);
                }
            }
        }

        private void StartScriptThread(OracleDataCompare comparer, bool leftTarget, Guid sessionId)
        {
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            // Script generation has no interruption wiring and reports only success or failure.
            this.bgWorker.WorkerSupportsCancellation = false;

            ScriptThreadData data = new ScriptThreadData(comparer, leftTarget, sessionId);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.ScriptThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ScriptThreadWorkerCompleted);
            this.bgWorker.RunWorkerAsync(data);

            this.OnScriptStarting(sessionId);
        }

        private void ScriptThreadDoWork(object sender, DoWorkEventArgs e)
        {
            ScriptThreadData data = e.Argument as ScriptThreadData;

            try {
                // True calls GetLeftScript and false calls GetRightScript; the container is kept
                // on data for the completion handler.
                if (data.leftTarget) {
                    data.scriptContainer = this.GetScriptLeftDabases(data.Comparer);
                }
                else {
                    data.scriptContainer = this.GetScriptRightDabases(data.Comparer);
                }
            }
            catch (Exception ex) {
                data.Exception = ex;
            }
            finally {
                e.Result = data;
            }
        }

        private void ScriptThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as ScriptThreadData;

            // The side decides which pair of events fires, and the container is passed on only on
            // success.
            if (data.leftTarget) {
                if (data.Exception != null) {
                    this.OnLeftDatabaseScriptFailed(data.Exception, data.SessionId);
                }
                else {
                    this.OnLeftDatabaseScriptSucceeded(data.scriptContainer, data.SessionId);
                }
            }
            else {
                if (data.Exception != null) {
                    this.OnRightDatabaseScriptFailed(data.Exception, data.SessionId);
                }
                else {
                    this.OnRightDatabaseScriptSucceeded(data.scriptContainer, data.SessionId);
                }
            }
        }

        private void StartExecutionThread(OracleDataCompare comparer, bool syncleftDb, Guid sessionId)
        {
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            this.bgWorker.WorkerSupportsCancellation = true;

            // ScriptThreadData is reused here for its leftTarget flag; scriptContainer stays null
            // because synchronizing returns no script.
            ScriptThreadData data = new ScriptThreadData(comparer, syncleftDb, sessionId);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.ExecutionThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ExecutionThreadWorkerCompleted);
            // Wired like a compare run: the manager cancels the current worker and this run's data
            // records Cancelled, and ExecutionThreadWorkerCompleted removes both handlers.
            comparer.OperationInterrupted += new EventHandler(this.comparer_OperationInterrupted);
            comparer.OperationInterrupted += new EventHandler(data.comparer_OperationInterrupted);
            this.bgWorker.RunWorkerAsync(data);

            if (syncleftDb) {
                this.OnLeftSynchronizationStarting(sessionId);
            }
            else {
                this.OnRightSynchronizationStarting(sessionId);
            }
        }

        private void ExecutionThreadDoWork(object sender, DoWorkEventArgs e)
        {
            ScriptThreadData data = e.Argument as ScriptThreadData;

            try
            {
                if (data.leftTarget)
                {
                    this.ExecuteLeftDatabaseScript(data.Comparer);
                }
                else
                {
                    this.ExecuteRightDatabaseScript(data.Comparer);
                }
            }
            catch (Exception ex)
            {
                data.Exception = ex;
            }
            finally
            {
                e.Result = data;
            }
        }

        private void ExecutionThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as ScriptThreadData;
            data.Comparer.OperationInterrupted -= new EventHandler(this.comparer_OperationInterrupted);
            data.Comparer.OperationInterrupted -= new EventHandler(data.comparer_OperationInterrupted);
            // As with comparing, an exception outranks an interruption when the outcome is chosen.
            if (data.Exception != null) {
                this.OnSynchronizationFailed(data.Exception, data.SessionId);
            }
            else {
                if (data.Cancelled) {
                    this.OnSynchronizationInterrupted(data.SessionId);
                }
                else {
                    this.OnSynchronizationSucceeded(data.SessionId);
                }
            }
        }

        private void StartSchemaReadThread(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, SchemaOptions schemaOptions, Guid sessionId)
        {
            // Schema reading wires no interruption handler, because it has no comparer to raise
            // one.
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            this.bgWorker.WorkerSupportsCancellation = false;

            SchemaReadThreadData data = new SchemaReadThreadData(leftServer, leftSchema, rightServer, rightSchema, schemaOptions, sessionId);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.SchemaReadThreadDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SchemaReadThreadWorkerCompleted);
            this.bgWorker.RunWorkerAsync(data);

            OnSchemaReadStarting(sessionId);
        }

        private void SchemaReadThreadDoWork(object sender, DoWorkEventArgs e)
        {
            SchemaReadThreadData data = e.Argument as SchemaReadThreadData;

            try
            {
                // The out arguments write straight into the data fields, so anything
                // ReadSchemaInternal assigned before a throw stays on data; the completion handler
                // then reports only the exception.
                ReadSchemaInternal(data.LeftServer, data.LeftSchema, data.RightServer, data.RightSchema, data.SchemaOptions, out data.LeftDatabase, out data.RightDatabase);
            }
            catch (Exception ex)
            {
                data.Exception = ex;
            }
            finally
            {
                e.Result = data;
            }
        }

        private void SchemaReadThreadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var data = e.Result as SchemaReadThreadData;
            // Schema reads have no interruption wiring, so only failure or success is reported.
            if (data.Exception != null) {
                OnSchemaReadFailed(data.Exception, data.SessionId);
            }
            else {
                OnSchemaReadSucceeded(data.LeftDatabase, data.RightDatabase, data.SessionId);
            }
        }
        #endregion

        #region thread event raise methods

        /// <summary>
        /// Each raise method fires its event only when a handler is attached, with the manager as
        /// sender and fresh args holding the session id, and it runs on whatever thread calls it.
        /// </summary>
        private void OnCreateComparerStarting(Guid sessionId)
        {
            if (this.CreateComparerStarting != null) {
                this.CreateComparerStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        /// <summary>
        /// Called on the worker thread by CreateComparerThreadDoWork, unlike the other raise
        /// methods, which run on the starting thread or in completion handlers.
        /// </summary>
        private void OnComparerInitFinished(OracleDataCompare comparer, Guid sessionId)
        {
            if (this.ComparerInitFinished != null) {
                this.ComparerInitFinished(this, new SessionComparerEventArgs(comparer, sessionId));
            }
        }

        private void OnCreateComparerFailed(Exception ex, Guid sessionId)
        {
            if (this.CreateComparerFailed != null) {
                this.CreateComparerFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnCreateComparerSucceeded(OracleDataCompare comparer, Guid sessionId)
        {
            if (this.CreateComparerSucceeded != null) {
                this.CreateComparerSucceeded(this, new SessionComparerEventArgs(comparer, sessionId));
            }
        }

        private void OnPairEntitiesStarting(Guid sessionId)
        {
            if (this.PairEntitiesStarting != null) {
                this.PairEntitiesStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnPairEntitiesSucceeded(Guid sessionId)
        {
            if (this.PairEntitiesSucceeded != null) {
                this.PairEntitiesSucceeded(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnPairEntitiesFailed(Exception ex, Guid sessionId)
        {
            if (this.PairEntitiesFailed != null) {
                this.PairEntitiesFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnCompareStarting(Guid sessionId)
        {
            if (this.CompareStarting != null) {
                this.CompareStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnCompareInterrupted(Guid sessionId)
        {
            if (this.CompareInterrupted != null) {
                this.CompareInterrupted(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnCompareSucceeded(Guid sessionId)
        {
            if (this.CompareSucceeded != null) {
                this.CompareSucceeded(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnCompareFailed(Exception ex, Guid sessionId)
        {
            if (this.CompareFailed != null) {
                this.CompareFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnScriptStarting(Guid sessionId)
        {
            if (this.ScriptStarting != null) {
                this.ScriptStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnLeftDatabaseScriptSucceeded(ScriptContainer script, Guid sessionId)
        {
            if (this.LeftDatabaseScriptSucceeded != null) {
                this.LeftDatabaseScriptSucceeded(this, new SessionScriptContainerEventArgs(script, sessionId));
            }
        }

        private void OnLeftDatabaseScriptFailed(Exception ex, Guid sessionId)
        {
            if (this.LeftDatabaseScriptFailed != null) {
                this.LeftDatabaseScriptFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnRightDatabaseScriptSucceeded(ScriptContainer script, Guid sessionId)
        {
            if (this.RightDatabaseScriptSucceeded != null) {
                this.RightDatabaseScriptSucceeded(this, new SessionScriptContainerEventArgs(script, sessionId));
            }
        }

        private void OnRightDatabaseScriptFailed(Exception ex, Guid sessionId)
        {
            if (this.RightDatabaseScriptFailed != null) {
                this.RightDatabaseScriptFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnLeftSynchronizationStarting(Guid sessionId)
        {
            if (this.LeftSynchronizationStarting != null) {
                this.LeftSynchronizationStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnRightSynchronizationStarting(Guid sessionId)
        {
            if (this.RightSynchronizationStarting != null) {
                this.RightSynchronizationStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnSynchronizationInterrupted(Guid sessionId)
        {
            if (this.SynchronizationInterrupted != null) {
                this.SynchronizationInterrupted(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnSynchronizationSucceeded(Guid sessionId)
        {
            if (this.SynchronizationSucceeded != null) {
                this.SynchronizationSucceeded(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnSynchronizationFailed(Exception ex, Guid sessionId)
        {
            if (this.SynchronizationFailed != null) {
                this.SynchronizationFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        private void OnSchemaReadStarting(Guid sessionId)
        {
            if (this.SchemaReadStarting != null) {
                this.SchemaReadStarting(this, new SessionProgressEventArgs(sessionId));
            }
        }

        private void OnSchemaReadFailed(Exception ex, Guid sessionId)
        {
            if (this.SchemaReadFailed != null)
            {
                this.SchemaReadFailed(this, new SessionExceptionEventArgs(ex, sessionId));
            }
        }

        /// <summary>
        /// xDatabase is the left side and yDatabase the right, in the order
        /// SessionDatabaseEventArgs receives them.
        /// </summary>
        private void OnSchemaReadSucceeded(Database xDatabase, Database yDatabase, Guid sessionId)
        {
            if (this.SchemaReadSucceeded != null)
            {
                this.SchemaReadSucceeded(this, new SessionDatabaseEventArgs(xDatabase, yDatabase, sessionId));
            }
        }
        #endregion

        #region private constructor

        /// <summary>
        /// Private so that Instance is the only manager and every caller shares its events.
        /// </summary>
        private OracleDataCompareManager()
        {
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns at once; results arrive through CreateComparerStarting, ComparerInitFinished,
        /// then CreateComparerSucceeded or CreateComparerFailed. A non-null session overrides
        /// pairedObjects.
        /// </summary>
        public void CreateComparer(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, PairedObjectCollection pairedObjects, Guid sessionId, SessionStorage session)
        {
            this.StartCreateComparerThread(leftServer, leftSchema, rightServer, rightSchema, pairedObjects, sessionId, session);
        }

        /// <summary>
        /// Returns at once; the outcome comes through PairEntitiesStarting, then
        /// PairEntitiesSucceeded or PairEntitiesFailed. collectSchema true makes the comparer
        /// collect the schema before pairing.
        /// </summary>
        public void PairEntities(OracleDataCompare comparer, Guid sessionId, bool collectSchema)
        {
            this.StartPairEntitiesThread(comparer, sessionId, collectSchema);
        }

        /// <summary>
        /// Returns at once; after CompareStarting, exactly one of CompareSucceeded,
        /// CompareInterrupted or CompareFailed follows.
        /// </summary>
        public void StartCompare(OracleDataCompare comparer, Guid sessionId)
        {
            this.StartCompareThread(comparer, sessionId);
        }

        /// <summary>
        /// Both script methods go through StartScriptThread and differ only in the side flag; the
        /// script arrives in LeftDatabaseScriptSucceeded or RightDatabaseScriptSucceeded.
        /// </summary>
        public void GenerateLeftDatabaseScript(OracleDataCompare comparer, Guid sessionId)
        {
            this.StartScriptThread(comparer, true, sessionId);
        }

        public void GenerateRightDatabaseScript(OracleDataCompare comparer, Guid sessionId)
        {
            this.StartScriptThread(comparer, false, sessionId);
        }

        /// <summary>
        /// Both execute methods go through StartExecutionThread; they differ in the side flag and
        /// the starting event, and they share the synchronization outcome events.
        /// </summary>
        public void ExecuteLeftDatabaseScript(OracleDataCompare comparer, Guid sessionId)
        {
            this.StartExecutionThread(comparer, true, sessionId);
        }

        public void ExecuteRightDatabaseScript(OracleDataCompare comparer, Guid sessionId)
        {
            this.StartExecutionThread(comparer, false, sessionId);
        }

        /// <summary>
        /// Returns at once; the two collected databases arrive through SchemaReadSucceeded.
        /// </summary>
        public void ReadSchema(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, SchemaOptions schemaOptions, Guid sessionId)
        {
            this.StartSchemaReadThread(leftServer, leftSchema, rightServer, rightSchema, schemaOptions, sessionId);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds a comparer from two server connections in three steps. It sets the shared command
        /// timeout, takes the manual pairs and options from the session or from the arguments, and
        /// creates one database object per side.
        /// </summary>
        private OracleDataCompare CreateComparerInternal(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, PairedObjectCollection manuallyPairedObjects, SessionStorage session)
        {
            int leftTimeout;
            // A value that is null, empty, non-numeric or outside the int range fails TryParse and
            // falls back to the UI setting.
            if (!int.TryParse(leftServer.Connection.CommandTimeoutProperty.Value, out leftTimeout)) {
                leftTimeout = UISettings.Instance.CommandTimeout;
            }

            int rightTimeout;
            if (!int.TryParse(rightServer.Connection.CommandTimeoutProperty.Value, out rightTimeout)) {
                rightTimeout = UISettings.Instance.CommandTimeout;
            }

            // One timeout serves both sides, the larger one: with left "30", an unparsable right
            // and a UI setting of 60, the two values are 30 and 60, so the result is 60.
            int timeout = Math.Max(leftTimeout, rightTimeout);

            // This is assigned on the settings class itself, so each comparer creation overwrites
            // the value for anything that reads it afterwards.
            OracleInternalSettings.DEFAULT_COMMAND_TIMEOUT = timeout;

            PairedObjectCollection sessionPairedObjects;
            // With a session, the pairedObjects argument is ignored and the pairs come from
            // session.ManualPairs; an empty list becomes null, so nothing is added to the
            // comparer.
            if (session != null)
            {
                sessionPairedObjects = new PairedObjectCollection();
                foreach(ManualPairStorage pair in session.ManualPairs)
                {
                    sessionPairedObjects.Add(new PairedObject(pair.LeftSchema, pair.LeftName, pair.RightSchema, pair.RightName, pair.TableEntity));
                }
                if(sessionPairedObjects.Count == 0)
                {
                    sessionPairedObjects = null;
                }
            }
            else
            {
                // Without a session, the caller's collection is used as it is and may be null.
                sessionPairedObjects = manuallyPairedObjects;
            }

            {
                OracleDataCompareOptions options;

                // A session's options string is parsed when present; otherwise the defaults are
                // cloned so the comparer gets its own copy rather than the shared default
                // instance.
                if (session != null && !string.IsNullOrEmpty(session.ComparisonOptions))
                {
                    options = OracleDataOptionManager.CreateFromString(session.ComparisonOptions);
                }
                else
                {
                    options = OracleDataOptionManager.Default.Options.Clone();
                }

                // Each side gets a database object built from its own server storage; the schema
                // names go to the comparer and are not set on these objects here.
                OracleDatabase xdatabase = OracleWorkspace.Instance.CreateOracleDatabase(leftServer);
                OracleDatabase ydatabase = OracleWorkspace.Instance.CreateOracleDatabase(rightServer);

                OracleDataCompare comparer = new OracleDataCompare(xdatabase, leftSchema, ydatabase, rightSchema, options);
                if(sessionPairedObjects != null)
                {
                    comparer.ManuallyPairedObjects.AddRange(sessionPairedObjects);
                }
                return comparer;
            }
        }

        /// <summary>
        /// Overload for pairing outside creation, where there is no session to pass.
        /// </summary>
        private void PairEntitiesInternal(OracleDataCompare comparer, bool collectSchema)
        {
            this.PairEntitiesInternal(comparer, collectSchema, null);
        }

        /// <summary>
        /// Starts a new comparer session, then optionally collects the schema, then pairs entities,
        /// in that order and on the calling thread, which is always a worker here.
        /// </summary>
        private void PairEntitiesInternal(OracleDataCompare comparer, bool collectSchema, SessionStorage session)
        {
            comparer.StartNewSession();
            if (collectSchema)
            {
                comparer.CollectSchema();
            }
            try
            {
                if(session != null)
                {
                    int count = session.MappingRules.Count;
                }
            }
            catch(Exception)
            {

            }
            // Pairing runs last, after the new session and any schema collection.
            comparer.PairEntities();
        }

        /// <summary>
        /// A synchronous call made on the worker; an OperationInterrupted event the comparer raises
        /// during it is what marks the run as interrupted.
        /// </summary>
        private void CompareInternal(OracleDataCompare comparer)
        {
            comparer.CompareData();
        }

        /// <summary>
        /// Runs on the worker; ScriptThreadDoWork stores the returned container on
        /// ScriptThreadData.
        /// </summary>
        private ScriptContainer GetScriptLeftDabases(OracleDataCompare comparer)
        {
            return comparer.GetLeftScript();
        }

        private ScriptContainer GetScriptRightDabases(OracleDataCompare comparer)
        {
            return comparer.GetRightScript();
        }

        /// <summary>
        /// The synchronization calls return nothing, so only exceptions and the interruption flag
        /// shape the reported result.
        /// </summary>
        private void ExecuteLeftDatabaseScript(OracleDataCompare comparer)
        {
            comparer.SynchronizeLeftDatabase();
        }

        private void ExecuteRightDatabaseScript(OracleDataCompare comparer)
        {
            comparer.SynchronizeRightDatabase();
        }

        /// <summary>
        /// Builds and reads both sides with the same SchemaOptions instance, setting each side's
        /// preferred schema before its read.
        /// </summary>
        private void ReadSchemaInternal(ServerStorage leftServer, string leftSchema, ServerStorage rightServer, string rightSchema, SchemaOptions schemaOptions, out Database xDatabase, out Database yDatabase)
        {
            xDatabase = OracleWorkspace.Instance.CreateOracleDatabase(leftServer);
            xDatabase.Options = schemaOptions;
            (xDatabase as OracleDatabase).PreferredSchema = leftSchema;

            yDatabase = OracleWorkspace.Instance.CreateOracleDatabase(rightServer);
            yDatabase.Options = schemaOptions;
            (yDatabase as OracleDatabase).PreferredSchema = rightSchema;
            
            // Left is read before right; if the left read throws, the right one is never read and
            // the worker reports SchemaReadFailed.
            xDatabase.CollectSchema();
            yDatabase.CollectSchema();
        }

        #endregion

        #region private event handlers
        
        /// <summary>
        /// Raised by the comparer, possibly on the worker thread; the latest worker may belong to
        /// a step that does not accept cancellation.
        /// </summary>
        private void comparer_OperationInterrupted(object sender, EventArgs e)
        {
            // CancelAsync throws InvalidOperationException on a worker that does not support
            // cancellation, hence the check. It only sets CancellationPending, which none of the
            // DoWork methods here read, so ThreadData.Cancelled drives the Interrupted events
            // instead.
            if (this.bgWorker.WorkerSupportsCancellation) {
                this.bgWorker.CancelAsync();
            }
        }
        #endregion
    }
}
