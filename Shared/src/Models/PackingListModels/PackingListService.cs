/*
 * Stores packing lists in app settings and runs the packing list page's options menu. Each page
 * keeps its group names as one escaped, comma-joined string under "PackingGroups" plus the page
 * id. Each group keeps its item names the same way under "PackingItems" plus the group id.
 * Checkbox and expanded flags sit under their own prefixed keys. Every add, edit and delete reads
 * the whole list, changes it in memory and writes it back. The async helpers confirm through
 * PopUpService, update both storage and the caller's ObservableCollection of groups, and the menu
 * fades the list view out and back in around a refresh.
 */
using Shared.Enums;
using Shared.ExtentionMethods;
using Shared.PopUpServiceFolder;
using Shared.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Linq;
using Shared.Models.PackingListModels.ViewCells;
using System;
using System.Collections.ObjectModel;

namespace Shared.Models.PackingListModels
{
    /// <summary>
    /// All members are static and share no fields; every piece of state lives in Preferences,
    /// either directly or through AppSettingsService, so calls from any page see the same data.
    /// </summary>
    public class PackingListService
    {
        //------------------ Packing Items ---------------------//
        //---- These are the actual items within a "Group" -----//

        #region Packing Items
        public static void DeletePackingItem(PackingItem packingItem)
        {
            // Removes the name from the group's stored list, then drops the checkbox flag keyed by
            // the item's ItemId. List.Remove takes only the first match, so with duplicate names
            // one copy stays. A name not in the list leaves the list unchanged, but the list is
            // still rewritten.
            List<string> currentItems = GetPackingItems(packingItem.GroupId);
            currentItems.Remove(packingItem.ItemName);
            SetPackingItems(packingItem.GroupId, currentItems);
            Preferences.Remove("PackingItemCheckedValue" + packingItem.ItemId);
        }

        /// <summary>
        /// Appends without checking for duplicate or blank names, so any such check must happen
        /// before the call.
        /// </summary>
        public static void AddPackingItem(string groupId, string PackingItem)
        {
            List<string> currentItems = GetPackingItems(groupId);
            currentItems.Add(PackingItem);
            SetPackingItems(groupId, currentItems);
        }

        /// <summary>
        /// The checkbox flag is moved before the rename: it is read under group id plus old name,
        /// written under group id plus new name, then removed. Renaming "Hat" to "Cap" in group G
        /// moves the flag from "PackingItemCheckedValue"+G+"Hat" to
        /// "PackingItemCheckedValue"+G+"Cap".
        /// </summary>
        public static void EditPackingItem(string groupId, string OldPackingItemName, string NewPackingItemName)
        {
            //Save Checked Value For Old Item
            bool oldPackingItemCheckedValue = GetPackingItemCheckedValue(groupId + OldPackingItemName);

            //Update new item with old checkbox value
            SetPackingItemCheckedValue(groupId + NewPackingItemName, oldPackingItemCheckedValue);

            //Delete Old
            RemovePackingItemCheckedValue(groupId + OldPackingItemName);

            //Rename The Old Item With New Item
            List<string> currentItems = GetPackingItems(groupId);
            // FindIndex returns -1 when the old name is absent, and indexing with -1 throws
            // ArgumentOutOfRangeException, so callers must pass a name that is in the list. With
            // duplicates, only the first is renamed.
            currentItems[currentItems.FindIndex(x => x == OldPackingItemName)] = NewPackingItemName;

            //Save Updated Group
            SetPackingItems(groupId, currentItems);
        }

        /// <summary>
        /// The key is "PackingItems" followed by the group id, so group ids must differ across
        /// pages for their item lists not to share one key.
        /// </summary>
        public static List<string> GetPackingItems(string groupId)
        {
            string packingItemString = AppSettingsService.GetString("PackingItems" + groupId, "");

            // Lists are stored as one comma-joined string, with commas inside names escaped. An
            // unset or blank value reads back as an empty list.
            if (string.IsNullOrWhiteSpace(packingItemString)) { return new List<string>(); }
            else return packingItemString.SplitCommaEscaped();
        }

        public static void SetPackingItems(string groupId, List<string> PackingItems)
        {
            // The list is joined with commas, and a comma inside a name is escaped, so the round
            // trip through GetPackingItems keeps names intact. An empty list is saved as an empty
            // string.
            AppSettingsService.SetString("PackingItems" + groupId, PackingItems.JoinCommaEscaped());
        }

