namespace Shared.Models
{
    /// <summary>
    /// Results of the PopUpService entry pop-ups. A null result means the user cancelled.
    /// </summary>
    public static class ResponseModel
    {
        /// <summary>
        /// The "add item to group" pop-up: the new item's name and the group picked for it.
        /// </summary>
        public class AddItemToGroupResponse
        {
            public string AddedItemName { get; set; }
            public string SelectedGroupName { get; set; }
        }

        /// <summary>
        /// The "rename item" pop-up: the item's current name, its new name and its group.
        /// </summary>
        public class EditItemResponse
        {
            public string ItemNameToEdit { get; set; }
            public string EditedItemName { get; set; }
            public string SelectedGroupName { get; set; }
        }
    }
}
