namespace fmHyperDent.Commands
{
    /// <summary>
    /// Enum to indicate the type of the restoration
    /// </summary>
    public enum IndicationType
    {
        /// <summary>
        /// No indication given, restoration is either of no special type, or the type has not been chosen
        /// </summary>
        none,
        /// <summary>
        /// Restoration is a bite block
        /// </summary>
        BITESPLINT,
        /// <summary>
        /// Restoration is a FullDenture
        /// </summary>
        FULLDENTURE
    };

    /// <summary>
    /// Specifies whether to open the License-Center to activate a new license or to go into maintenance-mode (service code)
    /// </summary>
    public enum StartLicenseCenterMode { License, Maintenance };

    /// <summary>
    /// Rotation axe for setjawoffsetcommand
    /// </summary>
    public enum ERotAxis
    {
        /// <summary>
        /// No alignment is applied to the jaw offset rotation.
        /// </summary>
        NoAxisAlignment,
        AxisX,
        AxisY
    }
}
