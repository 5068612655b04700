namespace Shared.Enums
{
    /// <summary>
    /// Pop-ups that remember a choice. The member name is part of the stored key, so names must not
    /// change.
    /// </summary>
    public enum PopUpTypeEnum
    {
        AddUserDevicePhoto,
        DeleteUserDevicePhoto,
        OkCancelRememberDataCharges,
    }
}
