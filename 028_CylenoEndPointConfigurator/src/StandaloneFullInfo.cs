/*
 * Holds an optional different target and converts it to and from XML under a StandaloneFull root.
 * When no target is set, ToXmlData writes only the root element.
 */
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class StandaloneFullInfo
    {
        #region Public Members

        public const string RootTag = "StandaloneFull";

        public TargetInfo DifferentTarget;

        /// <summary>
        /// True exactly when DifferentTarget is set, so callers can test it instead of checking for
        /// null.
        /// </summary>
        public bool ToDifferentTarget
        {
            get
            {
                return (DifferentTarget != null);
            }
        }

        public CInputXmlData ToXmlData()
        {
            CInputXmlData root = new CInputXmlData(RootTag);
            if (DifferentTarget != null)
            {
                root.InjectChild(DifferentTarget.ToXmlData());
            }
            return root;
        }

        public static StandaloneFullInfo FromXmlData(COutputXmlData outputData)
        {
            StandaloneFullInfo result = new StandaloneFullInfo();

            // A missing TargetInfo child is not an error, and the result keeps its default null
            // target.
            COutputXmlData differentTargetData =
                outputData.FindChild("TargetInfo");
            if (differentTargetData != null)
            {
                result.DifferentTarget =
                    TargetInfo.FromXmlData(differentTargetData);
            }
            return result;
        }

        #endregion
    }
}
