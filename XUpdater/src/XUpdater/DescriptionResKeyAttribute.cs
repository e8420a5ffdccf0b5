using System;


namespace SELDAVIK.XUpdater
{
    /// <summary>
    /// An attribute used to set the description for an enum member.
    /// </summary>
    /// <example>
    /// public enum Driver
    /// {
    ///     [DescriptionResId( "RSC_TEXT_AUTO_SELECT" )]
    ///     AUTO_SELECT=DM.ADC100, // This driver means, driver adapts automatically to the connected card.
    ///     ADC100,                // Driver for ADC100-cards
    ///     [DescriptionResId( "RSC_TEXT_EMUL_100" )]
    ///     EMUL_100               // Driver for fake ADC100-cards
    ///}</example>
    /// <keyword>KI_MEAS_UI_ENUM_HELPER</keyword>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    internal class DescriptionResKeyAttribute : System.Attribute
    {
        /// <summary>
        /// Stays null until set through the DescriptionId named property, since the only
        /// constructor takes no argument. AllowMultiple is false, so each target carries at most
        /// one.
        /// </summary>
        private string m_DescriptionId;
        /// <summary>
        /// Creates a new DescriptionResKeyAttribute instance.
        /// </summary>
        public DescriptionResKeyAttribute()
        {
        }
        /// <summary>
        /// The description text that should be displayed.
        /// </summary>
        public string DescriptionId
        {
            get { return m_DescriptionId; }
            set { m_DescriptionId = value; }
        }
    }
}
