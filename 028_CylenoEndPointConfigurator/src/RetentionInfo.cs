/*
 * Carries the optional restore-point count between the object model and XML data under the
 * RetentionInfo root. A null count goes to TrySetInt32 on writing, and on reading FindInt32
 * receives null as its default.
 */
using Cyleno.Backup.Common;
namespace Cyleno.EndPoint.Configurator
{
	public sealed class RetentionInfo
	{
		public const string RootTag = "RetentionInfo";
		private const string RestorePointsCountTag = "RestorePointsCount";
		public int? RestorePointsCount;
		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("RetentionInfo");
			cInputXmlData.TrySetInt32("RestorePointsCount", this.RestorePointsCount);
			return cInputXmlData;
		}
		public static RetentionInfo FromXmlData(COutputXmlData outputData)
		{
			return new RetentionInfo
			{
				RestorePointsCount = outputData.FindInt32("RestorePointsCount", null)
			};
		}
	}
}
