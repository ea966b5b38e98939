namespace HyperSync.Forms.Secondary
{
    /// <summary>
    /// Texts for the sync message boxes.
    /// </summary>
    public static class MessageSyncForm
    {
        /// <summary>
        /// Caption of the single button of a sync warning box.
        /// </summary>
        public const string WarningIcon = "OK";
    }
}
