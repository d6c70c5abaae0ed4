/*
 * Contract for running raw SQL text with positional parameters: queries map rows to a requested
 * type, commands return an int.
 */
using System.Collections.Generic;

namespace FENRIZA.Domain.Core
{
  public interface ISQL
  {
    IEnumerable<TEntity> ExecuteQuery<TEntity>(string sqlQuery, params object[] parameters);
    int ExecuteCommand(string sqlCommand, params object[] parameters);
    int ExecuteLongCommand(string sqlCommand, params object[] parameters);
  }
}
