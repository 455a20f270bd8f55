/*
 * Declares the contracts for key sets: identity, algorithm, role, repair records, cloning,
 * serialization and equality, with symmetric sets adding repair-record creation and key recovery
 * between sets.
 */
using System;
using System.Runtime.InteropServices;

namespace PriviLix
{
    public interface IKeySet : IDisposable
    {
        byte[] Id { get; }
        ECryptoAlgorithms Algorithm { get; }
        string Hint { get; }
        ECryptoKeysetUsageRole UsageRole { get; }
        CCliKeyRepairRec[] KeyRepairRecs { get; }
        DateTime CreationTime { get; }

        void AddKeyRepairRec(CCliKeyRepairRec repairRec);
        IKeySet CloneWithoutRepairRecs();
        IKeySet CloneWithoutEncryptionKeys();
        byte[] Serial();
        /// <summary>
        /// Marshals the result as a single byte, so interop callers get a one-byte boolean rather
        /// than the default wider form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsEqual(IKeySet otherKeySet);
    }

    public interface ISymmetricKeySet : IKeySet
    {
        void CreateRepairRecForKeySet(ISymmetricKeySet childKeySet);
        void RecoverKeyInKeySet(ISymmetricKeySet keySet);
    }
}
