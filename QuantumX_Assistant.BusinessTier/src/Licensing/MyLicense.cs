/*
 * Holds the key a provider accepted and whether it is the evaluation key; the provider sets both
 * once at construction and neither changes afterwards.
 */
namespace Licensing
{
    using System.ComponentModel;

    class MyLicense
        : License
    {
        #region private members
        private MyLicenseProvider m_Owner;
        private string m_Key;
        /// <summary>
        /// MyLicenseProvider.CreateLicense sets this to true only when the key is exactly
        /// "Evaluation".
        /// </summary>
        private bool m_IsEvaluation;
        #endregion

        #region ctor
        public MyLicense(MyLicenseProvider owner, string key, bool isEvaluation)
        {
            m_Owner = owner;
            m_Key = key;
            m_IsEvaluation = isEvaluation;
        }
        #endregion

        #region properties
        public override string LicenseKey
        {
            get
            {
                return m_Key;
            }
        }

        public bool IsEvaluation
        {
            get { return m_IsEvaluation; }
        }
        #endregion

        #region IDisposable members
        public override void Dispose()
        {
        }
        #endregion
    }
}
