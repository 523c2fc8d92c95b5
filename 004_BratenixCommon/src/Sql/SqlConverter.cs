/*
 * Turns a search term into a SQL LIKE pattern, adding a % wildcard joined by searchWordExpression
 * on each side that does not already begin or end with % or _.
 */
using System;

namespace Bratenix.Common.Sql
{
	public static class SqlConverter
	{
		public static string ConvertToSqlExpression(string expression, string searchWordExpression)
		{
			// An empty expression is fine
			if (String.IsNullOrEmpty(expression))
				return expression;

			if ((expression.StartsWith("%") || expression.StartsWith("_")) && (expression.EndsWith("%") || expression.EndsWith("_")))
			{
				return expression;
			}
			if (expression.StartsWith("%") || expression.StartsWith("_"))
			{
				return string.Concat(expression, searchWordExpression, "%");
			}
			if (expression.EndsWith("%") || expression.EndsWith("_"))
			{
				return string.Concat("%", searchWordExpression, expression);
			}

			// Example: "abc" with a single space gives "% abc %".
			return string.Concat("%", searchWordExpression, expression, searchWordExpression, "%");
		}
	}
}
