namespace Cyleno.Backup.Interaction.DataCollector
{
    /// <summary>A row of a report the UI shows.</summary>
    public interface IReportModel
    {
    }
}

namespace Cyleno.Backup.Interaction.Management.ReportCriteria
{
    /// <summary>A condition on a report column.</summary>
    public class Expression
    {
        public string Column { get; private set; }
        public object Value { get; private set; }

        public static Expression Eq(string column, object value) => new Expression { Column = column, Value = value };
    }

    /// <summary>The conditions a report's rows must meet (all of them).</summary>
    public class ReportCriteria
    {
        public System.Collections.Generic.List<Expression> Expressions { get; } = new System.Collections.Generic.List<Expression>();

        public static ReportCriteria Create => new ReportCriteria();

        public ReportCriteria Add(Expression expression)
        {
            Expressions.Add(expression);
            return this;
        }
    }
}
