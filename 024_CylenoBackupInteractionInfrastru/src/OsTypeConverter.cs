/*
 * Translates between two OS enums through one static dictionary. Every pair but one joins members
 * of the same name; the exception, sjds, maps to rhel7, so the table is not one-to-one. Forward
 * conversion is a hashed lookup that throws for an unmapped EOsType. Reverse conversion scans the
 * pairs for the first matching value and returns its key, falling back to default(EOsType) when
 * nothing matches. A member of either enum converts only once a pair for it exists here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    /// <summary>
    /// Declares only static members, so calls go through the class name.
    /// </summary>
    public class OsTypeConverter
    {
        /// <summary>
        /// The key is the EOsType carried by CVmEntity.OsType; the value is the matching
        /// EGuestOsType. The initializer calls Add for each pair, so a repeated key would throw
        /// during type initialization and every use of the class would then fail with
        /// TypeInitializationException. Repeated values are allowed, as rhel7 shows. Being a static
        /// field, the table is built once before first use and shared by both conversion methods.
        /// </summary>
        private static Dictionary<EOsType, EGuestOsType> _mapping = new Dictionary<EOsType, EGuestOsType>
        {
            {EOsType.notSet, EGuestOsType.notSet},
            {EOsType.unknown, EGuestOsType.unknown},
            {EOsType.asianux3_64, EGuestOsType.asianux3_64},
            {EOsType.asianux3, EGuestOsType.asianux3},
            {EOsType.asianux4_64, EGuestOsType.asianux4_64},
            {EOsType.asianux4, EGuestOsType.asianux4},
            {EOsType.asianux5_64, EGuestOsType.asianux5_64},
            {EOsType.centos, EGuestOsType.centos},
            {EOsType.centos64, EGuestOsType.centos64},
            {EOsType.centos7_64, EGuestOsType.centos7_64},
            {EOsType.coreos64, EGuestOsType.coreos64},
            {EOsType.darwin64, EGuestOsType.darwin64},
            {EOsType.darwin, EGuestOsType.darwin},
            {EOsType.darwin10_64, EGuestOsType.darwin10_64},
            {EOsType.darwin10, EGuestOsType.darwin10},
            {EOsType.darwin11_64, EGuestOsType.darwin11_64},
            {EOsType.darwin11, EGuestOsType.darwin11},
            {EOsType.darwin12_64, EGuestOsType.darwin12_64},
            {EOsType.darwin13_64, EGuestOsType.darwin13_64},
            {EOsType.darwin14_64, EGuestOsType.darwin14_64},
            {EOsType.debian, EGuestOsType.debian},
            {EOsType.debian_64, EGuestOsType.debian_64},
            {EOsType.debian4_64, EGuestOsType.debian4_64},
            {EOsType.debian4, EGuestOsType.debian4},
            {EOsType.debian5_64, EGuestOsType.debian5_64},
            {EOsType.debian5, EGuestOsType.debian5},
            {EOsType.debian6_64, EGuestOsType.debian6_64},
            {EOsType.debian6, EGuestOsType.debian6},
            {EOsType.debian7_64, EGuestOsType.debian7_64},
            {EOsType.debian7, EGuestOsType.debian7},
            {EOsType.debian8_64, EGuestOsType.debian8_64},
            {EOsType.debian8, EGuestOsType.debian8},
            {EOsType.dos, EGuestOsType.dos},
            {EOsType.eComStation, EGuestOsType.eComStation},
            {EOsType.eComStation2, EGuestOsType.eComStation2},
            {EOsType.fedora64, EGuestOsType.fedora64},
            {EOsType.fedora, EGuestOsType.fedora},
            {EOsType.freebsd64, EGuestOsType.freebsd64},
            {EOsType.freebsd, EGuestOsType.freebsd},
            {EOsType.genericLinux, EGuestOsType.genericLinux},
            {EOsType.mandrake, EGuestOsType.mandrake},
            {EOsType.mandriva64, EGuestOsType.mandriva64},
            {EOsType.mandriva, EGuestOsType.mandriva},
            {EOsType.netware4, EGuestOsType.netware4},
            {EOsType.netware5, EGuestOsType.netware5},
            {EOsType.netware6, EGuestOsType.netware6},
            {EOsType.nld9, EGuestOsType.nld9},
            {EOsType.oracleLinux64, EGuestOsType.oracleLinux64},
            {EOsType.oracleLinux7_64, EGuestOsType.oracleLinux7_64},
            {EOsType.oracleLinux, EGuestOsType.oracleLinux},
            {EOsType.oes, EGuestOsType.oes},
            {EOsType.openServer5, EGuestOsType.openServer5},
            {EOsType.openServer6, EGuestOsType.openServer6},
            {EOsType.opensuse64, EGuestOsType.opensuse64},
            {EOsType.opensuse, EGuestOsType.opensuse},
            {EOsType.os2, EGuestOsType.os2},
            {EOsType.other24xLinux64, EGuestOsType.other24xLinux64},
            {EOsType.other24xLinux, EGuestOsType.other24xLinux},
            {EOsType.other26xLinux64, EGuestOsType.other26xLinux64},
            {EOsType.other26xLinux, EGuestOsType.other26xLinux},
            {EOsType.other3xLinux64, EGuestOsType.other3xLinux64},
            {EOsType.other3xLinux, EGuestOsType.other3xLinux},
            {EOsType.other, EGuestOsType.other},
            {EOsType.other64, EGuestOsType.other64},
            {EOsType.otherLinux64, EGuestOsType.otherLinux64},
            {EOsType.otherLinux, EGuestOsType.otherLinux},
            {EOsType.redhat, EGuestOsType.redhat},
            {EOsType.rhel2, EGuestOsType.rhel2},
            {EOsType.rhel3_64, EGuestOsType.rhel3_64},
            {EOsType.rhel3, EGuestOsType.rhel3},
            {EOsType.rhel4_64, EGuestOsType.rhel4_64},
            {EOsType.rhel4, EGuestOsType.rhel4},
            {EOsType.rhel5_64, EGuestOsType.rhel5_64},
            {EOsType.rhel5, EGuestOsType.rhel5},
            {EOsType.rhel6_64, EGuestOsType.rhel6_64},
            {EOsType.rhel6, EGuestOsType.rhel6},
            {EOsType.rhel7_64, EGuestOsType.rhel7_64},
            {EOsType.rhel7, EGuestOsType.rhel7},
            {EOsType.sjds, EGuestOsType.rhel7},
            {EOsType.sles10_64, EGuestOsType.sles10_64},
            {EOsType.sles10, EGuestOsType.sles10},
            {EOsType.sles11_64, EGuestOsType.sles11_64},
            {EOsType.sles11, EGuestOsType.sles11},
            {EOsType.sles12_64, EGuestOsType.sles12_64},
            {EOsType.sles12, EGuestOsType.sles12},
            {EOsType.sles64, EGuestOsType.sles64},
            {EOsType.sles, EGuestOsType.sles},
            {EOsType.solaris11_64, EGuestOsType.solaris11_64},
            {EOsType.solaris10_64, EGuestOsType.solaris10_64},
            {EOsType.solaris10, EGuestOsType.solaris10},
            {EOsType.solaris6, EGuestOsType.solaris6},
            {EOsType.solaris7, EGuestOsType.solaris7},
            {EOsType.solaris8, EGuestOsType.solaris8},
            {EOsType.solaris9, EGuestOsType.solaris9},
            {EOsType.suse64, EGuestOsType.suse64},
            {EOsType.suse, EGuestOsType.suse},
            {EOsType.turboLinux64, EGuestOsType.turboLinux64},
            {EOsType.turboLinux, EGuestOsType.turboLinux},
            {EOsType.ubuntu64, EGuestOsType.ubuntu64},
            {EOsType.ubuntu, EGuestOsType.ubuntu},
            {EOsType.unixWare7, EGuestOsType.unixWare7},
            {EOsType.vmkernel5, EGuestOsType.vmkernel5},
            {EOsType.vmkernel6, EGuestOsType.vmkernel6},
            {EOsType.vmkernel65, EGuestOsType.vmkernel65},
            {EOsType.vmkernel, EGuestOsType.vmkernel},
            {EOsType.win2000AdvServ, EGuestOsType.win2000AdvServ},
            {EOsType.win2000Pro, EGuestOsType.win2000Pro},
            {EOsType.win2000Serv, EGuestOsType.win2000Serv},
            {EOsType.win31, EGuestOsType.win31},
            {EOsType.win95, EGuestOsType.win95},
            {EOsType.win98, EGuestOsType.win98},
            {EOsType.windowsHyperV, EGuestOsType.windowsHyperV},
            {EOsType.winLonghorn64, EGuestOsType.winLonghorn64},
            {EOsType.winLonghorn, EGuestOsType.winLonghorn},
            {EOsType.winMe, EGuestOsType.winMe},
            {EOsType.winNetBusiness, EGuestOsType.winNetBusiness},
            {EOsType.winNetDatacenter64, EGuestOsType.winNetDatacenter64},
            {EOsType.winNetDatacenter, EGuestOsType.winNetDatacenter},
            {EOsType.winNetEnterprise64, EGuestOsType.winNetEnterprise64},
            {EOsType.winNetEnterprise, EGuestOsType.winNetEnterprise},
            {EOsType.winNetStandard64, EGuestOsType.winNetStandard64},
            {EOsType.winNetStandard, EGuestOsType.winNetStandard},
            {EOsType.winNetWeb, EGuestOsType.winNetWeb},
            {EOsType.winNT, EGuestOsType.winNT},
            {EOsType.winVista64, EGuestOsType.winVista64},
            {EOsType.winVista, EGuestOsType.winVista},
            {EOsType.winXPHome, EGuestOsType.winXPHome},
            {EOsType.winXPPro64, EGuestOsType.winXPPro64},
            {EOsType.winXPPro, EGuestOsType.winXPPro},
            {EOsType.windows7, EGuestOsType.windows7},
            {EOsType.windows7_64, EGuestOsType.windows7_64},
            {EOsType.windows7Server64, EGuestOsType.windows7Server64},
            {EOsType.windows8, EGuestOsType.windows8},
            {EOsType.windows8_64, EGuestOsType.windows8_64},
            {EOsType.windows8Server64, EGuestOsType.windows8Server64},
            {EOsType.windows81, EGuestOsType.windows81},
            {EOsType.windows81_64, EGuestOsType.windows81_64},
            {EOsType.windows81Server64, EGuestOsType.windows81Server64},
            {EOsType.windows9, EGuestOsType.windows9},
            {EOsType.windows9_64, EGuestOsType.windows9_64},
            {EOsType.windows9Server64, EGuestOsType.windows9Server64},
            {EOsType.windows9NanoServer64, EGuestOsType.windows9NanoServer64},
            {EOsType.windows201709Server, EGuestOsType.windows201709Server},
            {EOsType.windows9_1511Guest, EGuestOsType.windows9_1511Guest},
            {EOsType.windows9_1511_64Guest, EGuestOsType.windows9_1511_64Guest},
            {EOsType.windows9_1511Server64Guest, EGuestOsType.windows9_1511Server64Guest},
            {EOsType.windows9_1607Guest, EGuestOsType.windows9_1607Guest},
            {EOsType.windows9_1607_64Guest, EGuestOsType.windows9_1607_64Guest},
            {EOsType.windows9_1607Server64Guest, EGuestOsType.windows9_1607Server64Guest},
            {EOsType.windows9_1703Guest, EGuestOsType.windows9_1703Guest},
            {EOsType.windows9_1703_64Guest, EGuestOsType.windows9_1703_64Guest},
            {EOsType.windows9_1703Server64Guest, EGuestOsType.windows9_1703Server64Guest},
            {EOsType.windows9_1709Guest, EGuestOsType.windows9_1709Guest},
            {EOsType.windows9_1709_64Guest, EGuestOsType.windows9_1709_64Guest},
            {EOsType.windows9_1709Server64Guest, EGuestOsType.windows9_1709Server64Guest},
            {EOsType.windows9_1803Guest, EGuestOsType.windows9_1803Guest},
            {EOsType.windows9_1803_64Guest, EGuestOsType.windows9_1803_64Guest},
            {EOsType.windows9_1803Server64Guest, EGuestOsType.windows9_1803Server64Guest},
            {EOsType.windows9_1809Guest, EGuestOsType.windows9_1809Guest},
            {EOsType.windows9_1809_64Guest, EGuestOsType.windows9_1809_64Guest},
            {EOsType.windows9_1809Server64Guest, EGuestOsType.windows9_1809Server64Guest},
            {EOsType.windows9_1903Guest, EGuestOsType.windows9_1903Guest},
            {EOsType.windows9_1903_64Guest, EGuestOsType.windows9_1903_64Guest},
            {EOsType.windows9_1903Server64Guest, EGuestOsType.windows9_1903Server64Guest},
        };

        /// <summary>
        /// Maps by key lookup. For example, ubuntu64 gives ubuntu64 and sjds gives rhel7.
        /// </summary>
        public static EGuestOsType ConvertToEGuestOsType(EOsType type)
        {
            // Receives the mapped value only when the lookup succeeds; otherwise the method throws
            // before returning it.
            EGuestOsType result;
            // TryGetValue avoids the indexer's KeyNotFoundException, so the error below can name
            // the unmapped value.
            if (!_mapping.TryGetValue(type, out result))
            {
                // Raised for any EOsType without a pair, including an integer cast to the enum
                // that matches no named member. The message shows the value through its ToString,
                // which for such an integer is the number itself.
                throw new InvalidOperationException(String.Format("Unknown os type {0}", type));
            }

            return result;
        }

        /// <summary>
        /// The dictionary is keyed the other way, so this direction scans all pairs on every call.
        /// A round trip through both methods returns the input for same-name pairs, but sjds goes
        /// to rhel7 and may come back as rhel7.
        /// </summary>
        public static EOsType ConvertToEOsType(EGuestOsType type)
        {
            // FirstOrDefault returns the first pair, in the dictionary's enumeration order, whose
            // value matches. For rhel7 both the rhel7 and sjds keys qualify, and which one comes
            // back follows that order. With no match it returns a default KeyValuePair.
            var pair = _mapping.FirstOrDefault(x => x.Value == type);
            // A default pair's Key is default(EOsType), the enum's zero value. An unmapped guest
            // type therefore comes back as that value instead of raising an error as the forward
            // method does.
            return pair.Key;
        }
    }
}
