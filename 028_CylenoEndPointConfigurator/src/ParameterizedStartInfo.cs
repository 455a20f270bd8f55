/*
 * Carries start parameters as XML: a crypt type stored as an integer, a crypt identifier and an
 * optional StandaloneFull section. ToXmlData writes these under the ParameterizedStartInfo root,
 * and FromXmlData reads them back while tolerating missing values.
 */
using System;
using System.Diagnostics.Contracts;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class ParameterizedStartInfo
    {
        public const string RootTag = "ParameterizedStartInfo";

        private const string CryptTypeTag = "CryptType";
        private const string CryptIdTag = "CryptId";

        public CryptType CryptType;
        public Guid CryptId;

        public StandaloneFullInfo StandaloneFull;

        public bool IsStandaloneFull
        {
            [Pure]
            get
            {
                // Whether a StandaloneFull object is present is the only thing that decides if
                // that section is written.
                return StandaloneFull != null;
            }
        }

        [NotNull]
        public CInputXmlData ToXmlData()
        {
            Contract.Ensures(Contract.Result<CInputXmlData>() != null);

            var rootData = new CInputXmlData(RootTag);

            rootData.SetInt32(CryptTypeTag, (int)CryptType);
            rootData.SetGuid(CryptIdTag, CryptId);

            if (IsStandaloneFull)
            {
                rootData.InjectChild(StandaloneFull.ToXmlData());
            }
            return rootData;
        }

        [NotNull, Pure]
        public static ParameterizedStartInfo FromXmlData([NotNull] COutputXmlData outputData)
        {
            Contract.Requires(outputData != null);
            Contract.Ensures(Contract.Result<ParameterizedStartInfo>() != null);

            var result = new ParameterizedStartInfo();

            // A missing CryptType becomes enum value 0 and a missing CryptId becomes Guid.Empty,
            // so absent fields never throw here.
            result.CryptType = (CryptType)(outputData.FindInt32(CryptTypeTag) ?? 0);
            result.CryptId = outputData.FindGuid(CryptIdTag) ?? Guid.Empty;

            // The child is looked up by the literal name StandaloneFull. A round trip restores it
            // only if StandaloneFullInfo.ToXmlData produces a child with that tag.
            var standaloneFullData = outputData.FindChild("StandaloneFull");
            if (standaloneFullData != null)
            {
                result.StandaloneFull = StandaloneFullInfo.FromXmlData(standaloneFullData);
            }
            return result;
        }
    }
}
