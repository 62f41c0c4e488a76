/*
 * Declares an internal assembler for SQL traces that has no members.
 */
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    internal class SqlTraceAssembler
    {        
    }
}
