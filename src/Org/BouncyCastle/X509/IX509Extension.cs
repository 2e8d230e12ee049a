/*
 * Declares how X.509 objects expose their extensions: sets of critical and non-critical extension
 * OIDs, and each extension's raw octet-string value looked up by OID.
 */
namespace Org.BouncyCastle.X509
{
	public interface IX509Extension
	{
		Org.BouncyCastle.Utilities.Collections.ISet GetCriticalExtensionOids();
		Org.BouncyCastle.Utilities.Collections.ISet GetNonCriticalExtensionOids();
		[System.ObsoleteAttribute("Use version taking a DerObjectIdentifier instead")]
		Org.BouncyCastle.Asn1.Asn1OctetString GetExtensionValue(string oid);
		Org.BouncyCastle.Asn1.Asn1OctetString GetExtensionValue(Org.BouncyCastle.Asn1.DerObjectIdentifier oid);
	}
}
