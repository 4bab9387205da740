namespace DallaDex.Management.BusinessObjects.Constraints {
    using System;
    using Common;
    using Common.Constraints;

    /// <summary>
    /// Constraint attribute that validates that the appropriate field is set if a certificate password is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true, Inherited=true)]
    public class CertPasswordRequiresCertAndKeyAttribute : ConstraintAttribute
    {
        public CertPasswordRequiresCertAndKeyAttribute() : base() {}

        /// <summary>
        /// Validate that a certificate password is accompanied with a certificate and private key, and throw an
        /// exception if not.
        /// </summary>
        /// <param name="theValue">The value to be verified.</param>
        public override void Validate(Object theValue)
        {
            GenericServer val = theValue as GenericServer;
            if (val == null)
                return;

            // A null or empty password needs nothing more; only a non-empty password requires both
            // files.
            if (val.certPassword != null && val.certPassword.Length > 0) {
                if (val.certFilename == null || val.certFilename.Length == 0 || val.certKeyFilename == null || val.certKeyFilename.Length == 0) {
                    throw new CertPasswordRequiresCertAndKeyException();
                }
            }
        }

        /// <summary>
        /// Return a detailed description of the attribute that should appear in the documentation.
        /// </summary>
        public override string Description {
            get { return "Ensures a Certificate File and Key File are specified if the Certificate password is specified.  Throws " + typeof(CertPasswordRequiresCertAndKeyException).FullName + " if validation fails."; }
        }
    }
}
