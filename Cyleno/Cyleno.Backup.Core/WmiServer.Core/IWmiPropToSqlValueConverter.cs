namespace Cyleno.Backup.WmiServer.Core
{
    public interface IWmiPropToSqlValueConverter
    {
        /// <summary>The database value of a WQL literal.</summary>
        object Convert(string wmiValue);
    }
}