        /// <summary>
        /// Clears storage in three steps. First it removes every item's checkbox flag under group
        /// id plus item name. Then it saves the item list as an empty string, which GetPackingItems
        /// reads back as empty. Finally it removes the group name from its page's list. The
        /// caller's collection is not touched here; DeleteGroupAndAllItems does that.
        /// </summary>
        public static void DeletePackingGroup(PackingItemGroup packingItemGroup)
        {
            List<string> packingItems = GetPackingItems(packingItemGroup.GroupId);
            foreach (var packingItem in packingItems)
            {
                RemovePackingItemCheckedValue(packingItemGroup.GroupId + packingItem);
            }

            SetPackingItems(packingItemGroup.GroupId, new List<string>());

            List<string> packingGroups = GetPackingGroups(packingItemGroup.PageId);
            // Only the first group with this name is removed from the page list.
            packingGroups.Remove(packingItemGroup.GroupName);
            SetPackingGroups(packingItemGroup.PageId, packingGroups);
        }

        /// <summary>
        /// The new group's storage key is built as PageId plus the new name. For a group on page P
        /// renamed "Beach", each item flag moves from old group id plus item to P+"Beach"+item. The
        /// item list is written under "PackingItems"+P+"Beach" before the old list is emptied. The
        /// group object passed in is only read.
        /// </summary>
        public static void EditPackingGroupName(PackingItemGroup oldPackingItemGroup, string newGroupName)
        {
            //Save Checked Value For Each Item In The Group
            List<string> packingItems = GetPackingItems(oldPackingItemGroup.GroupId);
            foreach (var packingItem in packingItems)
            {
                bool oldPackingItemCheckedValue = GetPackingItemCheckedValue(oldPackingItemGroup.GroupId + packingItem);
                SetPackingItemCheckedValue(oldPackingItemGroup.PageId + newGroupName + packingItem, oldPackingItemCheckedValue);
                RemovePackingItemCheckedValue(oldPackingItemGroup.GroupId + packingItem);
            }

            //Set New
            SetPackingItems(oldPackingItemGroup.PageId + newGroupName, packingItems);
            //Delete Old
            SetPackingItems(oldPackingItemGroup.GroupId, new List<string>());

            //Rename The Old Item With New Item
            List<string> packingGroups = GetPackingGroups(oldPackingItemGroup.PageId);
            // As with item renames, a name missing from the page list gives index -1 and the
            // assignment throws. The group keeps its position in the list.
            packingGroups[packingGroups.FindIndex(x => x == oldPackingItemGroup.GroupName)] = newGroupName;

            //Save Updated Group
            SetPackingGroups(oldPackingItemGroup.PageId, packingGroups);
        }

        #endregion

        //---------------- Packing Groups ----------------------//
        //---- These are the "Groups" in a Packing list ------//

        #region Packing Groups

        public static void AddPackingGroup(string pageId, string PackingGroup)
        {
            // Appends the name to the page's group list with no duplicate check; the group's items
            // are added separately with AddPackingItem.
            List<string> currentlist = GetPackingGroups(pageId);
            currentlist.Add(PackingGroup);
            SetPackingGroups(pageId, currentlist);
        }

        /// <summary>
        /// Same storage form as GetPackingItems, keyed "PackingGroups" plus the page id; a blank
        /// value yields an empty list.
        /// </summary>
        public static List<string> GetPackingGroups(string pageId)
        {
            string packingGroupsString = AppSettingsService.GetString("PackingGroups" + pageId, "");

            if (string.IsNullOrWhiteSpace(packingGroupsString)) { return new List<string>(); }
            else return packingGroupsString.SplitCommaEscaped();
        }

        public static void SetPackingGroups(string pageId, List<string> PackingGroups)
        {
            AppSettingsService.SetString("PackingGroups" + pageId, PackingGroups.JoinCommaEscaped());
        }

        #endregion

        //------------------ Together ---------------------------//
        //---- This shows the groups and the items of each ------//
        #region Together

        public static void SetPackingItemCheckedValue(string packingItemKey, bool value)
        {
            // The callers in this class build the key as group id plus item name, except
            // DeletePackingItem, which uses the item's ItemId.
            Preferences.Set("PackingItemCheckedValue" + packingItemKey, value);
        }

        public static bool GetPackingItemCheckedValue(string packingItemKey)
        {
            // An item with no stored flag reads as unchecked.
            return Preferences.Get("PackingItemCheckedValue" + packingItemKey, false); ;
        }

