/*
 * Turns a stored column-operator entity into a client DTO, keeping the operator's numeric code and
 * adding a display name. CreateNewDto reads the code as an int and passes it to
 * GetSqlComparisonOperatorName, which maps codes 0 to 7 to readable names.
 */
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// This is used as a bridge to create dto's from entities
    /// </summary>
    internal class EventColumnOperatorAssembler
    {
        /// <summary>
        /// Create a new dto from an entity instance
        /// </summary>
        /// <param name="entity">Source for the dto</param>
        /// <returns>IEventColumnOperatorDto</returns>
        internal IEventColumnOperatorDto CreateNewDto(EventColumnOperator entity)
        {
            // The log message reads entity.Key before anything else, so a null entity throws a
            // NullReferenceException here.
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Starting creation of new IEventColumnOperatorDto dto for entity key {0}", entity.Key));

            EventColumnOperatorDto dto = new EventColumnOperatorDto();
            dto.Value = (int)entity.SqlComparisonOperator;
            // For example, an operator stored as 4 yields Value 4 and Name "Greater Than Or
            // Equal".
            dto.Name = this.GetSqlComparisonOperatorName((int)entity.SqlComparisonOperator);

            return dto;
        }

        private string GetSqlComparisonOperatorName(int sqlComparisonOperator)
        {
            switch (sqlComparisonOperator)
            {
                case 0:
                    {
                        return "Equal";
                    }
                case 1:
                    {
                        return "Not Equal";
                    }
                case 2:
                    {
                        return "Greater Than";
                    }
                case 3:
                    {
                        return "Less Than";
                    }
                case 4:
                    {
                        return "Greater Than Or Equal";
                    }
                case 5:
                    {
                        return "Less Than Or Equal";
                    }
                case 6:
                    {
                        return "Like";
                    }
                case 7:
                    {
                        return "Not Like";
                    }
                // Any code outside 0 to 7 gets an empty name instead of an error, and the DTO
                // still carries the raw Value.
                default:
                    return "";
            }
        }
    }
}
