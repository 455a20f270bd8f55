/*
 * Converts source settings, at present just an optional disk filter, to and from XML data under
 * the SourceInfo root tag.
 */
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class SourceInfo
    {
        public const string RootTag = "SourceInfo";

        public CEpDiskFilter Filter;

        public CInputXmlData ToXmlData()
        {
            CInputXmlData rootXmlData = new CInputXmlData(RootTag);
            // When Filter is null no child element is written, so FromXmlData reads it back as
            // null.
            if (Filter != null)
                rootXmlData.InjectChild(Filter.ToXmlData());

            return rootXmlData;
        }

        #region FromXmlData

        public static SourceInfo FromXmlData(COutputXmlData outputData)
        {
            SourceInfo result = new SourceInfo();

            // A missing EpDiskFilter child is not an error: Filter simply stays null.
            COutputXmlData epDiskFilterData = outputData.FindChild("EpDiskFilter");
            if (epDiskFilterData != null)
                result.Filter = CEpDiskFilter.FromXmlData(epDiskFilterData);

            return result;
        }
        #endregion

    }
}
