/*
 * Maps each data-access entity type to an integer priority and to an empty typed DataTable, and
 * exposes both maps through the ISessionManagerProvider interface. The constructor fills both
 * dictionaries once, and the two getters return those same dictionary instances. A caller that
 * adds or removes entries therefore changes what every later caller of this provider sees. Both
 * maps hold the same 36 types.
 */
using System;
using System.Collections.Generic;

using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK {
    /// <summary>
    /// Has no behaviour beyond construction. Any new entity type needs an entry in both
    /// dictionaries so that the two maps keep the same set of keys.
    /// </summary>
    public class SessionManagerProvider : Ixrovia.Business.ISessionManagerProvider {
        /// <summary>
        /// Keyed by entity type. The values are sparse and grouped in hundreds (0–5, 100–105,
        /// 200–205, 300–314, 400–402), so a value only carries meaning when compared with other
        /// types' values.
        /// </summary>
        private Dictionary<Type, int> typePriorities = new Dictionary<Type, int>();
        /// <summary>
        /// Each value is a fresh, empty instance of a generated typed DataTable, created per
        /// provider instance. Here it is held on its own rather than added to any DataSet object.
        /// </summary>
        private Dictionary<Type, System.Data.DataTable> tables = new Dictionary<Type, System.Data.DataTable>();

        public SessionManagerProvider() {
            // Dictionary.Add throws ArgumentException on a repeated key, so listing a type twice
            // makes the constructor fail; each type may appear only once.
            typePriorities.Add(typeof(Profiler), 0);
            typePriorities.Add(typeof(Group), 1);
            typePriorities.Add(typeof(Trace), 2);
            typePriorities.Add(typeof(EventColumn), 3);
            typePriorities.Add(typeof(SqlEventCategory), 4);
            typePriorities.Add(typeof(ApplicationSettings), 5);
            typePriorities.Add(typeof(User), 100);
            typePriorities.Add(typeof(EventCategory), 101);
            typePriorities.Add(typeof(SqlServerVersion), 102);
            typePriorities.Add(typeof(TraceSchedule), 103);
            typePriorities.Add(typeof(ObjectType), 104);
            typePriorities.Add(typeof(SqlEvent), 105);
            typePriorities.Add(typeof(EventDefinition), 200);
            typePriorities.Add(typeof(SqlServer), 201);
            typePriorities.Add(typeof(EventColumnOperator), 202);
            typePriorities.Add(typeof(SqlEventColumn), 203);
            typePriorities.Add(typeof(TraceFilter), 204);
            typePriorities.Add(typeof(QueryTemplate), 205);
            typePriorities.Add(typeof(Database), 300);
            typePriorities.Add(typeof(RawTraceData), 301);
            typePriorities.Add(typeof(EventDefinitionColumn), 302);
            typePriorities.Add(typeof(EventDefinitionObjectType), 303);
            typePriorities.Add(typeof(EventDefinitionSqlEvent), 304);
            typePriorities.Add(typeof(SqlServerVersionColumn), 305);
            typePriorities.Add(typeof(SqlServerVersionEvent), 306);
            typePriorities.Add(typeof(SqlServerVersionEventCategory), 307);
            typePriorities.Add(typeof(SqlServerVersionObjectType), 308);
            typePriorities.Add(typeof(TraceEvent), 309);
            typePriorities.Add(typeof(TraceSqlServer), 310);
            typePriorities.Add(typeof(TraceFilterItem), 311);

            // These three types continue the 300 band after TraceFilterItem (311), taking 312 to
            // 314.
            typePriorities.Add(typeof(EventDefinitionFilter), 312);
            typePriorities.Add(typeof(SqlTrace), 313);
            typePriorities.Add(typeof(TemplateParameter), 314);

            // The 400 band holds the highest priorities, so these three types sort after every
            // other type when priorities are compared.
            typePriorities.Add(typeof(TraceDatabase), 400);
            typePriorities.Add(typeof(TraceEventColumn), 401);
            typePriorities.Add(typeof(EventDefinitionFilterItem), 402);

            // Insertion order here differs from the priority list above. A Dictionary's
            // enumeration order is not a contract, so this order carries no meaning.
            tables.Add(typeof(ApplicationSettings), new ProfilerDataSet.ApplicationSettingsDataTable());
            tables.Add(typeof(Profiler), new ProfilerDataSet.ProfilerDataTable());
            tables.Add(typeof(Group), new ProfilerDataSet.GroupsDataTable());
            // Tables come from four generated DataSets (ProfilerDataSet, TraceDataSet,
            // EventDefinitionDataSet, QueryTemplateDataSet). The choice is made per entity, so
            // neighbouring entities can map to different DataSets.
            tables.Add(typeof(Trace), new TraceDataSet.TracesDataTable());
            tables.Add(typeof(EventColumn), new EventDefinitionDataSet.EventColumnsDataTable());
            tables.Add(typeof(SqlEventCategory), new EventDefinitionDataSet.SqlEventCategoriesDataTable());
            tables.Add(typeof(User), new ProfilerDataSet.UsersDataTable());
            // The table class name does not always match the entity name: EventCategory maps to
            // ProfilerEventCategoriesDataTable, and TraceEvent maps to
            // TraceProfilerEventsDataTable.
            tables.Add(typeof(EventCategory), new ProfilerDataSet.ProfilerEventCategoriesDataTable());
            tables.Add(typeof(SqlServerVersion), new ProfilerDataSet.SqlServerVersionsDataTable());
            tables.Add(typeof(TraceSchedule), new TraceDataSet.TraceSchedulesDataTable());
            tables.Add(typeof(ObjectType), new EventDefinitionDataSet.ObjectTypesDataTable());
            tables.Add(typeof(SqlEvent), new EventDefinitionDataSet.SqlEventsDataTable());
            tables.Add(typeof(EventDefinition), new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable());
            tables.Add(typeof(SqlServer), new ProfilerDataSet.SqlServersDataTable());
            tables.Add(typeof(EventColumnOperator), new EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable());
            tables.Add(typeof(SqlEventColumn), new EventDefinitionDataSet.SqlEventColumnsDataTable());
            tables.Add(typeof(TraceFilter), new TraceDataSet.TraceFiltersDataTable());
            tables.Add(typeof(Database), new ProfilerDataSet.DatabasesDataTable());
            tables.Add(typeof(RawTraceData), new TraceDataSet.RawTraceDataDataTable());
            tables.Add(typeof(EventDefinitionColumn), new EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable());
            tables.Add(typeof(EventDefinitionObjectType), new EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable());
            tables.Add(typeof(EventDefinitionSqlEvent), new EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable());
            tables.Add(typeof(EventDefinitionFilter), new EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable());
            tables.Add(typeof(EventDefinitionFilterItem), new EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable());
            tables.Add(typeof(SqlServerVersionColumn), new ProfilerDataSet.SqlServerVersionColumnsDataTable());
            tables.Add(typeof(SqlServerVersionEvent), new ProfilerDataSet.SqlServerVersionEventsDataTable());
            tables.Add(typeof(SqlServerVersionEventCategory), new ProfilerDataSet.SqlServerVersionEventCategoriesDataTable());
            tables.Add(typeof(SqlServerVersionObjectType), new ProfilerDataSet.SqlServerVersionObjectTypesDataTable());
            tables.Add(typeof(TraceEvent), new TraceDataSet.TraceProfilerEventsDataTable());
            tables.Add(typeof(TraceSqlServer), new TraceDataSet.TraceSqlServersDataTable());
            tables.Add(typeof(TraceFilterItem), new TraceDataSet.TraceFilterItemsDataTable());
            tables.Add(typeof(TraceDatabase), new TraceDataSet.TraceDatabasesDataTable());
            tables.Add(typeof(TraceEventColumn), new TraceDataSet.TraceProfilerEventColumnsDataTable());
            tables.Add(typeof(SqlTrace), new TraceDataSet.SqlTracesDataTable());
            tables.Add(typeof(QueryTemplate), new QueryTemplateDataSet.QueryTemplatesDataTable());
            tables.Add(typeof(TemplateParameter), new QueryTemplateDataSet.TemplateParametersDataTable());
        }

        /// <summary>
        /// Returns the live field, not a copy, so changes made through it persist in this provider.
        /// </summary>
        public Dictionary<Type, int> TypePriorities {
            get { return typePriorities; }
        }

        /// <summary>
        /// Also returns the live field. The DataTable instances are shared, so rows added by one
        /// caller are visible to the next.
        /// </summary>
        public Dictionary<Type, System.Data.DataTable> Tables {
            get { return tables; }
        }
    }
}
