using System;
using System.Data.OracleClient;
using System.IO;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using Xunit;

namespace mibeDex.Tests.DataCompare
{
    /// <summary>
    /// The data compare engine as the program's OracleDataCompareManager drives it, on two schemas the
    /// tests make themselves (the Oracle client stand-in keeps each schema in a SQLite file).
    /// </summary>
    public class OracleDataCompareTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "odc_" + Guid.NewGuid().ToString("N"));

        public OracleDataCompareTests()
        {
            Directory.CreateDirectory(this.folder);
            this.Run("LEFT_S",
                "CREATE TABLE EMP (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(30), HIRED DATE, SALARY NUMBER(10,2))",
                "INSERT INTO EMP VALUES (1, 'Ann', '2020-01-02 00:00:00', 100.5)",
                "INSERT INTO EMP VALUES (2, 'Bob', '2021-03-04 00:00:00', 200)",
                "INSERT INTO EMP VALUES (3, 'Cid', NULL, 300)",
                "CREATE TABLE NOKEY (A NUMBER, B VARCHAR2(10))",
                "INSERT INTO NOKEY VALUES (1, 'x')",
                "CREATE TABLE A_CHILD (ID NUMBER PRIMARY KEY, P NUMBER REFERENCES Z_PARENT (ID))",
                "CREATE TABLE Z_PARENT (ID NUMBER PRIMARY KEY)");
            this.Run("RIGHT_S",
                "CREATE TABLE EMP (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(30), HIRED DATE, SALARY NUMBER(10,2))",
                "INSERT INTO EMP VALUES (1, 'Ann', '2020-01-02 00:00:00', 100.5)",
                "INSERT INTO EMP VALUES (2, 'Bob', '2021-03-04 00:00:00', 250)",
                "INSERT INTO EMP VALUES (4, 'Dan', '2022-05-06 00:00:00', 400)",
                "CREATE TABLE NOKEY (A NUMBER, B VARCHAR2(10))",
                "INSERT INTO NOKEY VALUES (1, 'x')",
                "INSERT INTO NOKEY VALUES (1, 'y')",
                "CREATE TABLE A_CHILD (ID NUMBER PRIMARY KEY, P NUMBER REFERENCES Z_PARENT (ID))",
                "CREATE TABLE Z_PARENT (ID NUMBER PRIMARY KEY)",
                "INSERT INTO Z_PARENT VALUES (1)",
                "INSERT INTO A_CHILD VALUES (10, 1)");
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>With the row serialization threshold at 0, every result row goes through the row store.</summary>
        [Fact]
        public void ComparesByKeyAndSynchronizingMakesTheSchemasEqual()
        {
            InternalSettings.SetRowSerializationThreshold(0);
            try
            {
                this.CompareAndSynchronize();
            }
            finally
            {
                InternalSettings.ResetRowSerializationThreshold();
            }
        }

        private void CompareAndSynchronize()
        {
            OracleDataCompare comparer = this.Compare(OracleDataCompareOptions.DefaultOptions);

            Assert.Equal(4, comparer.PairedTables.Count);
            PairedTable emp = comparer.PairedTables["LEFT_S", "EMP", "RIGHT_S", "EMP"];
            Assert.True(emp.Valid);
            Assert.Equal(1, emp.EqualRowCount);
            Assert.Equal(1, emp.DifferentRowCount);
            Assert.Equal(1, emp.LeftRowCount);
            Assert.Equal(1, emp.RightRowCount);
            // The include flags of stored rows hold.
            emp.RightRows.ToggleIncludedFlag(false);
            Assert.DoesNotContain("DELETE FROM \"RIGHT_S\".\"EMP\"", comparer.GetRightScript().GetScript());
            emp.RightRows.ToggleIncludedFlag(true);
            Assert.Equal(3m, emp.LeftRows[0].Values[0]);
            Assert.Equal(4m, emp.RightRows[0].Values[0]);
            DifferentRow different = (DifferentRow)emp.DifferentRows[0];
            Assert.Equal(200m, different.PairedValues[3].LeftValue);
            Assert.Equal(250m, different.PairedValues[3].RightValue);
            Assert.False(comparer.IsDataEqual());

            // A table without a key is paired but cannot be compared.
            Assert.False(comparer.PairedTables["LEFT_S", "NOKEY", "RIGHT_S", "NOKEY"].Valid);

            ScriptContainer script = comparer.GetRightScript();
            script.LoadFirstPage();
            string text = script.GetCurrentPageScript();
            Assert.Contains("DELETE FROM \"RIGHT_S\".\"EMP\" WHERE \"ID\" = 4;", text);
            Assert.Contains("UPDATE \"RIGHT_S\".\"EMP\" SET", text);
            Assert.Contains("INSERT INTO \"RIGHT_S\".\"EMP\"", text);
            Assert.True(script.IsEntireScriptAvailable);

            comparer.SynchronizeRightDatabase();
            Assert.NotEqual(string.Empty, comparer.Session.SynchronizationEndTimeFormatted);

            OracleDataCompare again = this.Compare(OracleDataCompareOptions.DefaultOptions);
            PairedTable after = again.PairedTables["LEFT_S", "EMP", "RIGHT_S", "EMP"];
            Assert.True(again.IsDataEqual());
            Assert.Equal(3, after.EqualRowCount);
            comparer.Dispose();
            again.Dispose();
        }

        [Fact]
        public void CustomKeysAreCheckedForUniquenessOnTheData()
        {
            OracleDataCompare comparer = this.Compare(OracleDataCompareOptions.DefaultOptions);
            PairedTable nokey = comparer.PairedTables["LEFT_S", "NOKEY", "RIGHT_S", "NOKEY"];
            CustomIndex left = new CustomIndex(nokey.LeftEntity, "K");
            left.Columns.Add(new OracleIndexColumn(1, "A", DataIndexColumnSortOrder.Asc));
            CustomIndex right = new CustomIndex(nokey.RightEntity, "K");
            right.Columns.Add(new OracleIndexColumn(1, "A", DataIndexColumnSortOrder.Asc));
            Assert.True(nokey.LeftEntity.IsCustomIndexUnique(left));
            Assert.False(nokey.RightEntity.IsCustomIndexUnique(right));
        }

        [Fact]
        public void ConnectionAndWhereClauseErrorsComeBackAsOperationExceptions()
        {
            OperationException missing = Assert.Throws<OperationException>(() =>
                new OracleDatabase("none", Path.Combine(this.folder, "missing"), "LEFT_S", "x", OracleDbaPrivilegeEnum.None, 5, false));
            // The UI logs ToString in full: type, message, inner error and stack trace.
            Assert.StartsWith(typeof(OperationException).FullName + ": ", missing.ToString());
            Assert.Contains("ORA-12154", missing.ToString());
            Assert.Contains("OracleDatabase.OpenConnection", missing.ToString());

            OracleDataCompare comparer = this.Compare(OracleDataCompareOptions.DefaultOptions);
            PairedTable emp = comparer.PairedTables["LEFT_S", "EMP", "RIGHT_S", "EMP"];
            Assert.Throws<OperationException>(() => emp.LeftEntity.ValidateWhereClause("NO_SUCH_COLUMN = 1"));
            emp.LeftEntity.ValidateWhereClause("NAME = 'Ann'");

            // A bad where clause in a run is recorded, and that pair stays not compared.
            ErrorRepository.Instance.Clear();
            emp.RightEntity.WhereClause = "NO_SUCH_COLUMN = 1";
            comparer.CompareData();
            Assert.True(ErrorRepository.Instance.HasErrors());
            Assert.Contains("ORA-00904", ErrorRepository.Instance.GetErrors());
            Assert.False(emp.Compared);
        }

        [Fact]
        public void DependencyAnalysisOrdersTablesByTheirForeignKeys()
        {
            OracleDataCompareOptions options = OracleDataCompareOptions.DefaultOptions;
            options.PerformDependencyAnalysis = false;
            OracleDataCompare comparer = this.Compare(options);
            OperationException failed = Assert.Throws<OperationException>(() => comparer.SynchronizeLeftDatabase());
            Assert.Contains("ORA-02291", failed.ToString());

            options.PerformDependencyAnalysis = true;
            comparer.SynchronizeLeftDatabase();
            Assert.True(this.Compare(options).PairedTables["LEFT_S", "A_CHILD", "RIGHT_S", "A_CHILD"].IsDataEqual);
        }

        [Fact]
        public void CancellingFromProgressInterruptsTheComparison()
        {
            OracleDataCompare comparer = this.Compare(OracleDataCompareOptions.DefaultOptions);
            bool interrupted = false;
            comparer.DataProgressChanged += (sender, e) => e.Cancel = true;
            comparer.OperationInterrupted += (sender, e) => interrupted = true;
            comparer.CompareData();
            Assert.True(interrupted);
            Assert.False(comparer.PairedTables["LEFT_S", "EMP", "RIGHT_S", "EMP"].Compared);
        }

        private OracleDataCompare Compare(OracleDataCompareOptions options)
        {
            OracleDatabase left = new OracleDatabase("left", this.folder, "LEFT_S", "x", OracleDbaPrivilegeEnum.None, 5, true);
            OracleDatabase right = new OracleDatabase("right", this.folder, "RIGHT_S", "x", OracleDbaPrivilegeEnum.None, 5, true);
            OracleDataCompare comparer = new OracleDataCompare(left, "LEFT_S", right, "RIGHT_S", options);
            comparer.StartNewSession();
            comparer.CollectSchema();
            comparer.PairEntities();
            comparer.CompareData();
            return comparer;
        }

        private void Run(string schema, params string[] statements)
        {
            File.WriteAllBytes(Path.Combine(this.folder, schema + ".db"), new byte[0]);
            using (OracleConnection connection = new OracleConnection("Data Source=" + this.folder + ";User ID=" + schema + ";Password=x"))
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    using (OracleCommand command = new OracleCommand(sql.Replace("TABLE ", "TABLE " + schema + "."), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
