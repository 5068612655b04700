namespace Shared.Models.PackingListModels.ViewCells
{
    /// <summary>
    /// Chooses the group row or the "add group" row in the packing lists.
    /// </summary>
    public enum GroupTypeEnum
    {
        Group,
        AddGroup,
    }
}
