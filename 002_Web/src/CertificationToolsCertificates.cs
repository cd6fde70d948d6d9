#pragma warning disable 1591 

namespace Web
{
    public class CertificationToolsCertificates
    {

        #region TA Communication Public Key
        internal static readonly byte[] TACommunicationPublicKeyCertificate = new byte[]
        {
        };
        #endregion

        #region TA Communication PFX key for testing

        /// <summary>
        /// Goes with TestTACommunicationPFXPassword below.
        /// </summary>
        internal static readonly byte[] TestTACommunicationPFXCertificate = new byte[]
        {
        };

        internal static readonly string TestTACommunicationPFXPassword = "TEST_PFX_PASSWORD_PLACEHOLDER";
        #endregion

        #region TA Communication PFX key for production

        /// <summary>
        /// Goes with ProductionTACommunicationEncryptedPFXPassword below.
        /// </summary>
        internal static readonly byte[] ProductionTACommunicationPFXCertificate = new byte[]
        {
        };

        internal static readonly string ProductionTACommunicationEncryptedPFXPassword = "ENCRYPTED_PFX_PASSWORD_PLACEHOLDER";

        #endregion

    }
}
