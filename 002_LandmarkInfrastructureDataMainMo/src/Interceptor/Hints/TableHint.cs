/*
 * Hint injected after each aliased table reference, e.g. "FROM [dbo].[T] AS [Extent1]" becomes
 * "FROM [dbo].[T] AS [Extent1] WITH (nolock)".
 */
namespace Landmark.Infrastructure.Data.MainModule.Interceptor.Hints
{
    using System;
    using System.Text.RegularExpressions;
    using System.Data.Entity.Infrastructure;
    using System.Data.Common;

    public abstract class TableHint : HintBase
    {
        /// <summary>
        /// Matches every "AS [ExtentN]" alias in any letter case.
        /// </summary>
        static readonly Regex TableHRegex = new Regex(@"(?<table>AS \[Extent\d+\])", RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public static string BuildQuery(string query, string hints)
        {
            return TableHRegex.Replace(query, "${table} WITH (" + hints + ")");
        }
    }
}
