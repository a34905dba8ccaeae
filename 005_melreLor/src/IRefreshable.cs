namespace melreLor
{
    /// <summary>
    /// This is implemented by content pages that can reload. F5 in the dorrivex window calls Refresh
    /// on the current page.
    /// </summary>
    internal
      interface IRefreshable
    {
        #region Methods

        /// <summary>
        /// Refreshes the contents of this instance.
        /// </summary>
        void
          Refresh();

        #endregion Methods
    }
}