        public static void RemovePackingItemCheckedValue(string packingItemKey)
        {
            Preferences.Remove("PackingItemCheckedValue" + packingItemKey);
        }

        public static void SetGroupExpandedValue(string groupId, bool value)
        {
            Preferences.Set("GroupExpandedValue" + groupId, value);
        }

        public static bool GetGroupExpandedValue(string groupId)
        {
            // Unlike checkbox flags, a group with no stored value reads as expanded.
            return Preferences.Get("GroupExpandedValue" + groupId, true); ;
        }


        /// <summary>
        /// Wraps the stored flag (default false) as a property; both accessors go to Preferences on
        /// every access.
        /// </summary>
        public static bool ListPrepopulationCompleted
        {
            get { return GetListPrepopulationCompleted(); }
            set { SetListPrepopulationCompleted(value); }
        }
        public static void SetListPrepopulationCompleted(bool value)
        {
            Preferences.Set("ListPrepopulationCompleted", value);
        }
        public static bool GetListPrepopulationCompleted()
        {
            return Preferences.Get("ListPrepopulationCompleted", false);
        }

        /// <summary>
        /// Sets Expanded on each group object in the collection. In ShowPackingListOptions this is
        /// followed by a fade-out, UpdateListContentAction and a fade-in.
        /// </summary>
        public static void ExpandAllGroups(ObservableCollection<PackingItemGroup> AllGroups)
        {
            foreach (var group in AllGroups)
            {
                group.Expanded = true;
            }
        }
        public static void CollapseAllGroups(ObservableCollection<PackingItemGroup> AllGroups)
        {
            foreach (var group in AllGroups)
            {
                group.Expanded = false;
            }
        }


