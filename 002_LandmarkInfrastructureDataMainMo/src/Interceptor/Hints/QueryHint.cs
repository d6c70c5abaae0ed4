/*
 * Hint placed after the whole statement, appending e.g. "OPTION (RECOMPILE)" to the query text.
 */
namespace Landmark.Infrastructure.Data.MainModule.Interceptor.Hints
{
    using System.Data.Entity.Infrastructure;
    using System.Data.Common;

    public abstract class QueryHint : HintBase
    {
        public static string BuildQuery(string query, string hints)
        {
            return query + " OPTION (" + hints + ")";
        }
    }
}
