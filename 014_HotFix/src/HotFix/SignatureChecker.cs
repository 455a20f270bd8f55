/*
 * Decides whether a file carries an acceptable Authenticode signature and loads assemblies only
 * after that decision. Every public entry point goes through BuildTrustedCertificateChain, which
 * pulls the signer certificate out of the file and builds an X509Chain with the embedded CaCerts
 * as an extra store. CheckChain then accepts only a few tolerated status flags.
 * IsCylenoSignatureExistsAndCorrect adds three checks: the signer subject must be in a fixed list,
 * the last chain element's thumbprint must match a fixed list, and the signer must pass a second
 * chain-trust validation. The Load* helpers run these checks on the file the loader resolves and
 * report every failure as a BadImageFormatException.
 */
using System;
using System.IdentityModel.Selectors;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using HotFixOperation;
using HotFixOperation.Properties;
using System.IO;

namespace HotFix
{
    /// <summary>
    /// Stateless static helper. All its state is the readonly arrays below, which are read on every
    /// call and never changed, so concurrent callers share nothing mutable.
    /// </summary>
    public static class SignatureChecker
    {
        private static readonly string[] RootCaThumbprints =
        {
            "b1bc968bd4f49d622aa89a81f2150152a41d829c",
            "75e0abb6138512271c04f85fddde38e4b7242efe",
            "d69b561148f01c77c54578c10926df5b856976ad",
            "6969562e4080f424a1e7199f14baf3ee58ab6abb",
            "1f24c630cda418ef2069ffad4fdd5f463a1b69aa",
            "D856974A1E381EA135A11B0B6CA50C0EF97BE5F6",
            "\u200E5fb7ee0633e259dbad0c4c9ae6d38f1a61c7dc25"
        };

