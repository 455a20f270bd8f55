using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.WmiServer.Core
{
    /// <summary>
    /// Runs the given SQL with the query's WQL condition turned into a WHERE clause: each property
    /// becomes its column, each literal a parameter.
    /// </summary>
    public sealed class CQueryDataReaderExecuter : IDataReaderExecuter
    {
        /// <summary>
        /// Token kinds: quoted strings with '' as an escaped quote, signed integers or decimals,
        /// comparison operators, parentheses and words. Leading whitespace belongs to the token.
        /// </summary>
        private static readonly Regex Token = new Regex(
            @"\s*(?:(?<str>'(?:[^']|'')*')|(?<num>-?\d+(?:\.\d+)?)|(?<op><=|>=|<>|!=|=|<|>)|(?<par>[()])|(?<word>[A-Za-z_][A-Za-z0-9_]*))",
            RegexOptions.Compiled);

        private readonly IDbAccessor m_accessor;
        private readonly CWmiToSqlMatching m_matching;
        private readonly string m_sql;

        public CQueryDataReaderExecuter(IDbAccessor accessor, CWmiToSqlMatching matching, string sql)
        {
            m_accessor = accessor;
            m_matching = matching;
            m_sql = sql;
        }

        public IDataReader Exec(CWmiAssociationQuery query)
        {
            var parameters = new List<IDbDataParameter>();
            string sql = m_sql;
            // With no condition the SQL runs unchanged and without parameters.
            if (!string.IsNullOrEmpty(query.Where))
                sql += " WHERE " + Translate(query.Where, parameters);
            return m_accessor.ExecuteReader(sql, parameters.ToArray());
        }

        private string Translate(string where, List<IDbDataParameter> parameters)
        {
            var sql = new StringBuilder();
            CWmiPropToSqlColumnMatch lastColumn = null;
            int position = 0;
            // The loop stops at the end or when only whitespace remains, since the pattern cannot
            // match bare trailing spaces.
            while (position < where.Length && where.Substring(position).Trim().Length > 0)
            {
                Match token = Token.Match(where, position);
                // A token must start exactly at position. Any other character throws
                // FormatException instead of being skipped.
                if (!token.Success || token.Index != position)
                    throw new FormatException(string.Format("Invalid WQL condition at {0}: {1}", position, where));
                position += token.Length;

                if (token.Groups["word"].Success)
                {
                    string word = token.Groups["word"].Value;
                    string upper = word.ToUpperInvariant();
                    // Keywords pass through upper-cased. Every other word must be a mapped
                    // property, or Find throws.
                    if (upper == "AND" || upper == "OR" || upper == "NOT" || upper == "IS" || upper == "NULL")
                    {
                        sql.Append(' ').Append(upper);
                    }
                    else
                    {
                        lastColumn = m_matching.Find(word);
                        sql.Append(" [").Append(lastColumn.SqlColumn).Append(']');
                    }
                }
                else if (token.Groups["str"].Success || token.Groups["num"].Success)
                {
                    // A literal binds to the most recent property, whose converter sets its type.
                    // For example, Name = 'a' becomes [column] = @w0.
                    if (lastColumn == null)
                        throw new FormatException("A WQL value must follow a property: " + where);
                    // Surrounding quotes are stripped and '' collapsed: 'it''s' gives it's.
                    string literal = token.Groups["str"].Success
                        ? token.Value.Trim().Substring(1, token.Value.Trim().Length - 2).Replace("''", "'")
                        : token.Value.Trim();
                    // Names run @w0, @w1, … in order of appearance, unique within one condition.
                    string name = "@w" + parameters.Count;
                    parameters.Add(CDbAccessor.Param(name, lastColumn.Converter.Convert(literal)));
                    sql.Append(' ').Append(name);
                }
                else
                {
                    string op = token.Value.Trim();
                    // != is written as the SQL form <>.
                    sql.Append(' ').Append(op == "!=" ? "<>" : op);
                }
            }
            return sql.ToString().Trim();
        }
    }
}
