namespace Shared.Models.PackingListModels.ViewCells
{
    /// <summary>
    /// Chooses the item row or the "add item" row in the packing lists.
    /// </summary>
    public enum ItemTypeEnum
    {
        Item,
        AddItem,
    }
}
