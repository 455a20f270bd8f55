/*
 * Holds one repository record as plain public fields, filled either one by one after the empty
 * constructor or all at once by the five-argument constructor.
 */
using System;

namespace Cyleno.Backup.Model
{
    /// <summary>A backup repository of a backup server, as the endpoint job targets it.</summary>
    public sealed class CVbrRepInfo
    {
        public Guid Id;
        public string Name;
        public string Description;
        public Guid EndPointCryptoKeyId;
        public int MaxPointsCount;

        public CVbrRepInfo()
        {
        }

        /// <summary>
        /// Copies each argument into its field of the same name, without checking any value.
        /// </summary>
        public CVbrRepInfo(Guid id, string name, string description, Guid endPointCryptoKeyId, int maxPointsCount)
        {
            Id = id;
            Name = name;
            Description = description;
            EndPointCryptoKeyId = endPointCryptoKeyId;
            MaxPointsCount = maxPointsCount;
        }
    }
}