        /// <summary>
        /// Returns false at once if a popup is already open, so a second tap cannot stack menus.
        /// Every path returns false, even after an action has run, so the return value carries no
        /// result.
        /// </summary>
        public static async Task<bool> ShowPackingListOptions(PackingListOptionsModel options)
        {
            if (PopUpService.PopUpIsOpen) { return false; }

            List<string> ListOptions = new List<string>()
                {
                    ListOptionsEnum.AddGroup.Label(),
                    ListOptionsEnum.AddItem.Label(),
                    ListOptionsEnum.PrintCurrentListToPdf.Label(),
                    ListOptionsEnum.ResetListToPredefined.Label(),
                    ListOptionsEnum.ResetAllListsToPredefined.Label(),
                };


            // Both inserts go to index 0, so when groups are mixed the menu starts with
            // ExpandAllGroups and then CollapseAllGroups. When all groups are expanded, only the
            // collapse entry is added; when all are collapsed, only the expand one. An empty
            // ExpandedGroups adds neither.
            if (options.ExpandedGroups.Any(a => a.Expanded == true))
            {
                ListOptions.Insert(0, ListOptionsEnum.CollapseAllGroups.Label());
            }
            if (options.ExpandedGroups.Any(a => a.Expanded == false))
            {
                ListOptions.Insert(0, ListOptionsEnum.ExpandAllGroups.Label());
            }

            // The chosen label is mapped back to the enum through its description, so every label
            // offered must match an enum description; a label that does not parse skips all
            // actions.
            string selectedOptionLabel = await PopUpService.OptionsCancel(options.AbsoluteLayout, "List Options", ListOptions);

            if (EnumExtentions.TryParseEnumFromDescription(selectedOptionLabel, out ListOptionsEnum selectedOption))
            {
                switch (selectedOption)
                {
                    case ListOptionsEnum.CollapseAllGroups:
                        {
                            CollapseAllGroups(options.AllGroups);
                            // The list view fades out over 300 ms, the content is rebuilt while
                            // hidden, then it fades back in over 800 ms; the awaits keep the
                            // rebuild from showing mid-fade.
                            await options.GroupedListView.FadeTo(0, 300);
                            options.UpdateListContentAction();
                            await options.GroupedListView.FadeTo(1, 800);
                        }
                        break;

                    case ListOptionsEnum.ExpandAllGroups:
                        {
                            ExpandAllGroups(options.AllGroups);
                            await options.GroupedListView.FadeTo(0, 300);
                            options.UpdateListContentAction();
                            await options.GroupedListView.FadeTo(1, 800);
                        }
                        break;

                    case ListOptionsEnum.AddGroup:
                        {
                            // The add actions are called without await, so UpdateListContentAction
                            // runs as soon as they return.
                            options.AddGroupAction();
                            options.UpdateListContentAction();
                        }
                        break;

                    case ListOptionsEnum.AddItem:
                        {
                            options.AddItemAction(null);
                            options.UpdateListContentAction();
                        }
                        break;

                    case ListOptionsEnum.ResetListToPredefined:
                        {
                            // The reset returns true only when the user confirmed, and only then
                            // is the list faded and refreshed, with a 1000 ms fade-in.
                            if (await ResetListToPredefined(options.AbsoluteLayout, options.PageId, options.AllGroups))
                            {
                                await options.GroupedListView.FadeTo(0, 300);
                                options.UpdateListContentAction();
                                await options.GroupedListView.FadeTo(1, 1000);
                            }
                        }
                        break;

                    case ListOptionsEnum.ResetAllListsToPredefined:
                        {
                            if (await ResetAllListsToPredefined(options.AbsoluteLayout, options.PageId, options.AllGroups))
                            {
                                await options.GroupedListView.FadeTo(0, 300);
                                options.UpdateListContentAction();
                                await options.GroupedListView.FadeTo(1, 1000);
                            }
                        }
                        break;

                    case ListOptionsEnum.PrintCurrentListToPdf:
                        {
                            // PDF output is left entirely to the caller's action, with no fade or
                            // refresh.
                            options.GeneratePdfAction();
                        }
                        break;
                    default:
                        break;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Walks the predefined groups for every page, appending each group name to its page's list
        /// and each item to its group's list. Nothing is cleared first, so existing names get
        /// duplicate entries. ResetAllListsToPredefined deletes all three pages' groups before
        /// calling it.
        /// </summary>
        public static void SetAllListsToPredefined(List<PreFillListItemsModel> userPickedPreFillListItems = null)
        {
            List<ObservableCollection<PackingItemGroup>> PreListsForAllLists = PreDefinedPackingListItems.GetAllGroupsAndItems();
            foreach (var preListsForPage in PreListsForAllLists)
            {
                foreach (var preDefinedPackingItemGroup in preListsForPage)
                {
                    AddPackingGroup(preDefinedPackingItemGroup.PageId, preDefinedPackingItemGroup.GroupName);

                    foreach (var preDefinedPackingItem in preDefinedPackingItemGroup)
                    {
                        AddPackingItem(preDefinedPackingItemGroup.GroupId, preDefinedPackingItem.ItemName);
                    }
                }
            }

        }
        /// <summary>
        /// Group names go under the given pageId, while items go under each predefined group's own
        /// GroupId. That GroupId must therefore be the id later used to read the group's items.
        /// </summary>
        public static void SetListToPredefined(string pageId)
        {
            ObservableCollection<PackingItemGroup> PreDefinedPackingItemGroups = PreDefinedPackingListItems.GetItems(pageId);

            foreach (var preDefinedPackingItemGroup in PreDefinedPackingItemGroups)
            {
                AddPackingGroup(pageId, preDefinedPackingItemGroup.GroupName);

                foreach (var preDefinedPackingItem in preDefinedPackingItemGroup)
                {
                    AddPackingItem(preDefinedPackingItemGroup.GroupId, preDefinedPackingItem.ItemName);
                }
            }
        }

        /// <summary>
        /// After confirmation, every group in the collection is deleted from storage and from the
        /// collection. The page is then refilled with predefined data, and the collection is
        /// rebuilt from the stored group names and expanded. Returns true only if the user
        /// confirmed.
        /// </summary>
        private static async Task<bool> ResetListToPredefined(AbsoluteLayout absoluteLayout,
                                                              string pageId,
                                                              ObservableCollection<PackingItemGroup> AllGroups)
        {
            bool deleteAllResponce = await PopUpService.GeneralOkCancel(absoluteLayout,
                                                                        "Delete All Packing Groups/Items For This List? ",
                                                                        "Are you sure you want to delete all user created groups/items for the \"Vacation\" list and restore the predefined groups/item for this list?",
                                                                        "Delete/Reset", "Cancel", StackOrientation.Horizontal);
            if (deleteAllResponce)
            {
                // DeleteGroupAndAllItems removes entries from AllGroups, and changing an
                // ObservableCollection while foreach walks it throws InvalidOperationException, so
                // the loop runs over this copy instead.
                ObservableCollection<PackingItemGroup> tempAllGroupsCopy = new ObservableCollection<PackingItemGroup>();
                foreach (var group in AllGroups)
                {
                    tempAllGroupsCopy.Add(group);
                }

                foreach (var group in tempAllGroupsCopy)
                {
                    // Confirmation is bypassed because the user already confirmed the whole reset.
                    await DeleteGroupAndAllItems(absoluteLayout, group, AllGroups, true);
                }

                SetListToPredefined(pageId);

                var tempList = PackingListService.GetPackingGroups(pageId);
                foreach (var groupName in tempList)
                {
                    // New group objects with empty short names replace the deleted ones, so
                    // references to the old instances no longer belong to the collection.
                    AllGroups.Add(new PackingItemGroup(pageId, groupName, ""));
                }


                PackingListService.ExpandAllGroups(AllGroups);

                return true;
            }

            return false;
        }
        /// <summary>
        /// Deletes the stored groups of all three pages, not just those shown, then refills every
        /// page and rebuilds the collection for the current page only.
        /// </summary>
        private static async Task<bool> ResetAllListsToPredefined(AbsoluteLayout absoluteLayout,
                                                                  string currentPageId,
                                                                  ObservableCollection<PackingItemGroup> AllGroups)
        {
            bool deleteAllResponce = await PopUpService.GeneralOkCancel(absoluteLayout,
                                                                        "Delete All Packing Groups/Items For All Lists? ",
                                                                        "Are you sure you want to delete all user created groups/items for all lists and restore the predefined groups/item for all lists?",
                                                                        "Delete/Reset", "Cancel", StackOrientation.Horizontal);
            if (deleteAllResponce)
            {
                ObservableCollection<PackingItemGroup> tempAllGroupsCopy = new ObservableCollection<PackingItemGroup>();
                // Groups are read from storage per page id rather than from AllGroups, so pages
                // not on screen are cleared too.
                foreach (var groupName in PackingListService.GetPackingGroups("EssentialsPackingListPage"))
                {
                    tempAllGroupsCopy.Add(new PackingItemGroup("EssentialsPackingListPage", groupName, ""));
                }
                foreach (var groupName in PackingListService.GetPackingGroups("TravelPackingListPage"))
                {
                    tempAllGroupsCopy.Add(new PackingItemGroup("TravelPackingListPage", groupName, ""));
                }
                foreach (var groupName in PackingListService.GetPackingGroups("ParksPackingListPage"))
                {
                    tempAllGroupsCopy.Add(new PackingItemGroup("ParksPackingListPage", groupName, ""));
                }

                foreach (var group in tempAllGroupsCopy)
                {
                    // Each deletion also removes the first same-named entry from AllGroups.
                    // Because matching is by name only, a group on another page that shares a
                    // shown group's name removes that shown entry. Names with no match are skipped
                    // by the index check.
                    await DeleteGroupAndAllItems(absoluteLayout, group, AllGroups, true);
                }

                SetAllListsToPredefined();


                // Only the current page's groups are put back into the collection, after all pages
                // were refilled.
                var tempList = PackingListService.GetPackingGroups(currentPageId);
                foreach (var groupName in tempList)
                {
                    AllGroups.Add(new PackingItemGroup(currentPageId, groupName, ""));
                }

                PackingListService.ExpandAllGroups(AllGroups);

                return true;
            }

            return false;
        }

        /// <summary>
        /// With bypassConfirmation false the user is asked first; cancelling leaves storage and the
        /// collection untouched and returns false. On delete, storage is cleared through
        /// DeletePackingGroup, then the first collection entry with the same GroupName is removed.
        /// </summary>
        public static async Task<bool> DeleteGroupAndAllItems(AbsoluteLayout absoluteLayout, PackingItemGroup groupToDelete, ObservableCollection<PackingItemGroup> AllGroups, bool bypassConfirmation = false)
        {
            bool deleteGroupResponce = false;
            if (!bypassConfirmation)
            {
                deleteGroupResponce = await PopUpService.GeneralOkCancel(absoluteLayout,
                                                                               "Delete Packing Group?",
                                                                               "Are you sure you want to delete this group and all of the items listed under it? \n\n " +
                                                                               "\"" + groupToDelete.GroupName + "\"",
                                                                               "Delete", "Cancel", StackOrientation.Horizontal);
            }
            if (bypassConfirmation || deleteGroupResponce)
            {
                PackingListService.DeletePackingGroup(groupToDelete);

                // FirstOrDefault gives null when no name matches, and IndexOf then returns -1, so
                // the guard turns a missing name into a no-op instead of a throw.
                int index = AllGroups.IndexOf(AllGroups.FirstOrDefault(eg => eg.GroupName == groupToDelete.GroupName));
                if (index >= 0)
                    AllGroups.RemoveAt(index);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Prompts with the current name prefilled, then rejects bad input before saving. A null
        /// answer returns false silently, and a blank answer or a name already in AllGroups shows a
        /// message first. Only a name that passes these checks and differs from the old one is
        /// saved to storage and to the collection.
        /// </summary>
        public static async Task<bool> EditGroupNameAndAllItems(AbsoluteLayout absoluteLayout, PackingItemGroup groupToEdit, ObservableCollection<PackingItemGroup> AllGroups, bool bypassConfirmation = false)
        {
            string newGroupName = await PopUpService.EntryOkCancel(absoluteLayout,
                                                                                 "Edit Group Name",
                                                                                 "",
                                                                                 "Group Name", "Submit Edit", "Cancel", StackOrientation.Vertical, groupToEdit.GroupName);
            if (string.IsNullOrWhiteSpace(newGroupName))
            {
                // A null result returns false with no message; an empty or whitespace one gets the
                // blank-name notice first.
                if (newGroupName is not null)
                {
                    await PopUpService.GeneralOk(absoluteLayout,
                                                "No Group Edited",
                                                "The Group Name was not edited because the group name was blank.",
                                                "Close");
                }
                return false;
            }

            // The comparison ignores case and covers every entry, so "beach" is refused when
            // "Beach" exists, including when "Beach" is the group being edited.
            if (AllGroups.Any(w => w.GroupName.Equals(newGroupName, StringComparison.OrdinalIgnoreCase)))
            {
                await PopUpService.GeneralOk(absoluteLayout,
                                            "No Group Edited",
                                            "\"" + newGroupName + "\" already exist on the list.",
                                            "Close");

                return false;
            }

            if (!string.IsNullOrWhiteSpace(newGroupName) && !string.Equals(newGroupName, groupToEdit.GroupName, StringComparison.InvariantCultureIgnoreCase))
            {
                PackingListService.EditPackingGroupName(groupToEdit, newGroupName);

                // Storage was renamed but groupToEdit still carries the old name, so the old name
                // finds the entry. If none matches, index is -1 and the indexer throws.
                int index = AllGroups.IndexOf(AllGroups.FirstOrDefault(eg => eg.GroupName == groupToEdit.GroupName));
                AllGroups[index].GroupName = newGroupName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds one group per stored group across all three pages, each marked
        /// GroupTypeEnum.Group and filled with PackingItem objects named from its stored list.
        /// ItemCount is set to the list size. Checkbox flags are not read here, and group order
        /// follows GetAll3ListsGroupNames.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> GetAll3ListsGroupsWithItems()
        {
            ObservableCollection<PackingItemGroup> AllPackingItems = new ObservableCollection<PackingItemGroup>();

            foreach (var group in PackingListService.GetAll3ListsGroupNames())
            {
                PackingItemGroup itemPackingGroup = new PackingItemGroup(group.PageId, group.GroupName, group.ShortName);
                itemPackingGroup.GroupType = GroupTypeEnum.Group;

                List<string> itemList = PackingListService.GetPackingItems(group.GroupId ?? "");
                itemPackingGroup.ItemCount = itemList.Count;

                foreach (var item in itemList)
                {
                    PackingItem itemPackingItem = new PackingItem(group.PageId)
                    {
                        ItemName = item,
                        Group = group.GroupName
                    };

                    itemPackingGroup.Add(itemPackingItem);
                }

                AllPackingItems.Add(itemPackingGroup);
            }


            return AllPackingItems;
        }
        /// <summary>
        /// Returns name-only groups with empty short names and no items, in a fixed order:
        /// Essentials page groups, then Travel, then Parks, each in stored order.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> GetAll3ListsGroupNames()
        {
            ObservableCollection<PackingItemGroup> AllPackingItems = new ObservableCollection<PackingItemGroup>();

            foreach (var groupName in PackingListService.GetPackingGroups("EssentialsPackingListPage"))
            {
                AllPackingItems.Add(new PackingItemGroup("EssentialsPackingListPage", groupName, ""));
            }
            foreach (var groupName in PackingListService.GetPackingGroups("TravelPackingListPage"))
            {
                AllPackingItems.Add(new PackingItemGroup("TravelPackingListPage", groupName, ""));
            }
            foreach (var groupName in PackingListService.GetPackingGroups("ParksPackingListPage"))
            {
                AllPackingItems.Add(new PackingItemGroup("ParksPackingListPage", groupName, ""));
            }

            return AllPackingItems;
        }
        #endregion
    }
}
