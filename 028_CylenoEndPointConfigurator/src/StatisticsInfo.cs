/*
 * Carries job statistics (the average run time, the total size and the last point size) between
 * the object model and XML data under the StatisticsInfo root.
 */
using System;
using Cyleno.Backup.Common;
namespace Cyleno.EndPoint.Configurator
{
	public sealed class StatisticsInfo
	{
		public const string RootTag = "StatisticsInfo";
		private const string AverageDurationTag = "AverageDuration";
		private const string TotalSizeTag = "TotalSize";
		private const string LastPointSizeTag = "LastPointSize";
		public TimeSpan AverageDuration;
		public long TotalSize;
		public long LastPointSize;
		/// <summary>
		/// Unlike the nullable settings in RetentionInfo and ScheduleInfo, all three values are
		/// always written with Set calls and read back with Get calls that have no default. A zero
		/// size is therefore written as 0 rather than left out.
		/// </summary>
		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("StatisticsInfo");
			cInputXmlData.SetTimeSpan("AverageDuration", this.AverageDuration);
			cInputXmlData.SetInt64("TotalSize", this.TotalSize);
			cInputXmlData.SetInt64("LastPointSize", this.LastPointSize);
			return cInputXmlData;
		}
		public static StatisticsInfo FromXmlData(COutputXmlData outputData)
		{
			return new StatisticsInfo
			{
				AverageDuration = outputData.GetTimeSpan("AverageDuration"),
				TotalSize = outputData.GetInt64("TotalSize"),
				LastPointSize = outputData.GetInt64("LastPointSize")
			};
		}
	}
}