        /// <summary>
        /// Base64 DER certificates, split into lines joined with \r\n. Convert.FromBase64String
        /// skips that whitespace. BuildTrustedCertificateChain decodes and imports every entry on
        /// each call and places them in the chain's ExtraStore. That lets chain building find
        /// issuers absent from the machine stores, although they do not become trusted roots that
        /// way.
        /// </summary>
        private static readonly string[] CaCerts =
        {
            // GlobalSign ObjectSign CA
            "MIIE0zCCA7ugAwIBAgILBAAAAAABI54PryQwDQYJKoZIhvcNAQEFBQAwgYExCzAJ\r\n" +
            "BgNVBAYTAkJFMRkwFwYDVQQKExBHbG9iYWxTaWduIG52LXNhMSUwIwYDVQQLExxQ\r\n" +
            "cmltYXJ5IE9iamVjdCBQdWJsaXNoaW5nIENBMTAwLgYDVQQDEydHbG9iYWxTaWdu\r\n" +
            "IFByaW1hcnkgT2JqZWN0IFB1Ymxpc2hpbmcgQ0EwHhcNMDQwMTIyMTAwMDAwWhcN\r\n" +
            "MTcwMTI3MTAwMDAwWjBjMQswCQYDVQQGEwJCRTEZMBcGA1UEChMQR2xvYmFsU2ln\r\n" +
            "biBudi1zYTEWMBQGA1UECxMNT2JqZWN0U2lnbiBDQTEhMB8GA1UEAxMYR2xvYmFs\r\n" +
            "U2lnbiBPYmplY3RTaWduIENBMIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKC\r\n" +
            "AQEAsLHygABwzuzDjLSX7cYJjCZvid9nWYHP3hQTTMKxReJTdUH6BzZvuhFwKJR8\r\n" +
            "bXK9BxUlZToJ/4Xc+nteN4c45MdLCICYnorNWAkCwMMBSZZYiIkmWfVtxrnB+xgl\r\n" +
            "7dhiTsoKbF1w787TmykLCcb27rYW1DxUjsxd4K/b3SMJMnsygRZiCgbLes80IbZv\r\n" +
            "NraxzsuaKTVAPp1YfP+tgpj6uNWJyjXdy81XBsub5L+UqICYX3eW8Lbnq3R5QCGm\r\n" +
            "Y+nQB5G9hTi0rpasof8Uc9qlRbhNhs4qPO/U3ygOdamoiBPC5Hxgk/IlzAOEl+ZO\r\n" +
            "tp8t1rWLNDyr1Tg6yD3EsfmUzQIDAQABo4IBZzCCAWMwDgYDVR0PAQH/BAQDAgEG\r\n" +
            "MBIGA1UdEwEB/wQIMAYBAf8CAQAwHQYDVR0OBBYEFNJb80smS6Ww5139Vn/28S44\r\n" +
            "TlOgMEoGA1UdIARDMEEwPwYJKwYBBAGgMgEyMDIwMAYIKwYBBQUHAgEWJGh0dHA6\r\n" +
            "Ly93d3cuZ2xvYmFsc2lnbi5uZXQvcmVwb3NpdG9yeTA5BgNVHR8EMjAwMC6gLKAq\r\n" +
            "hihodHRwOi8vY3JsLmdsb2JhbHNpZ24ubmV0L3ByaW1vYmplY3QuY3JsME4GCCsG\r\n" +
            "AQUFBwEBBEIwQDA+BggrBgEFBQcwAoYyaHR0cDovL3NlY3VyZS5nbG9iYWxzaWdu\r\n" +
            "Lm5ldC9jYWNlcnQvUHJpbU9iamVjdC5jcnQwEQYJYIZIAYb4QgEBBAQDAgABMBMG\r\n" +
            "A1UdJQQMMAoGCCsGAQUFBwMDMB8GA1UdIwQYMBaAFBVReRp8DFn52s3YxDoTmsl4\r\n" +
            "LX9NMA0GCSqGSIb3DQEBBQUAA4IBAQAeavNt9I6pIv5wCGUuoV2rMzDdbHj6S+qt\r\n" +
            "xY3sEHpqxViXOWuS85HiDKcoHNFddo6LB3wTb63ENkOzwbwxWc8YONijO87/ymdY\r\n" +
            "v+DxrGE+ojsevAJbQaxEa/Um8+1eqGX2ymWmP8r1d+ulhipYKVb4vhYQQOnS/Fcs\r\n" +
            "Y2E3ZiU5IC4HA6A2AyWUvXzrftOjwsV2FnUwkrn/dkE1IWjRDl5cjsMDYOaAQPzA\r\n" +
            "XaJUbm6SZ6eBEoeioyvbt03/5NXH5QXm1fGu/M1mGCHzPkfJ5ZVCYSydJoCyD6g9\r\n" +
            "DsmneN9udIwsRvZy6TxkayhVxEtkM8t4VBM48NVxBtQ+DQo1DuCz",

            // GlobalSign Primary Object Publishing CA
            "MIIEDTCCAvWgAwIBAgILBAAAAAABI54PrLMwDQYJKoZIhvcNAQEFBQAwVzELMAkG\r\n" +
            "A1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsTB1Jv\r\n" +
            "b3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw05OTAxMjgxMzAw\r\n" +
            "MDBaFw0xNzAxMjcxMjAwMDBaMIGBMQswCQYDVQQGEwJCRTEZMBcGA1UEChMQR2xv\r\n" +
            "YmFsU2lnbiBudi1zYTElMCMGA1UECxMcUHJpbWFyeSBPYmplY3QgUHVibGlzaGlu\r\n" +
            "ZyBDQTEwMC4GA1UEAxMnR2xvYmFsU2lnbiBQcmltYXJ5IE9iamVjdCBQdWJsaXNo\r\n" +
            "aW5nIENBMIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAopt1KqcTuglx\r\n" +
            "JBjfoQZiKRKe3J51c+jfVldplhNWT/LIvAFY7SaGcgtg9RnFVQNXm7kQyaHUdED/\r\n" +
            "bADo5lM3/rfaeT64UjjpgSyfDjNSps1wzkpdYvTRZ168l0oHyrzdjUexzfFlW4UB\r\n" +
            "sEtr3s2OLvVQ6KOcnSaYazZjQQNwRPBf4iV1eVB9X6EGokYMVZVHFNORRoZomecn\r\n" +
            "9JTsmkFR95bUeozhRJdocQPYWG+9tBBC7g1mdUaLRJbSMAASB2P3RJsBcMpWb5xY\r\n" +
            "lyonF4sucVJtRqunKw9/FkhkyFL6BhcAB3TXRbMM9XiVc+gK7sTgcoweEaoeu17O\r\n" +
            "+bQA7nO9zQIDAQABo4GuMIGrMA4GA1UdDwEB/wQEAwIBBjAPBgNVHRMBAf8EBTAD\r\n" +
            "AQH/MB0GA1UdDgQWBBQVUXkafAxZ+drN2MQ6E5rJeC1/TTAzBgNVHR8ELDAqMCig\r\n" +
            "JqAkhiJodHRwOi8vY3JsLmdsb2JhbHNpZ24ubmV0L1Jvb3QuY3JsMBMGA1UdJQQM\r\n" +
            "MAoGCCsGAQUFBwMDMB8GA1UdIwQYMBaAFGB7ZhpFDZfKiVAvfQTNNKj//P1LMA0G\r\n" +
            "CSqGSIb3DQEBBQUAA4IBAQC1eKaifAS3f8l/fWq8cfopMGDC9GIe/n9DHptu4rIf\r\n" +
            "cwuFdlt99U5JBi/U+reRQO/tb42OE4NUxSoCPQqk3JkLer13L8xAwY/zxIxOcroQ\r\n" +
            "fOb/ZCvHzmyn/NeafI5GjQGDTUI725w/nzJhV9cXsLM2ZvCz/URvgTexlE6nViWJ\r\n" +
            "9YrWbRFiYnlcQpACGNOcI/wI6GRFuS1+gFtOr8OKKZKDeB+RQTSvhcX9B5lOLFz+\r\n" +
            "x/0XuyUlMU1ytbUpS0iaN28TxxFOSkUefi8xnKvoUq/WZ5c0iF8OJ2pmUtFax6ww\r\n" +
            "LCA43Sv/OuvOEEWConsboSBzVpsqk+YEUQZsG9wviZST",

            // GlobalSign CodeSigning CA - G3 - https://www.globalsign.com/en/repository/GlobalSign_Code_Dual_CA_-_Issued_19_10_2016.crt
// ReSharper disable once StringLiteralTypo
            "MIIEiDCCA3CgAwIBAgIOR8MP/vwiuygPlv6nUlEwDQYJKoZIhvcNAQEFBQAwVzEL\r\n" +
            "MAkGA1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsT\r\n" +
            "B1Jvb3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw0xNjAzMTYw\r\n" +
            "MDAwMDBaFw0yNDAzMTYwMDAwMDBaMFExCzAJBgNVBAYTAkJFMRkwFwYDVQQKExBH\r\n" +
            "bG9iYWxTaWduIG52LXNhMScwJQYDVQQDEx5HbG9iYWxTaWduIENvZGVTaWduaW5n\r\n" +
            "IENBIC0gRzMwggEiMA0GCSqGSIb3DQEBAQUAA4IBDwAwggEKAoIBAQDGoDWIU1eL\r\n" +
            "8OyshkBkm35Op00qS88wTlMLgIfz/A0dzV7iqhG4y8wZjpniE0u+dl2fkUdXXE2q\r\n" +
            "By1FVe6mN/SwUKo2NiU6KWB3PrFx86RE6DFKoHF2ESYQxauH7LBZCY28Mv9Hs3cC\r\n" +
            "UjH+vPhnW/F+KLyCx+n6lN5oq0Ucoou1Acbty4XVNbW3GBOuR19uUgJHckpq5zbP\r\n" +
            "WuJE7fHQtgg790ns/7c5PbmS7HGPOcftiFNIhVhLPhK5AEhBVryjUjpkLK46DCmk\r\n" +
            "MPfGZFC9/FfQHQUMe8y8Q25lJFByP7Xz5+ZV4Ul4t0NDSqfYHI7A0pvd09fMtFGG\r\n" +
            "XzHJLDRmOHJbAgMBAAGjggFWMIIBUjAOBgNVHQ8BAf8EBAMCAQYwHQYDVR0lBBYw\r\n" +
            "FAYIKwYBBQUHAwMGCCsGAQUFBwMJMBIGA1UdEwEB/wQIMAYBAf8CAQAwHQYDVR0O\r\n" +
            "BBYEFLPT5tVxVn05WLN40iu496Ef/UubMB8GA1UdIwQYMBaAFGB7ZhpFDZfKiVAv\r\n" +
            "fQTNNKj//P1LMD0GCCsGAQUFBwEBBDEwLzAtBggrBgEFBQcwAYYhaHR0cDovL29j\r\n" +
            "c3AuZ2xvYmFsc2lnbi5jb20vcm9vdHIxMDMGA1UdHwQsMCowKKAmoCSGImh0dHA6\r\n" +
            "Ly9jcmwuZ2xvYmFsc2lnbi5jb20vcm9vdC5jcmwwWQYDVR0gBFIwUDALBgkrBgEE\r\n" +
            "AaAyATIwQQYJKwYBBAGgMgFfMDQwMgYIKwYBBQUHAgEWJmh0dHBzOi8vd3d3Lmds\r\n" +
            "b2JhbHNpZ24uY29tL3JlcG9zaXRvcnkvMA0GCSqGSIb3DQEBBQUAA4IBAQA7QbvI\r\n" +
            "T1YRgrcZ49ltwYWunmkOyEMmI0uNRMjofV8HDlNB1WNESokLuHSsfbV4eS+EJuLX\r\n" +
            "97rRri39ac/6fGTcJBYqStrAl6m71d2I56GSmgql9ve6zoXW5OPUVd7t3D4hHxvI\r\n" +
            "d4jP/GX7BbSPEqYw0w1mmC9sLm+FGHyP9fb7sasQ4YMnCIWwcyG6XSy6gzC3OYTd\r\n" +
            "XbZ/0ou0VVNMQqK8Smx4OVtjHKN4J7++NINrbXseYPvCmw2IrIxyVGvcO4i6gVJe\r\n" +
            "aJeDuM5/o8356i8mdvrNCwasQ0RJe/ZMlEKyq8/VQtUZQmluYYZkx7N9B4vb5XZ7\r\n" +
            "bl9lqRaQos7krmSS",

            // GlobalSign Root CA - R3 - https://www.globalsign.com/it/repository/GlobalSign_Root_certificate_R3_expire_Mar_2029.crt
            "MIIDXzCCAkegAwIBAgILBAAAAAABIVhTCKIwDQYJKoZIhvcNAQELBQAwTDEgMB4G\r\n" +
            "A1UECxMXR2xvYmFsU2lnbiBSb290IENBIC0gUjMxEzARBgNVBAoTCkdsb2JhbFNp\r\n" +
            "Z24xEzARBgNVBAMTCkdsb2JhbFNpZ24wHhcNMDkwMzE4MTAwMDAwWhcNMjkwMzE4\r\n" +
            "MTAwMDAwWjBMMSAwHgYDVQQLExdHbG9iYWxTaWduIFJvb3QgQ0EgLSBSMzETMBEG\r\n" +
            "A1UEChMKR2xvYmFsU2lnbjETMBEGA1UEAxMKR2xvYmFsU2lnbjCCASIwDQYJKoZI\r\n" +
            "hvcNAQEBBQADggEPADCCAQoCggEBAMwldpB5BngiFvXAg7aEyiie/QV2EcWtiHL8\r\n" +
            "RgJDx7KKnQRfJMsuS+FggkbhUqsMgUdwbN1k0ev1LKMPgj0MK66X17YUhhB5uzsT\r\n" +
            "gHeMCOFJ0mpiLx9e+pZo34knlTifBtc+ycsmWQ1z3rDI6SYOgxXG71uL0gRgykmm\r\n" +
            "KPZpO/bLyCiR5Z2KYVc3rHQU3HTgOu5yLy6c+9C7v/U9AOEGM+iCK65TpjoWc4zd\r\n" +
            "QQ4gOsC0p6Hpsk+QLjJg6VfLuQSSaGjlOCZgdbKfd/+RFO+uIEn8rUAVSNECMWEZ\r\n" +
            "XriX7613t2Saer9fwRPvm2L7DWzgVGkWqQPabumDk3F2xmmFghcCAwEAAaNCMEAw\r\n" +
            "DgYDVR0PAQH/BAQDAgEGMA8GA1UdEwEB/wQFMAMBAf8wHQYDVR0OBBYEFI/wS3+o\r\n" +
            "LkUkrk1Q+mOai97i3Ru8MA0GCSqGSIb3DQEBCwUAA4IBAQBLQNvAUKr+yAzv95ZU\r\n" +
            "RUm7lgAJQayzE4aGKAczymvmdLm6AC2upArT9fHxD4q/c2dKg8dEe3jgr25sbwMp\r\n" +
            "jjM5RcOO5LlXbKr8EpbsU8Yt5CRsuZRj+9xTaGdWPoO4zzUhw8lo/s7awlOqzJCK\r\n" +
            "6fBdRoyV3XpYKBovHd7NADdBj+1EbddTKJd+82cEHhXXipa0095MJ6RMG3NzdvQX\r\n" +
            "mcIfeg7jLQitChws/zyrVQ4PkX4268NXSb7hLi18YIvDQVETI53O9zJrlAGomecs\r\n" +
            "Mx86OyXShkDOOyyGeMlhLxS67ttVb9+E7gUJTb0o2HLO02JQZR7rkpeDMdmztcpH\r\n" +
            "WD9f",

            // GlobalSign Root CA - R2 - https://www.globalsign.com/en/repository/GlobalSign_Root_R2.crt
            "MIIDujCCAqKgAwIBAgILBAAAAAABD4Ym5g0wDQYJKoZIhvcNAQEFBQAwTDEgMB4G\r\n" +
            "A1UECxMXR2xvYmFsU2lnbiBSb290IENBIC0gUjIxEzARBgNVBAoTCkdsb2JhbFNp\r\n" +
            "Z24xEzARBgNVBAMTCkdsb2JhbFNpZ24wHhcNMDYxMjE1MDgwMDAwWhcNMjExMjE1\r\n" +
            "MDgwMDAwWjBMMSAwHgYDVQQLExdHbG9iYWxTaWduIFJvb3QgQ0EgLSBSMjETMBEG\r\n" +
            "A1UEChMKR2xvYmFsU2lnbjETMBEGA1UEAxMKR2xvYmFsU2lnbjCCASIwDQYJKoZI\r\n" +
            "hvcNAQEBBQADggEPADCCAQoCggEBAKbPJA6+Lm8omUVCxKs+IVSbC9N/hHD6ErPL\r\n" +
            "v4dfxn+G07IwXNb9rfF73OX4YJYJkhD10FPe+3t+c4isUoh7SqbKSaZeqKeMWhG8\r\n" +
            "eoLrvozps6yWJQeXSpkqBy+0Hne/ig+1AnwblrjFuTosvNYSuetZfeLQBoZfXklq\r\n" +
            "tTleiDTsvHgMCJiEbKjNS7SgfQx5TfC4LcshytVsW33hoCmEofnTlEnLJGKRILzd\r\n" +
            "C9XZzPnqJworc5HGnRusyMvo4KD0L5CLTfuwNhv2GXqF4G3yYROIXJ/gkwpRl4pa\r\n" +
            "zq+r1feqCapgvdzZX99yqWATXgAByUr6P6TqBwMhAo6CygPCm48CAwEAAaOBnDCB\r\n" +
            "mTAOBgNVHQ8BAf8EBAMCAQYwDwYDVR0TAQH/BAUwAwEB/zAdBgNVHQ4EFgQUm+IH\r\n" +
            "V2ccHsBqBt5ZtJot39wZhi4wNgYDVR0fBC8wLTAroCmgJ4YlaHR0cDovL2NybC5n\r\n" +
            "bG9iYWxzaWduLm5ldC9yb290LXIyLmNybDAfBgNVHSMEGDAWgBSb4gdXZxwewGoG\r\n" +
            "3lm0mi3f3BmGLjANBgkqhkiG9w0BAQUFAAOCAQEAmYFThxxol4aR7OBKuEQLq4Gs\r\n" +
            "J0/WwbgcQ3izDJr86iw8bmEbTUsp9Z8FHSbBuOmDAGJFtqkIk7mpM0sYmsL4h4hO\r\n" +
            "291xNBrBVNpGP+DTKqttVCL1OmLNIG+6KYnX3ZHu01yiPqFbQfXf5WRDLenVOavS\r\n" +
            "ot+3i9DAgBkcRcAtjOj4LaR0VknFBbVPFd5uRHg5h6h+u/N5GJG79G+dwfCMNYxd\r\n" +
            "AfvDbbnvRG15RjF+Cv6pgsH/76tuIMRQyV+dTZsXjAzlAcmgQWpzU/qlULRuJQ/7\r\n" +
            "TBj0/VLZjmmx6BEP3ojY+x1J96relc8geMJgEtslQIxq/H5COEBkEveegeGTLg==",

            // GlobalSign Root CA - R1 - https://www.globalsign.com/en/repository/GlobalSignRootCA.crt
            "MIIDdTCCAl2gAwIBAgILBAAAAAABFUtaw5QwDQYJKoZIhvcNAQEFBQAwVzELMAkG\r\n" +
            "A1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsTB1Jv\r\n" +
            "b3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw05ODA5MDExMjAw\r\n" +
            "MDBaFw0yODAxMjgxMjAwMDBaMFcxCzAJBgNVBAYTAkJFMRkwFwYDVQQKExBHbG9i\r\n" +
            "YWxTaWduIG52LXNhMRAwDgYDVQQLEwdSb290IENBMRswGQYDVQQDExJHbG9iYWxT\r\n" +
            "aWduIFJvb3QgQ0EwggEiMA0GCSqGSIb3DQEBAQUAA4IBDwAwggEKAoIBAQDaDuaZ\r\n" +
            "jc6j40+Kfvvxi4Mla+pIH/EqsLmVEQS98GPR4mdmzxzdzxtIK+6NiY6arymAZavp\r\n" +
            "xy0Sy6scTHAHoT0KMM0VjU/43dSMUBUc71DuxC73/OlS8pF94G3VNTCOXkNz8kHp\r\n" +
            "1Wrjsok6Vjk4bwY8iGlbKk3Fp1S4bInMm/k8yuX9ifUSPJJ4ltbcdG6TRGHRjcdG\r\n" +
            "snUOhugZitVtbNV4FpWi6cgKOOvyJBNPc1STE4U6G7weNLWLBYy5d4ux2x8gkasJ\r\n" +
            "U26Qzns3dLlwR5EiUWMWea6xrkEmCMgZK9FGqkjWZCrXgzT/LCrBbBlDSgeF59N8\r\n" +
            "9iFo7+ryUp9/k5DPAgMBAAGjQjBAMA4GA1UdDwEB/wQEAwIBBjAPBgNVHRMBAf8E\r\n" +
            "BTADAQH/MB0GA1UdDgQWBBRge2YaRQ2XyolQL30EzTSo//z9SzANBgkqhkiG9w0B\r\n" +
            "AQUFAAOCAQEA1nPnfE920I2/7LqivjTFKDK1fPxsnCwrvQmeU79rXqoRSLblCKOz\r\n" +
            "yj1hTdNGCbM+w6DjY1Ub8rrvrTnhQ7k4o+YviiY776BQVvnGCv04zcQLcFGUl5gE\r\n" +
            "38NflNUVyRRBnMRddWQVDf9VMOyGj/8N7yy5Y0b2qvzfvGn9LhJIZJrglfCm7ymP\r\n" +
            "AbEVtQwdpf5pLGkkeB6zpxxxYu7KyJesF12KwvhHhm4qxFYxldBniYUr+WymXUad\r\n" +
            "DKqC5JlR3XC321Y9YeRq4VzW9v493kHMB65jUr9TU/Qr6cf9tveCX4XSQRjbgbME\r\n" +
            "HMUfpIBvFSDJ3gyICh3WZlXi/EjJKSZp4A==",

            // GlobalSign ECC Root CA - R4 - https://www.globalsign.com/en/repository/GlobalSign_ECC_Root_CA_-_R4.crt
            "MIIB4TCCAYegAwIBAgIRKjikHJYKBN5CsiilC+g0mAIwCgYIKoZIzj0EAwIwUDEk\r\n" +
            "MCIGA1UECxMbR2xvYmFsU2lnbiBFQ0MgUm9vdCBDQSAtIFI0MRMwEQYDVQQKEwpH\r\n" +
            "bG9iYWxTaWduMRMwEQYDVQQDEwpHbG9iYWxTaWduMB4XDTEyMTExMzAwMDAwMFoX\r\n" +
            "DTM4MDExOTAzMTQwN1owUDEkMCIGA1UECxMbR2xvYmFsU2lnbiBFQ0MgUm9vdCBD\r\n" +
            "QSAtIFI0MRMwEQYDVQQKEwpHbG9iYWxTaWduMRMwEQYDVQQDEwpHbG9iYWxTaWdu\r\n" +
            "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEuMZ5049sJQ6fLjkZHAOkrprlOQcJ\r\n" +
            "FspjsbmG+IpXwVfOQvpzofdlQv8ewQCybnMO/8ch5RikqtlxP6jUuc6MHaNCMEAw\r\n" +
            "DgYDVR0PAQH/BAQDAgEGMA8GA1UdEwEB/wQFMAMBAf8wHQYDVR0OBBYEFFSwe61F\r\n" +
            "uOJAf/sKbvu+M8k8o4TVMAoGCCqGSM49BAMCA0gAMEUCIQDckqGgE6bPA7DmxCGX\r\n" +
            "kPoUVy0D7O48027KqGx2vKLeuwIgJ6iFJzWbVsaj8kfSt24bAgAXqmemFZHe+pTs\r\n" +
            "ewv4n4Q=",

            // GlobalSign ECC Root CA - R5 - https://www.globalsign.com/en/repository/GlobalSign_ECC_Root_CA_-_R5.crt
            "MIICHjCCAaSgAwIBAgIRYFlJ4CYuu1X5CneKcflK2GwwCgYIKoZIzj0EAwMwUDEk\r\n" +
            "MCIGA1UECxMbR2xvYmFsU2lnbiBFQ0MgUm9vdCBDQSAtIFI1MRMwEQYDVQQKEwpH\r\n" +
            "bG9iYWxTaWduMRMwEQYDVQQDEwpHbG9iYWxTaWduMB4XDTEyMTExMzAwMDAwMFoX\r\n" +
            "DTM4MDExOTAzMTQwN1owUDEkMCIGA1UECxMbR2xvYmFsU2lnbiBFQ0MgUm9vdCBD\r\n" +
            "QSAtIFI1MRMwEQYDVQQKEwpHbG9iYWxTaWduMRMwEQYDVQQDEwpHbG9iYWxTaWdu\r\n" +
            "MHYwEAYHKoZIzj0CAQYFK4EEACIDYgAER0UOlvt9Xb/pOdEh+J8LttV7HpI6SFkc\r\n" +
            "8GIxLcB6KP4ap1yztsyX50XUWPrRd21DosCHZTQKH3rd6zwzocWdTaRvQZU4f8ke\r\n" +
            "hOvRnkmSh5SHDDqFSmafnVmTTZdhBoZKo0IwQDAOBgNVHQ8BAf8EBAMCAQYwDwYD\r\n" +
            "VR0TAQH/BAUwAwEB/zAdBgNVHQ4EFgQUPeYpSJvqB8ohREom3m7e0oPQn1kwCgYI\r\n" +
            "KoZIzj0EAwMDaAAwZQIxAOVpEslu28YxuglB4Zf4+/2a4n0Sye18ZNPLBSWLVtmg\r\n" +
            "515dTguDnFt2KaAJJiFqYgIwcdK1j1zqO+F4CYWodZI7yFz9SO8NdCKoCOJuxUnO\r\n" +
            "xwy8p2Fp8fc74SrL+SvzZpA3",

            // GlobalSign Root CA - R6
            "MIIFgzCCA2ugAwIBAgIORea7A4Mzw4VlSOb/RVEwDQYJKoZIhvcNAQEMBQAwTDEg\r\n" +
            "MB4GA1UECxMXR2xvYmFsU2lnbiBSb290IENBIC0gUjYxEzARBgNVBAoTCkdsb2Jh\r\n" +
            "bFNpZ24xEzARBgNVBAMTCkdsb2JhbFNpZ24wHhcNMTQxMjEwMDAwMDAwWhcNMzQx\r\n" +
            "MjEwMDAwMDAwWjBMMSAwHgYDVQQLExdHbG9iYWxTaWduIFJvb3QgQ0EgLSBSNjET\r\n" +
            "MBEGA1UEChMKR2xvYmFsU2lnbjETMBEGA1UEAxMKR2xvYmFsU2lnbjCCAiIwDQYJ\r\n" +
            "KoZIhvcNAQEBBQADggIPADCCAgoCggIBAJUH6HPKZvnsFMp7PPcNCPG0RQssgrRI\r\n" +
            "xutbPK6DuEGSMxSkb3/pKszGsIhrxbaJ0cay/xTOURQh7ErdG1rG1ofuTToVBu1k\r\n" +
            "ZguSgMpE3nOUTvOniX9PeGMIyBJQbUJmL025eShNUhqKGoC3GYEOfsSKvGRMIRxD\r\n" +
            "aNc9PIrFsmbVkJq3MQbFvuJtMgamHvm566qjuL++gmNQ0PAYid/kD3n16qIfKtJw\r\n" +
            "LnvnvJO7bVPiSHyMEAc4/2ayd2F+4OqMPKq0pPbzlUoSB239jLKJz9CgYXfIWHSw\r\n" +
            "1CM69106yqLbnQneXUQtkPGBzVeS+n68UARjNN9rkxi+azayOeSsJDa38O+2HBNX\r\n" +
            "k7besvjihbdzorg1qkXy4J02oW9UivFyVm4uiMVRQkQVlO6jxTiWm05OWgtH8wY2\r\n" +
            "SXcwvHE35absIQh1/OZhFj931dmRl4QKbNQCTXTAFO39OfuD8l4UoQSwC+n+7o/h\r\n" +
            "bguyCLNhZglqsQY6ZZZZwPA1/cnaKI0aEYdwgQqomnUdnjqGBQCe24DWJfncBZ4n\r\n" +
            "WUx2OVvq+aWh2IMP0f/fMBH5hc8zSPXKbWQULHpYT9NLCEnFlWQaYw55PfWzjMpY\r\n" +
            "rZxCRXluDocZXFSxZba/jJvcE+kNb7gu3GduyYsRtYQUigAZcIN5kZeR1Bonvzce\r\n" +
            "MgfYFGM8KEyvAgMBAAGjYzBhMA4GA1UdDwEB/wQEAwIBBjAPBgNVHRMBAf8EBTAD\r\n" +
            "AQH/MB0GA1UdDgQWBBSubAWjkxPioufi1xzWx/B/yGdToDAfBgNVHSMEGDAWgBSu\r\n" +
            "bAWjkxPioufi1xzWx/B/yGdToDANBgkqhkiG9w0BAQwFAAOCAgEAgyXt6NH9lVLN\r\n" +
            "nsAEoJFp5lzQhN7craJP6Ed41mWYqVuoPId8AorRbrcWc+ZfwFSY1XS+wc3iEZGt\r\n" +
            "Ixg93eFyRJa0lV7Ae46ZeBZDE1ZXs6KzO7V33EByrKPrmzU+sQghoefEQzd5Mr61\r\n" +
            "55wsTLxDKZmOMNOsIeDjHfrYBzN2VAAiKrlNIC5waNrlU/yDXNOd8v9EDERm8tLj\r\n" +
            "vUYAGm0CuiVdjaExUd1URhxN25mW7xocBFymFe944Hn+Xds+qkxV/ZoVqW/hpvvf\r\n" +
            "cDDpw+5CRu3CkwWJ+n1jez/QcYF8AOiYrg54NMMl+68KnyBr3TsTjxKM4kEaSHpz\r\n" +
            "oHdpx7Zcf4LIHv5YGygrqGytXm3ABdJ7t+uA/iU3/gKbaKxCXcPu9czc8FB10jZp\r\n" +
            "nOZ7BN9uBmm23goJSFmH63sUYHpkqmlD75HHTOwY3WzvUy2MmeFe8nI+z1TIvWfs\r\n" +
            "pA9MRf/TuTAjB0yPEL+GltmZWrSZVxykzLsViVO6LAUP5MSeGbEYNNVMnbrt9x+v\r\n" +
            "JJUEeKgDu+6B5dpffItKoZB0JaezPkvILFa9x8jvOOJckvB595yEunQtYQEgfn7R\r\n" +
            "8k8HWV+LLUNS60YMlOH1Zkd5d9VUWx+tJDfLRVpOoERIyNiwmcUVhAn21klJwGW4\r\n" +
            "5hpxbqCo8YLoRT5s1gLXCmeDBVrJpBA=",

            // DigiCert EV Code Signing CA (SHA2)
            "MIIGvDCCBaSgAwIBAgIQA/G04V86gvEUlniz19hHXDANBgkqhkiG9w0BAQsFADBs\r\n" +
            "MQswCQYDVQQGEwJVUzEVMBMGA1UEChMMRGlnaUNlcnQgSW5jMRkwFwYDVQQLExB3\r\n" +
            "d3cuZGlnaWNlcnQuY29tMSswKQYDVQQDEyJEaWdpQ2VydCBIaWdoIEFzc3VyYW5j\r\n" +
            "ZSBFViBSb290IENBMB4XDTEyMDQxODEyMDAwMFoXDTI3MDQxODEyMDAwMFowbDEL\r\n" +
            "MAkGA1UEBhMCVVMxFTATBgNVBAoTDERpZ2lDZXJ0IEluYzEZMBcGA1UECxMQd3d3\r\n" +
            "LmRpZ2ljZXJ0LmNvbTErMCkGA1UEAxMiRGlnaUNlcnQgRVYgQ29kZSBTaWduaW5n\r\n" +
            "IENBIChTSEEyKTCCASIwDQYJKoZIhvcNAQEBBQADggEPADCCAQoCggEBAKdT+g+y\r\n" +
            "tRPxZM+EgPyugDXRttfHoyysGiys8YSsOjUSOpKRulfkxMnzL6hIPLfWbtyXIrpR\r\n" +
            "eWGvQy8Nt5u0STGuRFg+pKGWp4dPI37DbGUkkFU+ocojfMVC6cR6YkWbfd5jdMue\r\n" +
            "YyX4hJqarUVPrn0fyBPLdZvJ4eGK+AsMmPTKPtBFqnoepViTNjS+Ky4rMVhmtDIQ\r\n" +
            "n53wUqHv6D7TdvJAWtz6aj0bS612sIxc7ja6g+owqEze8QsqWEGIrgCJqwPRFoIg\r\n" +
            "InbrXlQ4EmLh0nAk2+0fcNJkCYAt4radzh/yuyHzbNvYsxl7ilCf7+w2Clyat0rT\r\n" +
            "CKA5ef3dvz06CSUCAwEAAaOCA1gwggNUMBIGA1UdEwEB/wQIMAYBAf8CAQAwDgYD\r\n" +
            "VR0PAQH/BAQDAgGGMBMGA1UdJQQMMAoGCCsGAQUFBwMDMH8GCCsGAQUFBwEBBHMw\r\n" +
            "cTAkBggrBgEFBQcwAYYYaHR0cDovL29jc3AuZGlnaWNlcnQuY29tMEkGCCsGAQUF\r\n" +
            "BzAChj1odHRwOi8vY2FjZXJ0cy5kaWdpY2VydC5jb20vRGlnaUNlcnRIaWdoQXNz\r\n" +
            "dXJhbmNlRVZSb290Q0EuY3J0MIGPBgNVHR8EgYcwgYQwQKA+oDyGOmh0dHA6Ly9j\r\n" +
            "cmwzLmRpZ2ljZXJ0LmNvbS9EaWdpQ2VydEhpZ2hBc3N1cmFuY2VFVlJvb3RDQS5j\r\n" +
            "cmwwQKA+oDyGOmh0dHA6Ly9jcmw0LmRpZ2ljZXJ0LmNvbS9EaWdpQ2VydEhpZ2hB\r\n" +
            "c3N1cmFuY2VFVlJvb3RDQS5jcmwwggHEBgNVHSAEggG7MIIBtzCCAbMGCWCGSAGG\r\n" +
            "/WwDAjCCAaQwOgYIKwYBBQUHAgEWLmh0dHA6Ly93d3cuZGlnaWNlcnQuY29tL3Nz\r\n" +
            "bC1jcHMtcmVwb3NpdG9yeS5odG0wggFkBggrBgEFBQcCAjCCAVYeggFSAEEAbgB5\r\n" +
            "ACAAdQBzAGUAIABvAGYAIAB0AGgAaQBzACAAQwBlAHIAdABpAGYAaQBjAGEAdABl\r\n" +
            "ACAAYwBvAG4AcwB0AGkAdAB1AHQAZQBzACAAYQBjAGMAZQBwAHQAYQBuAGMAZQAg\r\n" +
            "AG8AZgAgAHQAaABlACAARABpAGcAaQBDAGUAcgB0ACAAQwBQAC8AQwBQAFMAIABh\r\n" +
            "AG4AZAAgAHQAaABlACAAUgBlAGwAeQBpAG4AZwAgAFAAYQByAHQAeQAgAEEAZwBy\r\n" +
            "AGUAZQBtAGUAbgB0ACAAdwBoAGkAYwBoACAAbABpAG0AaQB0ACAAbABpAGEAYgBp\r\n" +
            "AGwAaQB0AHkAIABhAG4AZAAgAGEAcgBlACAAaQBuAGMAbwByAHAAbwByAGEAdABl\r\n" +
            "AGQAIABoAGUAcgBlAGkAbgAgAGIAeQAgAHIAZQBmAGUAcgBlAG4AYwBlAC4wHQYD\r\n" +
            "VR0OBBYEFI/ofvBtMmoABSPHcJdqOpD/a+rUMB8GA1UdIwQYMBaAFLE+w2kD+L9H\r\n" +
            "AdSYJhoIAu9jZCvDMA0GCSqGSIb3DQEBCwUAA4IBAQAZM0oMgTM32602yeTJOru1\r\n" +
            "Gy56ouL0Q0IXnr9OoU3hsdvpgd2fAfLkiNXp/gn9IcHsXYDS8NbBQ8L+dyvb+deR\r\n" +
            "M85s1bIZO+Yu1smTT4hAjs3h9X7xD8ZZVnLo62pBvRzVRtV8ScpmOBXBv+CRcHeH\r\n" +
            "3MmNMckMKaIz7Y3ih82JjT8b/9XgGpeLfNpt+6jGsjpma3sBs83YpjTsEgGrlVil\r\n" +
            "xFNXqGDm5wISoLkjZKJNu3yBJWQhvs/uQhhDl7ulNwavTf8mpU1hS+xGQbhlzrh5\r\n" +
            "ngiWC4GMijuPx5mMoypumG1eYcaWt4q5YS2TuOsOBEPX9f6m8GLUmWqlwcHwZJSA",

            // GlobalSign CodeSigning CA - G2
            "MIIEKDCCAxCgAwIBAgILBAAAAAABL07hNVwwDQYJKoZIhvcNAQEFBQAwVzELMAkG\r\n" +
            "A1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsTB1Jv\r\n" +
            "b3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw0xMTA0MTMxMDAw\r\n" +
            "MDBaFw0xOTA0MTMxMDAwMDBaMFExCzAJBgNVBAYTAkJFMRkwFwYDVQQKExBHbG9i\r\n" +
            "YWxTaWduIG52LXNhMScwJQYDVQQDEx5HbG9iYWxTaWduIENvZGVTaWduaW5nIENB\r\n" +
            "IC0gRzIwggEiMA0GCSqGSIb3DQEBAQUAA4IBDwAwggEKAoIBAQCyTxTnEL7XJnKr\r\n" +
            "NpfvU79ChF5Y0Yoo/ENGb34oRFALdV0A1zwKRJ4gaqT3RUo3YKNuPxL6bfq2RsNq\r\n" +
            "o7gMJygCVyjRUPdhOVW4w+ElhlI8vwUd17Oa+JokMUnVoqni05GrPjxz7/Yp8cg1\r\n" +
            "0DB7f06SpQaPh+LO9cFjZqwYaSrBXrta6G6V/zuAYp2Zx8cvZtX9YhqCVVrG+kB3\r\n" +
            "jskwPBvw8jW4bFmc/enWyrRAHvcEytFnqXTjpQhU2YM1O46MIwx1tt6GSp4aPgpQ\r\n" +
            "STic0qiQv5j6yIwrJxF+KvvO3qmuOJMi+qbs+1xhdsNE1swMfi9tBoCidEC7tx/0\r\n" +
            "O9dzVB/zAgMBAAGjgfowgfcwDgYDVR0PAQH/BAQDAgEGMBIGA1UdEwEB/wQIMAYB\r\n" +
            "Af8CAQAwHQYDVR0OBBYEFAhu2Lacir/tPtfDdF3MgB+oL1B6MEcGA1UdIARAMD4w\r\n" +
            "PAYEVR0gADA0MDIGCCsGAQUFBwIBFiZodHRwczovL3d3dy5nbG9iYWxzaWduLmNv\r\n" +
            "bS9yZXBvc2l0b3J5LzAzBgNVHR8ELDAqMCigJqAkhiJodHRwOi8vY3JsLmdsb2Jh\r\n" +
            "bHNpZ24ubmV0L3Jvb3QuY3JsMBMGA1UdJQQMMAoGCCsGAQUFBwMDMB8GA1UdIwQY\r\n" +
            "MBaAFGB7ZhpFDZfKiVAvfQTNNKj//P1LMA0GCSqGSIb3DQEBBQUAA4IBAQAiXMXd\r\n" +
            "PfQLcNjj9efFjgkBu7GWNlxaB63HqERJUSV6rg2kGTuSnM+5Qia7O2yX58fOEW1o\r\n" +
            "kdqNbfFTTVQ4jGHzyIJ2ab6BMgsxw2zJniAKWC/wSP5+SAeq10NYlHNUBDGpeA07\r\n" +
            "jLBwwT1+170vKsPi9Y8MkNxrpci+aF5dbfh40r5JlR4VeAiR+zTIvoStvODG3Rjb\r\n" +
            "88rwe8IUPBi4A7qVPiEeP2Bpen9qA56NSvnwKCwwhF7sJnJCsW3LZMMSjNaES2dB\r\n" +
            "fLEDF3gJ462otpYtpH6AA0+I98FrWkYVzSwZi9hwnOUtSYhgcqikGVJwQ17a1kYD\r\n" +
            "sGgOJO9K9gslJO8k",

            // DigiCert High Assurance EV Root CA
            "MIIDxTCCAq2gAwIBAgIQAqxcJmoLQJuPC3nyrkYldzANBgkqhkiG9w0BAQUFADBs\r\n" +
            "MQswCQYDVQQGEwJVUzEVMBMGA1UEChMMRGlnaUNlcnQgSW5jMRkwFwYDVQQLExB3\r\n" +
            "d3cuZGlnaWNlcnQuY29tMSswKQYDVQQDEyJEaWdpQ2VydCBIaWdoIEFzc3VyYW5j\r\n" +
            "ZSBFViBSb290IENBMB4XDTA2MTExMDAwMDAwMFoXDTMxMTExMDAwMDAwMFowbDEL\r\n" +
            "MAkGA1UEBhMCVVMxFTATBgNVBAoTDERpZ2lDZXJ0IEluYzEZMBcGA1UECxMQd3d3\r\n" +
            "LmRpZ2ljZXJ0LmNvbTErMCkGA1UEAxMiRGlnaUNlcnQgSGlnaCBBc3N1cmFuY2Ug\r\n" +
            "RVYgUm9vdCBDQTCCASIwDQYJKoZIhvcNAQEBBQADggEPADCCAQoCggEBAMbM5XPm\r\n" +
            "+9S75S0tMqbf5YE/yc0lSbZxKsPVlDRnogocsF9ppkCxxLeyj9CYpKlBWTrT3JTW\r\n" +
            "PNt0OKRKzE0lgvdKpVMSOO7zSW1xkX5jtqumX8OkhPhPYlG++MXs2ziS4wblCJEM\r\n" +
            "xChBVfvLWokVfnHoNb9Ncgk9vjo4UFt3MRuNs8ckRZqnrG0AFFoEt7oT61EKmEFB\r\n" +
            "Ik5lYYeBQVCmeVyJ3hlKV9Uu5l0cUyx+mM0aBhakaHPQNAQTXKFx01p8VdteZOE3\r\n" +
            "hzBWBOURtCmAEvF5OYiiAhF8J2a3iLd48soKqDirCmTCv2ZdlYTBoSUeh10aUAsg\r\n" +
            "EsxBu24LUTi4S8sCAwEAAaNjMGEwDgYDVR0PAQH/BAQDAgGGMA8GA1UdEwEB/wQF\r\n" +
            "MAMBAf8wHQYDVR0OBBYEFLE+w2kD+L9HAdSYJhoIAu9jZCvDMB8GA1UdIwQYMBaA\r\n" +
            "FLE+w2kD+L9HAdSYJhoIAu9jZCvDMA0GCSqGSIb3DQEBBQUAA4IBAQAcGgaX3Nec\r\n" +
            "nzyIZgYIVyHbIUf4KmeqvxgydkAQV8GK83rZEWWONfqe/EW1ntlMMUu4kehDLI6z\r\n" +
            "eM7b41N5cdblIZQB2lWHmiRk9opmzN6cN82oNLFpmyPInngiK3BD41VHMWEZ71jF\r\n" +
            "hS9OMPagMRYjyOfiZRYzy78aG6A9+MpeizGLYAiJLQwGXFK3xPkKmNEVX58Svnw2\r\n" +
            "Yzi9RKR/5CYrCsSXaQ3pjOLAEFe4yHYSkVXySGnYvCoCWw9E1CAx2/S6cCZdkGCe\r\n" +
            "vEsXCS+0yx5DaMkHJ8HSXPfqIbloEpw8nL+e/IBcm2PN7EeqJSdnoDfzAIJ9VNep\r\n" +
            "+OkuE6N36B9K",

            // Microsoft Code Verification Root - https://www.microsoft.com/pki/certs/Microsoft_Code_Verification_Root.crt
            "MIIFOzCCAyOgAwIBAgIKYSBNtAAAAAAAJzANBgkqhkiG9w0BAQUFADB/MQswCQYD\r\n" +
            "VQQGEwJVUzETMBEGA1UECBMKV2FzaGluZ3RvbjEQMA4GA1UEBxMHUmVkbW9uZDEe\r\n" +
            "MBwGA1UEChMVTWljcm9zb2Z0IENvcnBvcmF0aW9uMSkwJwYDVQQDEyBNaWNyb3Nv\r\n" +
            "ZnQgQ29kZSBWZXJpZmljYXRpb24gUm9vdDAeFw0xMTA0MTUxOTQ1MzNaFw0yMTA0\r\n" +
            "MTUxOTU1MzNaMGwxCzAJBgNVBAYTAlVTMRUwEwYDVQQKEwxEaWdpQ2VydCBJbmMx\r\n" +
            "GTAXBgNVBAsTEHd3dy5kaWdpY2VydC5jb20xKzApBgNVBAMTIkRpZ2lDZXJ0IEhp\r\n" +
            "Z2ggQXNzdXJhbmNlIEVWIFJvb3QgQ0EwggEiMA0GCSqGSIb3DQEBAQUAA4IBDwAw\r\n" +
            "ggEKAoIBAQDGzOVz5vvUu+UtLTKm3+WBP8nNJUm2cSrD1ZQ0Z6IKHLBfaaZAscS3\r\n" +
            "so/QmKSpQVk609yU1jzbdDikSsxNJYL3SqVTEjju80ltcZF+Y7arpl/DpIT4T2JR\r\n" +
            "vvjF7Ns4kuMG5QiRDMQoQVX7y1qJFX5x6DW/TXIJPb46OFBbdzEbjbPHJEWap6xt\r\n" +
            "ABRaBLe6E+tRCphBQSJOZWGHgUFQpnlcid4ZSlfVLuZdHFMsfpjNGgYWpGhz0DQE\r\n" +
            "E1yhcdNafFXbXmThN4cwVgTlEbQpgBLxeTmIogIRfCdmt4i3ePLKCqg4qwpkwr9m\r\n" +
            "XZWEwaElHoddGlALIBLMQbtuC1E4uEvLAgMBAAGjgcswgcgwEQYDVR0gBAowCDAG\r\n" +
            "BgRVHSAAMAsGA1UdDwQEAwIBhjAPBgNVHRMBAf8EBTADAQH/MB0GA1UdDgQWBBSx\r\n" +
            "PsNpA/i/RwHUmCYaCALvY2QrwzAfBgNVHSMEGDAWgBRi+wohW39DbhHaCVRQa/XS\r\n" +
            "lnHxnjBVBgNVHR8ETjBMMEqgSKBGhkRodHRwOi8vY3JsLm1pY3Jvc29mdC5jb20v\r\n" +
            "cGtpL2NybC9wcm9kdWN0cy9NaWNyb3NvZnRDb2RlVmVyaWZSb290LmNybDANBgkq\r\n" +
            "hkiG9w0BAQUFAAOCAgEAIIzBWe1vnGstwUo+dR1FTEFQHL2A6tmwkosGKhM/Uxae\r\n" +
            "VjlqimO2eCR59X24uUehCpbC9su9omafBuGs0nkJDv083KwCDHCvPxvseH7U60sF\r\n" +
            "YCbZc2GRIe2waGPglxKrb6AS7dmf0tonPLPkVvnR1IEPcb1CfKaJ3M3VvZWiq/GT\r\n" +
            "EX3orDEpqF1mcEGd/HXJ1bMaOSrQhQVQi6yRysSTy3GlnaSUb1gM+m4gxAgxtYWd\r\n" +
            "foH50j3KWxiFbAqG7CIJG6V0NE9/KLyVSqsdtpiwXQmkd3Z+76eOXYT2GCTL0W2m\r\n" +
            "w6GcwhB1gP+dMv3mz0M6gvfOj+FyKptit1/tlRo5XC+UbUi3AV8zL7vcLXM0iQRC\r\n" +
            "ChyLefmj+hfv+qEaEN/gssGV61wMBZc7NT4YiE3bbL8kiY3Ivdifezk6JKDV39Hz\r\n" +
            "ShqX9qZveh+wkKmzrAE5kdNht2TxPlc4A6/OetK1kPWu3DmZ1bY8l+2myxbHfWsq\r\n" +
            "TJCU5kxU/R7NIOzOaJyHWOlhYL7rDsnVGX2f6Xi9DqwhdQePqW7gjGoqa5zj52W8\r\n" +
            "vC08bdwE3GdFNjKvBIG8qABuYUyVxVzUjo6fL8EydL29EWUDB83vt14CV9qG1Boo\r\n" +
            "NK+ISbLPpd2CVm9oqhTiWVT+/+ru7+qScCJggeMlI8CfzA9JsjWqWMM6w9kWlBA=",

            // DigiCert Assured ID Root CA - https://www.digicert.com/digicert-root-certificates.htm
            "MIIDtzCCAp+gAwIBAgIQDOfg5RfYRv6P5WD8G/AwOTANBgkqhkiG9w0BAQUFADBl\r\n" +
            "MQswCQYDVQQGEwJVUzEVMBMGA1UEChMMRGlnaUNlcnQgSW5jMRkwFwYDVQQLExB3\r\n" +
            "d3cuZGlnaWNlcnQuY29tMSQwIgYDVQQDExtEaWdpQ2VydCBBc3N1cmVkIElEIFJv\r\n" +
            "b3QgQ0EwHhcNMDYxMTEwMDAwMDAwWhcNMzExMTEwMDAwMDAwWjBlMQswCQYDVQQG\r\n" +
            "EwJVUzEVMBMGA1UEChMMRGlnaUNlcnQgSW5jMRkwFwYDVQQLExB3d3cuZGlnaWNl\r\n" +
            "cnQuY29tMSQwIgYDVQQDExtEaWdpQ2VydCBBc3N1cmVkIElEIFJvb3QgQ0EwggEi\r\n" +
            "MA0GCSqGSIb3DQEBAQUAA4IBDwAwggEKAoIBAQCtDhXO5EOAXLGH87dg+XESpa7c\r\n" +
            "JpSIqvTO9SA5KFhgDPiA2qkVlTJhPLWxKISKityfCgyDF3qPkKyK53lTXDGEKvYP\r\n" +
            "mDI2dsze3Tyoou9q+yHyUmHfnyDXH+Kx2f4YZNISW1/5WBg1vEfNoTb5a3/UsDg+\r\n" +
            "wRvDjDPZ2C8Y/igPs6eD1sNuRMBhNZYW/lmci3Zt1/GiSw0r/wty2p5g0I6QNcZ4\r\n" +
            "VYcgoc/lbQrISXwxmDNsIumH0DJaoroTghHtORedmTpyoeb6pNnVFzF1roV9Iq4/\r\n" +
            "AUaG9ih5yLHa5FcXxH4cDrC0kqZWs72yl+2qp/C3xag/lRbQ/6GW6whfGHdPAgMB\r\n" +
            "AAGjYzBhMA4GA1UdDwEB/wQEAwIBhjAPBgNVHRMBAf8EBTADAQH/MB0GA1UdDgQW\r\n" +
            "BBRF66Kv9JLLgjEtUYunpyGd823IDzAfBgNVHSMEGDAWgBRF66Kv9JLLgjEtUYun\r\n" +
            "pyGd823IDzANBgkqhkiG9w0BAQUFAAOCAQEAog683+Lt8ONyc3pklL/3cmbYMuRC\r\n" +
            "dWKuh+vy1dneVrOfzM4UKLkNl2BcEkxY5NM9g0lFWJc1aRqoR+pWxnmrEthngYTf\r\n" +
            "fwk8lOa4JiwgvT2zKIn3X/8i4peEH+ll74fg38FnSbNd67IJKusm7Xi+fT8r87cm\r\n" +
            "NW1fiQG2SVufAQWbqz0lwcy2f8Lxb4bG+mRo64EtlOtCt/qMHt1i8b5QZ7dsvfPx\r\n" +
            "H2sMNgcWfzd8qVttevESRmCD1ycEvkvOl77DZypoEd+A5wwzZr8TDRRu838fYxAe\r\n" +
            "+o0bJW1sj6W3YQGx0qMmoRBxna3iw/nDmVG3KwcIzi7mULKn+gpFL6Lw8g==",

            // Microsoft Root - Authenticode - https://www.microsoft.com/pki/certs/Microsoft_Root_Certificate_Authority_2011.crt
            "MIIF7TCCA9WgAwIBAgIQP4vItfyfspZDtWnWbELhRDANBgkqhkiG9w0BAQsFADCB\r\n" +
            "iDELMAkGA1UEBhMCVVMxEzARBgNVBAgTCldhc2hpbmd0b24xEDAOBgNVBAcTB1Jl\r\n" +
            "ZG1vbmQxHjAcBgNVBAoTFU1pY3Jvc29mdCBDb3Jwb3JhdGlvbjEyMDAGA1UEAxMp\r\n" +
            "TWljcm9zb2Z0IFJvb3QgQ2VydGlmaWNhdGUgQXV0aG9yaXR5IDIwMTEwHhcNMTEw\r\n" +
            "MzIyMjIwNTI4WhcNMzYwMzIyMjIxMzA0WjCBiDELMAkGA1UEBhMCVVMxEzARBgNV\r\n" +
            "BAgTCldhc2hpbmd0b24xEDAOBgNVBAcTB1JlZG1vbmQxHjAcBgNVBAoTFU1pY3Jv\r\n" +
            "c29mdCBDb3Jwb3JhdGlvbjEyMDAGA1UEAxMpTWljcm9zb2Z0IFJvb3QgQ2VydGlm\r\n" +
            "aWNhdGUgQXV0aG9yaXR5IDIwMTEwggIiMA0GCSqGSIb3DQEBAQUAA4ICDwAwggIK\r\n" +
            "AoICAQCygEGqNThNE3IyaCJNuLLx/9VSvGzH9dJKjDbu0cJcfoyKrq8TKG/Ac+M6\r\n" +
            "ztAlqFo6be+ouFmrEyNozQwph9FvgFyPRH9dkAFSWKxRxV8qh9zc2AodwQO5e7BW\r\n" +
            "6KPeZGHCnvjzfLnsDbVU/ky2ZU+I8JxImQxCCwl8MVkXeQZ4KI2JOkwDJb5xalwL\r\n" +
            "54RgpJki49KvhKSn+9GY7Qyp3pSJ4Q6g3MDOmT3qCFK7VnnkH4S6Hri0xElcTzFL\r\n" +
            "h93dBWcmmYDgcRGjuKVB4qRTufcyKYMME782XgSzS0NHL2vikR7TmE/dQgfI6B0S\r\n" +
            "/Jmpaz6SfsjWaTr8ZL22CZ3K/QwLopt3YEsDlKQwaRLWQi3BQUzK3Kr9j1uDRprZ\r\n" +
            "/LHR47PJf0h6zSTwQY9cdNCssBAgBkm3xy0hyFfj0IbzA2j70M5xwYmZSmQBbP3s\r\n" +
            "MJHPQTySx+W6hh1hhMdfgzlirrSSL0fzC/hV66AfWdC7dJse0Hbm8ukG1xDo+mTe\r\n" +
            "acY1logC8Ea4PyeZb8txiSk190gWAjWP1Xl8TQLPX+uKg09FcYj5qQ1OcunCnAfP\r\n" +
            "SRtOBA5jUYxe2ADBVSy2xuDCZU7JNDn1nLPEfuhhbhNfFcRf2X7tHc7uROzLLoax\r\n" +
            "7Dj2cO2rXBPB2Q8Nx4CyVe0096yb5MPa50c8prWPMd/FS6/r8QIDAQABo1EwTzAL\r\n" +
            "BgNVHQ8EBAMCAYYwDwYDVR0TAQH/BAUwAwEB/zAdBgNVHQ4EFgQUci06AjGQQ7kU\r\n" +
            "BU7h6qfHMdEjiTQwEAYJKwYBBAGCNxUBBAMCAQAwDQYJKoZIhvcNAQELBQADggIB\r\n" +
            "AH9yzw+3xRXbm8BJyiZb/p4T5tPw0tuXX/JLP02zrhmu7deXoKzvqTqjwkGw5biR\r\n" +
            "nhOBJAPmCf0/V0A5ISRW0RAvS0CpNoZLtFNXmvvxfomPEf4YbFGq6O0JlbXlccmh\r\n" +
            "6Yd1phV/yX43VF50k8XDZ8wNT2uoFwxtCJJ+i92Bqi1wIcM9BhS7vyRep4TXPw8h\r\n" +
            "Ir1LAAbblxzYXtTFC1yHblCk6MM4pPvLLMWSZpuFXst6bJN8gClYW1e1QGm6CHmm\r\n" +
            "ZGIVnYeWRbVmIyADixxzoNOieTPgUFmG2y/lAiXqcyqfABTINseSO+lOAOzYVgm5\r\n" +
            "M0kS0lQLAausR7aRKX1MtHWAUgHoyoL2n8ysnI8X6i8msKtyrAv+nlEex0NVZ09R\r\n" +
            "s1fWtuzuUrc66U7h14GIvE+OdbtLqPA1qibUZ2dJsnBMO5PcHd94kIZysjik0dyS\r\n" +
            "TclY6ysSXNQ7roxrsIPlAT/4CTL2kzU0Iq/dNw13CYArzUgA8YyZGUcFAenRv9FO\r\n" +
            "0OYoQzeZpApKCNmacXPSqs0xE2N2oTdvkjgefRI8ZjLny23h/FKJ3crWZgWalmG+\r\n" +
            "oijHHKOnNlA8OqTfSm7mhzvO6/DggTedEzxSjr25HTTGHdUKaj2YKXCMiSrRq4IQ\r\n" +
            "SB/c9O+lxbtVGjhjhE63bK2VVOxlIhBJF7jAHscPrFRH",

            // GlobalSign Root CA - R1 - https://www.globalsign.com/en/repository/GlobalSignRootCA.crt
            "MIIDdTCCAl2gAwIBAgILBAAAAAABFUtaw5QwDQYJKoZIhvcNAQEFBQAwVzELMAkG\r\n" +
            "A1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsTB1Jv\r\n" +
            "b3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw05ODA5MDExMjAw\r\n" +
            "MDBaFw0yODAxMjgxMjAwMDBaMFcxCzAJBgNVBAYTAkJFMRkwFwYDVQQKExBHbG9i\r\n" +
            "YWxTaWduIG52LXNhMRAwDgYDVQQLEwdSb290IENBMRswGQYDVQQDExJHbG9iYWxT\r\n" +
            "aWduIFJvb3QgQ0EwggEiMA0GCSqGSIb3DQEBAQUAA4IBDwAwggEKAoIBAQDaDuaZ\r\n" +
            "jc6j40+Kfvvxi4Mla+pIH/EqsLmVEQS98GPR4mdmzxzdzxtIK+6NiY6arymAZavp\r\n" +
            "xy0Sy6scTHAHoT0KMM0VjU/43dSMUBUc71DuxC73/OlS8pF94G3VNTCOXkNz8kHp\r\n" +
            "1Wrjsok6Vjk4bwY8iGlbKk3Fp1S4bInMm/k8yuX9ifUSPJJ4ltbcdG6TRGHRjcdG\r\n" +
            "snUOhugZitVtbNV4FpWi6cgKOOvyJBNPc1STE4U6G7weNLWLBYy5d4ux2x8gkasJ\r\n" +
            "U26Qzns3dLlwR5EiUWMWea6xrkEmCMgZK9FGqkjWZCrXgzT/LCrBbBlDSgeF59N8\r\n" +
            "9iFo7+ryUp9/k5DPAgMBAAGjQjBAMA4GA1UdDwEB/wQEAwIBBjAPBgNVHRMBAf8E\r\n" +
            "BTADAQH/MB0GA1UdDgQWBBRge2YaRQ2XyolQL30EzTSo//z9SzANBgkqhkiG9w0B\r\n" +
            "AQUFAAOCAQEA1nPnfE920I2/7LqivjTFKDK1fPxsnCwrvQmeU79rXqoRSLblCKOz\r\n" +
            "yj1hTdNGCbM+w6DjY1Ub8rrvrTnhQ7k4o+YviiY776BQVvnGCv04zcQLcFGUl5gE\r\n" +
            "38NflNUVyRRBnMRddWQVDf9VMOyGj/8N7yy5Y0b2qvzfvGn9LhJIZJrglfCm7ymP\r\n" +
            "AbEVtQwdpf5pLGkkeB6zpxxxYu7KyJesF12KwvhHhm4qxFYxldBniYUr+WymXUad\r\n" +
            "DKqC5JlR3XC321Y9YeRq4VzW9v493kHMB65jUr9TU/Qr6cf9tveCX4XSQRjbgbME\r\n" +
            "HMUfpIBvFSDJ3gyICh3WZlXi/EjJKSZp4A==",

            // GlobalSign CodeSigning CA - SHA256 - G3
            "MIIElDCCA3ygAwIBAgIOSBtqBybS6D8mAtSCWs0wDQYJKoZIhvcNAQELBQAwTDEg\r\n" +
            "MB4GA1UECxMXR2xvYmFsU2lnbiBSb290IENBIC0gUjMxEzARBgNVBAoTCkdsb2Jh\r\n" +
            "bFNpZ24xEzARBgNVBAMTCkdsb2JhbFNpZ24wHhcNMTYwNjE1MDAwMDAwWhcNMjQw\r\n" +
            "NjE1MDAwMDAwWjBaMQswCQYDVQQGEwJCRTEZMBcGA1UEChMQR2xvYmFsU2lnbiBu\r\n" +
            "di1zYTEwMC4GA1UEAxMnR2xvYmFsU2lnbiBDb2RlU2lnbmluZyBDQSAtIFNIQTI1\r\n" +
            "NiAtIEczMIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAjYVVI6kfU6/J\r\n" +
            "7TbCKbVu2PlC9SGLh/BDoS/AP5fjGEfUlk6Iq8Zj6bZJFYXx2Zt7G/3YSsxtToZA\r\n" +
            "F817ukcotdYUQAyG7h5LM/MsVe4hjNq2wf6wTjquUZ+lFOMQ5pPK+vldsZCH7/g1\r\n" +
            "LfyiXCbuexWLH9nDoZc1QbMw/XITrZGXOs5ynQYKdTwfmOPLGC+MnwhKkQrZ2TXZ\r\n" +
            "g5J2Yl7fg67k1gFOzPM8cGFYNx8U42qgr2v02dJsLBkwXaBvUt/RnMngDdl1EWWW\r\n" +
            "2UO0p5A5rkccVMuxlW4l3o7xEhzw127nFE2zGmXWhEpX7gSvYjjFEJtDjlK4Prau\r\n" +
            "niyX/4507wIDAQABo4IBZDCCAWAwDgYDVR0PAQH/BAQDAgEGMB0GA1UdJQQWMBQG\r\n" +
            "CCsGAQUFBwMDBggrBgEFBQcDCTASBgNVHRMBAf8ECDAGAQH/AgEAMB0GA1UdDgQW\r\n" +
            "BBQPOueslJF0LZYCc4OtnC5JPxmqVDAfBgNVHSMEGDAWgBSP8Et/qC5FJK5NUPpj\r\n" +
            "move4t0bvDA+BggrBgEFBQcBAQQyMDAwLgYIKwYBBQUHMAGGImh0dHA6Ly9vY3Nw\r\n" +
            "Mi5nbG9iYWxzaWduLmNvbS9yb290cjMwNgYDVR0fBC8wLTAroCmgJ4YlaHR0cDov\r\n" +
            "L2NybC5nbG9iYWxzaWduLmNvbS9yb290LXIzLmNybDBjBgNVHSAEXDBaMAsGCSsG\r\n" +
            "AQQBoDIBMjAIBgZngQwBBAEwQQYJKwYBBAGgMgFfMDQwMgYIKwYBBQUHAgEWJmh0\r\n" +
            "dHBzOi8vd3d3Lmdsb2JhbHNpZ24uY29tL3JlcG9zaXRvcnkvMA0GCSqGSIb3DQEB\r\n" +
            "CwUAA4IBAQAVhCgM7aHDGYLbYydB18xjfda8zzabz9JdTAKLWBoWCHqxmJl/2DOK\r\n" +
            "XJ5iCprqkMLFYwQL6IdYBgAHglnDqJQy2eAUTaDVI+DH3brwaeJKRWUtTUmQeGYy\r\n" +
            "DrBowLCIsI7tXAb4XBBIPyNzujtThFKAzfCzFcgRCosFeEZZCNS+t/9L9ZxqTJx2\r\n" +
            "ohGFRYzUN+5Q3eEzNKmhHzoL8VZEim+zM9CxjtEMYAfuMsLwJG+/r/uBAXZnxKPo\r\n" +
            "4KvcM1Uo42dHPOtqpN+U6fSmwIHRUphRptYCtzzqSu/QumXSN4NTS35nfIxA9gcc\r\n" +
            "sK8EBtz4bEaIcpzrTp3DsLlUo7lOl8oU",

            // GlobalSign Root CA - R3 - https://www.globalsign.com/repository/GlobalSign_RootCA_-_R3.crt
            "MIIEXTCCA0WgAwIBAgILBAAAAAABJQcd+a8wDQYJKoZIhvcNAQELBQAwVzELMAkG\r\n" +
            "A1UEBhMCQkUxGTAXBgNVBAoTEEdsb2JhbFNpZ24gbnYtc2ExEDAOBgNVBAsTB1Jv\r\n" +
            "b3QgQ0ExGzAZBgNVBAMTEkdsb2JhbFNpZ24gUm9vdCBDQTAeFw0wOTExMTgxMDAw\r\n" +
            "MDBaFw0xOTAzMTgxMDAwMDBaMEwxIDAeBgNVBAsTF0dsb2JhbFNpZ24gUm9vdCBD\r\n" +
            "QSAtIFIzMRMwEQYDVQQKEwpHbG9iYWxTaWduMRMwEQYDVQQDEwpHbG9iYWxTaWdu\r\n" +
            "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAzCV2kHkGeCIW9cCDtoTK\r\n" +
            "KJ79BXYRxa2IcvxGAkPHsoqdBF8kyy5L4WCCRuFSqwyBR3Bs3WTR6/Usow+CPQwr\r\n" +
            "rpfXthSGEHm7OxOAd4wI4UnSamIvH176lmjfiSeVOJ8G1z7JyyZZDXPesMjpJg6D\r\n" +
            "FcbvW4vSBGDKSaYo9mk79svIKJHlnYphVzesdBTcdOA67nIvLpz70Lu/9T0A4QYz\r\n" +
            "6IIrrlOmOhZzjN1BDiA6wLSnoemyT5AuMmDpV8u5BJJoaOU4JmB1sp93/5EU764g\r\n" +
            "SfytQBVI0QIxYRleuJfvrXe3ZJp6v1/BE++bYvsNbOBUaRapA9pu6YOTcXbGaYWC\r\n" +
            "FwIDAQABo4IBMzCCAS8wDgYDVR0PAQH/BAQDAgEGMA8GA1UdEwEB/wQFMAMBAf8w\r\n" +
            "HQYDVR0OBBYEFI/wS3+oLkUkrk1Q+mOai97i3Ru8MEYGA1UdIAQ/MD0wOwYEVR0g\r\n" +
            "ADAzMDEGCCsGAQUFBwIBFiVodHRwOi8vd3d3Lmdsb2JhbHNpZ24ubmV0L3JlcG9z\r\n" +
            "aXRvcnkvMDMGA1UdHwQsMCowKKAmoCSGImh0dHA6Ly9jcmwuZ2xvYmFsc2lnbi5u\r\n" +
            "ZXQvcm9vdC5jcmwwTwYIKwYBBQUHAQEEQzBBMD8GCCsGAQUFBzABhjNodHRwOi8v\r\n" +
            "b2NzcC5nbG9iYWxzaWduLmNvbS9FeHRlbmRlZFNTTFNIQTI1NkNBQ3Jvc3MwHwYD\r\n" +
            "VR0jBBgwFoAUYHtmGkUNl8qJUC99BM00qP/8/UswDQYJKoZIhvcNAQELBQADggEB\r\n" +
            "AEJSqX6iz1s7y0vduvhXWdMkpHdy72JEN4LtBu4E1RZfJKMU3GxUBWqwmz3agTna\r\n" +
            "rSjblW+Bg/XNYrFFJLHdKeUIVJWVjPAdBl8a1kY/E0AXSBEWm0dN0Tq1D1cckjDQ\r\n" +
            "+LIlOwrN9of5x7JX0z99pYwUzpyox59Gk9pZ+nldZSA1RFpPwZCdwVSSVtw0yPXB\r\n" +
            "A9BdwFlInAD8laDx0Xb3FjbIE5J/LSvAuIDxJiYfQU1Svx6XuwGCCOcV9sHVNCrM\r\n" +
            "9eTDh3pXgeHW10KGYgF34qnEeob0BDh6B2p9AOxz96gLNHjFnrPvuDhADowzU8h1\r\n" +
            "7F8+6nVe/4IOdBXcGQXzujE="
        };

