/*
 * Share destination of a job: a folder path plus optional encrypted credentials, convertible to
 * and from XML and applicable to resolved share settings.
 */
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator {
    public sealed class ShareTargetInfo : TargetInfo {
        private const string PathTag = "Path";
        private const string CredentialsInfoTag = "CredentialsInfo";
        public readonly string Path;
        public readonly EncryptedCredentialsInfo CredentialsInfo;
            
        public ShareTargetInfo(string path, EncryptedCredentialsInfo credentialsInfo) : base(TargetInfoType.Share) {
            Path = path;
            CredentialsInfo = credentialsInfo;
        }
               
        public override CInputXmlData ToXmlData() {
            var data = base.ToXmlData();
            // Null members are omitted from the XML, and FromXmlData turns a missing credentials
            // child back into null.
            if(Path != null)
                data.SetString(PathTag, Path);
            if(CredentialsInfo != null)
                data.InjectChild(CredentialsInfoTag, CredentialsInfo.ToXmlData());
            return data;
        }
        
        public static ShareTargetInfo FromXmlData(COutputXmlData data) {
            var path = data.FindString(PathTag);
            EncryptedCredentialsInfo credentialsInfo = null;
            COutputXmlData xmlChildCredentialsInfo = data.FindChild(CredentialsInfoTag);
            if (xmlChildCredentialsInfo != null)
                credentialsInfo = EncryptedCredentialsInfo.FromXmlData(xmlChildCredentialsInfo);
            return new ShareTargetInfo(path, credentialsInfo);
        }

        /// <summary>
        /// Overrides the caller's values only for members that are present, so a null Path or
        /// missing credentials leave the incoming folder or credentials unchanged. Credentials are
        /// decrypted with the given decryptor.
        /// </summary>
        public void ResolveTargetVolumeInfo(IDecryptor decryptor, ref string targetSharedFolder,
            ref CCredentials targetShareCredentials) {
            if (Path != null)
                targetSharedFolder = Path;
            if (CredentialsInfo != null)
                targetShareCredentials = CredentialsInfo.Decrypt(decryptor);
        }
    }
}
