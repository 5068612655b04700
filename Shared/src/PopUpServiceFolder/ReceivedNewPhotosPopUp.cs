namespace Shared.PopUpServicePopUps
{
    /// <summary>
    /// Names the "new photos" pop-up on the photos page. Only its name is used, as the analytics
    /// event sent when that pop-up is shown.
    /// </summary>
    public static class ReceivedNewPhotosPopUp
    {
    }
}