        /// <summary>
        /// Exact signer distinguished names accepted by IsCylenoSignatureExistsAndCorrect. The
        /// match is on the whole rendered SubjectName.Name string, ignoring case only, so attribute
        /// order, spacing and the S= versus ST= spelling of the state attribute must match exactly.
        /// That is why each name appears in both spellings.
        /// </summary>
        private static readonly string[] ArrSubjects =
        {
            "CN=Cyleno Software AG, O=Cyleno Software AG, L=Baar, S=Zug, C=CH",
            "CN=Cyleno Software AG, O=Cyleno Software AG, L=Baar, ST=Zug, C=CH",
            "CN=Cyleno Software AG, O=Cyleno Software AG, L=Baar, S=Zug, C=CH, PostalCode=6340, STREET=Lindenstrasse 16, SERIALNUMBER=CHE - 449.611.046, OID.1.3.6.1.4.1.311.60.2.1.2=Zug, OID.1.3.6.1.4.1.311.60.2.1.3=CH, OID.2.5.4.15=Private Organization",
            "CN=Cyleno Software AG, O=Cyleno Software AG, L=Baar, ST=Zug, C=CH, PostalCode=6340, STREET=Lindenstrasse 16, SERIALNUMBER=CHE - 449.611.046, OID.1.3.6.1.4.1.311.60.2.1.2=Zug, OID.1.3.6.1.4.1.311.60.2.1.3=CH, OID.2.5.4.15=Private Organization",
            
            "CN=Cyleno Software Corporation, OU=R&D, O=Cyleno Software Corporation, L=Dublin, S=OH, C=US",
            "CN=Cyleno Software Corporation, OU=R&D, O=Cyleno Software Corporation, L=Dublin, ST=OH, C=US"
        };

