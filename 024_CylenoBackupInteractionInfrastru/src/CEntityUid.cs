/*
 * Wraps a string as a value-type entity identifier that is compared and hashed by that string;
 * values come from a fresh GUID, a non-empty existing string, or Unserial, which reverses Serial.
 */
using System;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
	/// <summary>
	/// Unique identifier of an infrastructure entity.
	/// </summary>
	public struct CEntityUid : IEquatable<CEntityUid>
	{
	    public static CEntityUid Empty { get { return EmptyInstance; } }

	    private static readonly CEntityUid EmptyInstance = new CEntityUid(String.Empty);

		private readonly String _uid;

		private CEntityUid(String uid)
		{
			_uid = uid;
		}

	    public static CEntityUid CreateExisting(String uid)
	    {
	        // Rejecting null and empty input keeps callers from creating an identifier equal to
	        // Empty.
	        if (String.IsNullOrEmpty(uid))
	            throw new ArgumentException("Unique identifier is invalid.");
	        return new CEntityUid(uid);
	    }

	    public static CEntityUid CreateNew()
	    {
            // Guid's default format gives a 36-character hyphenated string.
            return new CEntityUid(System.Guid.NewGuid().ToString());
	    }

		public String RawUid
		{
			get
			{
				return _uid;
			}
		}

		public bool Equals(CEntityUid other)
		{
			return _uid.Equals(other._uid);
		}

		public override bool Equals(object obj)
		{
		    if (ReferenceEquals(obj, null))
		        return false;
			return obj is CEntityUid && Equals((CEntityUid)obj);
		}

		public override int GetHashCode()
		{
			return _uid.GetHashCode();
		}

		public static bool operator ==(CEntityUid left, CEntityUid right)
		{
			// object.Equals boxes both values and reaches Equals(CEntityUid), so equality is an
			// ordinal string comparison.
			return object.Equals(left, right);
		}

		public static bool operator !=(CEntityUid left, CEntityUid right)
		{
			return !(left == right);
		}

		public override String ToString()
		{
			return _uid;
		}

		internal String Serial()
		{
			return _uid;
		}

		/// <summary>
		/// No validation here, so an empty string deserializes to a value equal to Empty.
		/// </summary>
		internal static CEntityUid Unserial(String str)
		{
			return new CEntityUid(str);
		}
	}
}
