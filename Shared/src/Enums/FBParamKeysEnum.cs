namespace Shared.Enums
{
    /// <summary>
    /// Keys of a push payload's Data dictionary. Label() gives the key, which is the member name, so
    /// the sender, the parser and the platform push handler agree as long as the names stay.
    /// </summary>
    public enum FBParamKeysEnum
    {
        TitleKey,
        BodyKey,
        BigPictureUrlKey,
        PostUrlKey,
        CategoryKey,
        NotificationCameFromAppKey,
    }
}
