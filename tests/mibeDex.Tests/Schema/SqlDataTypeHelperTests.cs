using mibeDex.telneLio;
using Xunit;

namespace mibeDex.Tests.Schema
{
    public class SqlDataTypeHelperTests
    {
        [Fact]
        public void NativeNamesAndEnumAgree()
        {
            Assert.Equal(SqlDataTypeEnum.sql_ntext, SqlDataTypeHelper.GetSqlDataType("[NTEXT]"));
            Assert.Equal("text", SqlDataTypeHelper.GetSqlNativeType(SqlDataTypeEnum.sql_text));
            Assert.Equal(SqlDataTypeEnum.sql_unknown, SqlDataTypeHelper.GetSqlDataType("nosuchtype"));
        }
    }
}