        private static readonly string[] CylenoThumbprints =
        {
            "\u200Eef72cb09cc8a34a0c85542f413bbeb054f1fc55e",
            "\u200Ed856974a1e381ea135a11b0b6ca50c0ef97be5f6",
            "\u200E67ae3f17808f8c35ab00e2234b9ad053e916cff7"
        };

        /// <summary>
        /// Strict check: signature present, chain acceptable, signer subject listed, end-of-chain
        /// thumbprint listed, and a second chain-trust validation passed. Any exception along the
        /// way, including the one Validate throws on rejection, is caught and turned into false. A
        /// missing or unreadable signature therefore returns false rather than throwing.
        /// </summary>
        public static bool IsCylenoSignatureExistsAndCorrect(string path)
        {
            // Starts false and becomes true only on the single path where every nested check
            // succeeds and Validate returns without throwing.
            var isChainValid = false;
            try
            {
                // Returns an unbuilt chain with zero elements when AuthenticodeTools.IsTrusted
                // rejects the file. The Count test below then skips everything and the result
                // stays false.
                var certificateChain = BuildTrustedCertificateChain(path);

                // An unbuilt chain has an empty ChainElements collection. Indexing [0] without
                // this guard would throw.
                if (certificateChain.ChainElements.Count > 0)
                {
                    // Element 0 of a built X509Chain is the certificate the chain was built for,
                    // here the signer certificate taken from the file.
                    var certificate = certificateChain.ChainElements[0].Certificate;

                    // Compares the full rendered subject against each ArrSubjects entry with
                    // InvariantCultureIgnoreCase. Example: a subject that differs from an entry
                    // only in letter case passes, while one with an extra attribute or a different
                    // order fails.
                    var validSubject = ArrSubjects.Any(subj => string.Equals(certificate.SubjectName.Name, subj, StringComparison.InvariantCultureIgnoreCase)
                        );
                    if (validSubject)
                    {
                        
                        // The last element is the end of whatever chain could be built. It is a
                        // root when the chain completes. It is the signer itself when Count is 1.
                        var lastElement = certificateChain.ChainElements[certificateChain.ChainElements.Count - 1];
                        var rootCertificate = lastElement.Certificate;
                        // Chooses the thumbprint list from the chain length. With 3 elements, the
                        // last one is matched against RootCaThumbprints. With 1 element, the
                        // signer is matched against CylenoThumbprints. CheckChain is evaluated
                        // only when the thumbprint matches, because && short-circuits.
                        if (IsValidThumbprint(rootCertificate, certificateChain.ChainElements.Count > 1 ? RootCaThumbprints : CylenoThumbprints) && CheckChain(certificateChain))
                        {
                            // Policy for the second validation pass. It checks revocation of the
                            // end certificate only and uses only locally available revocation
                            // data. The verification flags tolerate expired certificates, an
                            // unknown authority, name and policy problems and unknown revocation
                            // status. Subject and thumbprint are already pinned above, so this
                            // pass mainly confirms that the signature links of the chain verify.
                            var chainPolicy =
                                new X509ChainPolicy
                                    {
                                        RevocationFlag = X509RevocationFlag.EndCertificateOnly,
                                        RevocationMode = X509RevocationMode.Offline,
                                        VerificationFlags =
                                            X509VerificationFlags.IgnoreNotTimeValid |
                                            X509VerificationFlags.IgnoreCtlNotTimeValid |
                                            X509VerificationFlags.IgnoreInvalidBasicConstraints |
                                            X509VerificationFlags.AllowUnknownCertificateAuthority |
                                            X509VerificationFlags.IgnoreInvalidName |
                                            X509VerificationFlags.IgnoreInvalidPolicy |
                                            X509VerificationFlags.IgnoreEndRevocationUnknown |
                                            X509VerificationFlags.IgnoreCtlSignerRevocationUnknown |
                                            X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown |
                                            X509VerificationFlags.IgnoreRootRevocationUnknown
                                    };
                            // Copies the embedded CA certificates into the new policy. Without
                            // them the validator's own chain build could not find intermediates
                            // that exist only in CaCerts.
                            chainPolicy.ExtraStore.AddRange(certificateChain.ChainPolicy.ExtraStore);

                            // The first argument false selects the current-user context rather
                            // than the machine context for the validator's chain building.
                            var validator = X509CertificateValidator.CreateChainTrustValidator(false, chainPolicy);
                            // X509CertificateValidator.Validate signals rejection by throwing, not
                            // by a return value. A rejected certificate jumps to the catch block
                            // and the assignment below is skipped.
                            validator.Validate(certificate);

                            // Reached only when every condition above held and Validate returned
                            // normally.
                            isChainValid = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, whether a bad path, an unsigned file, malformed CaCerts data or
                // validator rejection, collapses into the same false result. Callers cannot tell
                // them apart.
                isChainValid = false;
            }
            
            // False unless the full sequence above succeeded.
            return isChainValid;
        }

        /// <summary>
        /// Produces the chain for the signer of the file at path. The chain policy starts strict,
        /// with no verification flags, and skips revocation checks. The Build return value is
        /// ignored, so callers must judge the result through ChainStatus in CheckChain. Exceptions
        /// from CreateFromSignedFile, such as for an unsigned or missing file, propagate to the
        /// caller.
        /// </summary>
        private static X509Chain BuildTrustedCertificateChain(string path)
        {
            // Revocation checking is off here (NoCheck), so RevocationFlag has no practical
            // effect. The one-minute UrlRetrievalTimeout bounds any network fetching that chain
            // building performs, for example of missing issuer certificates.
            var certificateChain = new X509Chain
                        {
                            ChainPolicy =
                            {
                                RevocationFlag = X509RevocationFlag.ExcludeRoot,
                                RevocationMode = X509RevocationMode.NoCheck,
                                UrlRetrievalTimeout = new TimeSpan(0, 1, 0),
                                VerificationFlags = X509VerificationFlags.NoFlag
                            }
                        };
            // Strings accepted by Uri.IsWellFormedUriString, such as file URIs taken from an
            // assembly CodeBase, are turned into a local file system path before the file is
            // opened.
            if (Uri.IsWellFormedUriString(path, UriKind.RelativeOrAbsolute))
            {
                // Routes the string through a file-scheme UriBuilder and then Uri.LocalPath, so
                // escaped characters and forward slashes come back as a plain local path.
                var uri = new UriBuilder {Scheme = Uri.UriSchemeFile, Path = path};
                path = new Uri(uri.Path).LocalPath;
            }

            // Gatekeeper delegated to AuthenticodeTools. When it returns false, no certificate is
            // extracted and the chain stays unbuilt with zero elements, which both callers treat
            // as failure.
            if (!AuthenticodeTools.IsTrusted(path)) return certificateChain;

            // Reads the certificate that signed the file. This throws when the file has no
            // Authenticode signature.
            var certificate = X509Certificate.CreateFromSignedFile(path);
            var certificate2 = new X509Certificate2(certificate);
            var extraCerts = new X509Certificate2Collection();

            // Each CaCerts entry holds one certificate, so each Import adds one certificate to the
            // collection. A malformed entry would throw here and fail every verification.
            foreach (var cert in CaCerts) extraCerts.Import(System.Convert.FromBase64String(cert));

            // Extra store entries are candidates for issuers during building. They do not by
            // themselves make a root trusted, so an untrusted root still shows up in ChainStatus.
            certificateChain.ChainPolicy.ExtraStore.AddRange(extraCerts);
            // Build fills ChainElements and ChainStatus even when it returns false. That is why
            // the boolean result can be dropped and the status inspected later.
            certificateChain.Build(certificate2);
            return certificateChain;
        }

        /// <summary>
        /// Accepts a chain when it has at least one element and every reported status carries only
        /// tolerated flags. An empty ChainStatus array, which is what a fully valid build yields,
        /// passes because All over an empty sequence is true.
        /// </summary>
        private static bool CheckChain(X509Chain certificateChain)
        {
            // Tolerated problems: a certificate outside its validity period, revocation status
            // that could not be determined, and a chain that stops before reaching a root. Any
            // other flag rejects the chain.
            const X509ChainStatusFlags acceptedStatus =
                X509ChainStatusFlags.NotTimeValid |
                X509ChainStatusFlags.RevocationStatusUnknown |
                X509ChainStatusFlags.PartialChain;

            // The mask test removes the tolerated bits and requires nothing else to remain.
            // Example: a status of NotTimeValid | PartialChain leaves 0 and passes. NotTimeValid |
            // UntrustedRoot leaves UntrustedRoot and fails. The Count test rejects an unbuilt
            // chain.
            var isValid =
                certificateChain.ChainElements.Count > 0 &&
                // this is for long-lived certificats with timestamps ignored
                certificateChain.ChainStatus.All(status => (status.Status & ~acceptedStatus) == X509ChainStatusFlags.NoError);

            return isValid;
        }

        /// <summary>
        /// Looser check used for files that need a valid Authenticode chain but no particular
        /// signer. It skips the subject and thumbprint pinning and the second validation pass of
        /// IsCylenoSignatureExistsAndCorrect.
        /// </summary>
        public static bool IsSignatureExistsAndCorrect(string path)
        {
            var isChainValid = false;
            try
            {
                var certificateChain = BuildTrustedCertificateChain(path);
                // The chain must survive both the AuthenticodeTools gate inside
                // BuildTrustedCertificateChain and the status mask in CheckChain.
                isChainValid = CheckChain(certificateChain);
            }
            catch (Exception)
            {
            }

            // Stays false when BuildTrustedCertificateChain or CheckChain throws, because the
            // empty catch leaves the initial value.
            return isChainValid;
        }

        private static bool IsValidThumbprint(X509Certificate2 certificate, string[] thumbs)
        {
           return thumbs.Any(caTh => caTh.Trim('\u200E').Equals(certificate.Thumbprint, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Strict loading path. The file is verified before Assembly.LoadFrom and checked again
        /// afterward through CheckAssembly with public key comparison on. The second check runs
        /// against the location the loader actually used.
        /// </summary>
        public static Assembly LoadFromAndCheckSign(string strAssembly)
        {
            // Rejects before anything is loaded. The exception message is the IDS_BAD_FORMAT
            // resource formatted with the file name only, not the full path.
            if (!IsCylenoSignatureExistsAndCorrect(strAssembly))
            {
                throw new BadImageFormatException(string.Format(Resources.IDS_BAD_FORMAT, Path.GetFileName(strAssembly)));
            }

            // LoadFrom can hand back an assembly already loaded from another location with the
            // same identity. CheckAssembly therefore reads CodeBase rather than reusing
            // strAssembly.
            var asm = Assembly.LoadFrom(strAssembly);
            // true turns on the public-key-token comparison and the strict signature check inside
            // CheckAssembly.
            CheckAssembly(ref asm, true);
            return asm;
        }

        /// <summary>
        /// Loads by assembly name, so the file location is known only after the loader resolves it.
        /// Verification therefore follows the load and uses the loose signature check with no token
        /// comparison.
        /// </summary>
        public static Assembly LoadAndCheckSign(AssemblyName refass)
        {
            // Load throws its own exceptions, such as FileNotFoundException, when the name cannot
            // be resolved, before any signature check runs.
            var asm = Assembly.Load(refass);
            // Throws BadImageFormatException when the resolved file fails
            // IsSignatureExistsAndCorrect.
            CheckAssembly(ref asm);
            return asm;
        }

        /// <summary>
        /// Loose loading path: a general signature check on strAssembly before LoadFile, then the
        /// same loose check on the loaded assembly's CodeBase.
        /// </summary>
        public static Assembly LoadFileAndCheckSign(string strAssembly)
        {
            // Uses IsSignatureExistsAndCorrect, so any signer whose chain passes CheckChain is
            // accepted here, not only the subjects pinned in ArrSubjects.
            if (!IsSignatureExistsAndCorrect(strAssembly))
            {
                throw new BadImageFormatException(string.Format(Resources.IDS_BAD_FORMAT, Path.GetFileName(strAssembly)));
            }

            // LoadFile loads exactly the named file, unlike LoadFrom, which may resolve to another
            // copy with the same identity.
            var asm = Assembly.LoadFile(strAssembly);
            CheckAssembly(ref asm);
            return asm;
        }

        /// <summary>
        /// Verifies an already loaded assembly by the file behind its CodeBase. It throws
        /// BadImageFormatException on the first failed test and returns normally when everything
        /// passes. The ref parameter is never reassigned, so the caller's variable is unchanged.
        /// </summary>
        private static void CheckAssembly(ref Assembly asm, bool bCheckPublicKey = false)
        {
            // CodeBase is a URI string. The UriBuilder and Uri.LocalPath pair turns it into the
            // local path that the signature checks and BuildTrustedCertificateChain expect.
            var uri = new UriBuilder {Scheme = Uri.UriSchemeFile, Path = asm.CodeBase};
            var path = new Uri(uri.Path).LocalPath;

            // The error text is built once up front, so each failure below throws the same message
            // naming the file.
            var sb = new StringBuilder();
            sb.AppendFormat(Resources.IDS_BAD_FORMAT, Path.GetFileName(path));

            // Strict mode requires the loaded assembly to share the public key token of the
            // assembly containing this code.
            if (bCheckPublicKey)
            {
                // assembles public keys check
                var pktToken = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();


                // Compared byte by byte against pktToken below. A strong-named assembly has an
                // 8-byte token.
                var asmPkt = asm.GetName().GetPublicKeyToken();

                // Length is compared first, so the indexed comparison below cannot read past the
                // end of asmPkt. Example: an 8-byte host token against a 0-byte token from an
                // assembly with no strong name throws here.
                if (asmPkt.Length != pktToken.Length)
                {
                    throw new BadImageFormatException(sb.ToString());
                }


                // Yields each host token byte that differs from the byte at the same index in
                // asmPkt. Example: tokens equal except at index 5 yield one element. The sequence
                // is lazy, so the comparison runs during Any below.
                var arrRes = pktToken.Where((t, i) => asmPkt[i] != t);

                // Any stops at the first differing byte. One mismatch is enough to reject.
                if (arrRes.Any())
                {
                    throw new BadImageFormatException(sb.ToString());
                }
            }

            // Strict mode repeats the pinned-signer check on the resolved path. Loose mode needs
            // only an acceptable chain. Both run on the path derived from CodeBase, not on the
            // string the caller passed.
            var bVerificationFailed = bCheckPublicKey ?
                !IsCylenoSignatureExistsAndCorrect(path) :
                !IsSignatureExistsAndCorrect(path);

            // A failed signature check throws the same prebuilt message as a token mismatch, so
            // callers see one exception type and one text for every kind of rejection.
            if (bVerificationFailed)
            {
                throw new BadImageFormatException(sb.ToString());
            }
        }
    }
}
