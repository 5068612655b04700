/*
 * Builds the default packing-list groups and items for three list pages, choosing their contents
 * from AppSettings countdown flags. Each of the three page properties creates a fresh
 * ObservableCollection of new PackingItemGroup and PackingItem objects on every read, so callers
 * can edit what they get without changing later results. GetItems picks one page's collection by
 * page id. GetAllGroupsAndItems gathers the collections the current flags allow, and
 * GetAllGroupsList flattens those into one selectable PreFillListItemsModel per group. Flags are
 * read at call time, so results follow the settings as they stand when called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Pages.TabbedPagePackingList;

namespace Shared.Models.PackingListModels
{
    public static class PreDefinedPackingListItems
    {
        /// <summary>
        /// Returns the collection for the page whose type name equals pageId, as produced by nameof
        /// on that page class. This lookup does no page-level filtering, so asking for the parks
        /// page returns its group even in modes where GetAllGroupsAndItems would leave it out.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> GetItems(string pageId)
        {
            switch (pageId)
            {
                case nameof(EssentialsPackingListPage):
                    return EssentialsPackingListPageItems;

                case nameof(TravelPackingListPage):
                    return TravelPackingListPageItems;

                case nameof(ParksPackingListPage):
                    return ParksPackingListPageItems;

                default:
                    // Any other id, including null (a string switch sends null to default), gets a
                    // new empty collection rather than null, so callers can bind or iterate it
                    // without a null check.
                    return new ObservableCollection<PackingItemGroup>();
            }
        }

        /// <summary>
        /// Returns one collection per included page in a fixed order: essentials, then travel, then
        /// parks. Essentials is always included. For example, with IsBirthdayCountdown false and
        /// IsChristmasOrBirthdayCountdown true, the result holds two collections: essentials and
        /// travel.
        /// </summary>
        public static List<ObservableCollection<PackingItemGroup>> GetAllGroupsAndItems()
        {
            List<ObservableCollection<PackingItemGroup>> groupAndItemsList = new List<ObservableCollection<PackingItemGroup>>
            {
                EssentialsPackingListPageItems
            };


            // Travel is left out only when IsBirthdayCountdown is set, while parks below is left
            // out whenever IsChristmasOrBirthdayCountdown is set, so the list can hold one, two or
            // three collections.
            if (!AppSettings.IsBirthdayCountdown)
            {
                groupAndItemsList.Add(TravelPackingListPageItems);
            }

            if (!AppSettings.IsChristmasOrBirthdayCountdown)
            {
                groupAndItemsList.Add(ParksPackingListPageItems);
            }

            return groupAndItemsList;
        }

        /// <summary>
        /// Flattens every group of every included page into one PreFillListItemsModel that carries
        /// only the group name, in page order and then group order. Each entry starts with Selected
        /// true from the model's default. A name that occurs on more than one page stays as
        /// separate entries, since nothing removes duplicates. Because the page properties rebuild
        /// their data, each call also builds every item just to read the group names.
        /// </summary>
        public static List<PreFillListItemsModel> GetAllGroupsList()
        {
            List<PreFillListItemsModel> allGroupsList = new List<PreFillListItemsModel>();
            List<ObservableCollection<PackingItemGroup>> allItemLists = GetAllGroupsAndItems();

            foreach (var itemsList in allItemLists)
            {
                foreach (var item in itemsList)
                {
                    allGroupsList.Add(new PreFillListItemsModel()
                    {
                        GroupName = item.GroupName
                    });
                }
            }

            return allGroupsList;
        }

        /// <summary>
        /// Groups for the essentials page. When IsChristmasOrBirthdayCountdown is set, only a
        /// single wish-list group is returned. Otherwise six groups are built, and a seventh
        /// accessories group is inserted between electronics and the baby group when
        /// IsDisneyOrDisneylandCountdown is set.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> EssentialsPackingListPageItems
        {
            get
            {
                // The page type name serves as the page id for the groups and for each item,
                // matching the id that GetItems switches on.
                string pageID = nameof(EssentialsPackingListPage);

                ObservableCollection<PackingItemGroup> packingItemList = new ObservableCollection<PackingItemGroup>();

                // The early return means none of the groups below are added in this mode, whatever
                // the other flags say.
                if (AppSettings.IsChristmasOrBirthdayCountdown)
                {
                    // The group is filled with a collection initializer, which calls its Add
                    // method once per item in the order written. Each item's Group text repeats
                    // the name given to the group constructor.
                    packingItemList.Add(new PackingItemGroup(pageID, "Wish List", "")
                    {
                        new PackingItem(pageID) { ItemName = "Sports Car", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "New Jacket", Group = "Wish List"},
                        new PackingItem(pageID) { ItemName = "Ear Buds", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Chocolates", Group = "Wish List" }
                    });

                    return packingItemList;
                }

                // In the normal layout, groups are added in the order they will appear on the
                // page.
                packingItemList.Add(new PackingItemGroup(pageID, "Medication", "")
                {
                    new PackingItem(pageID) { ItemName = "Band-Aids", Group = "Medication" },
                    new PackingItem(pageID) { ItemName = "Fever reducer", Group = "Medication"},
                    new PackingItem(pageID) { ItemName = "Daily Medications", Group = "Medication" }
                });

                packingItemList.Add(new PackingItemGroup(pageID, "Toiletries", "")
                {
                    new PackingItem(pageID) { ItemName = "Toothpaste", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Toothbrush", Group = "Toiletries"},
                    new PackingItem(pageID) { ItemName = "Sunscreen", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Shampoo / Conditioner", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Body Wash", Group = "Toiletries"},
                    new PackingItem(pageID) { ItemName = "Contact Lenses / Glasses", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Antiperspirant", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Razors", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Hair Brush / Comb", Group = "Toiletries"},
                    new PackingItem(pageID) { ItemName = "Makeup", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Hair Styling Products", Group = "Toiletries" },
                    new PackingItem(pageID) { ItemName = "Hand Sanitizer", Group = "Toiletries"},
                    new PackingItem(pageID) { ItemName = "Lysol / Clorox wipes", Group = "Toiletries"}
                });

                packingItemList.Add(new PackingItemGroup(pageID, "Clothing/Accessories", "")
                {
                    new PackingItem(pageID) { ItemName = "Shirts", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Shorts", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Pants (seasonal)", Group = "Clothing/Accessories"},
                    new PackingItem(pageID) { ItemName = "Sweatshirt/Sweater (seasonal)", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Pajamas", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Socks", Group = "Clothing/Accessories"},
                    new PackingItem(pageID) { ItemName = "Sneakers", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Flip-Flops/Sandals", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Rain Jacket", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Hat", Group = "Clothing/Accessories"},
                    new PackingItem(pageID) { ItemName = "Sunglasses", Group = "Clothing/Accessories" },
                    new PackingItem(pageID) { ItemName = "Bag for Dirty clothes", Group = "Clothing/Accessories" }
                });

                packingItemList.Add(new PackingItemGroup(pageID, "Electronics", "")
                {
                    new PackingItem(pageID) { ItemName = "Camera", Group = "Electronics"},
                    new PackingItem(pageID) { ItemName = "Cell Phone", Group = "Electronics" },
                    new PackingItem(pageID) { ItemName = "Phone Charger", Group = "Electronics" },
                    new PackingItem(pageID) { ItemName = "Battery Pack", Group = "Electronics"},
                    new PackingItem(pageID) { ItemName = "Power Strip", Group = "Electronics" },
                    new PackingItem(pageID) { ItemName = "Laptop/Tablet", Group = "Electronics" },
                    new PackingItem(pageID) { ItemName = "Extra Memory Card", Group = "Electronics"}
                });

                // The group is placed here so that, when present, it comes after electronics and
                // before the baby group.
                if (AppSettings.IsDisneyOrDisneylandCountdown)
                {
                    packingItemList.Add(new PackingItemGroup(pageID, "Disney Accessories", "")
                    {
                        new PackingItem(pageID) { ItemName = "MagicBands", Group = "Disney Accessories"},
                        new PackingItem(pageID) { ItemName = "Minnie Ears", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Trading Pins and Lanyard", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Autograph Book / Pen", Group = "Disney Accessories"},
                        new PackingItem(pageID) { ItemName = "Ponchos", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Misting Fan / Cooling Towel", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Park Tickets", Group = "Disney Accessories"},
                        new PackingItem(pageID) { ItemName = "Princess Dress", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Disney Shirt", Group = "Disney Accessories" },
                        new PackingItem(pageID) { ItemName = "Pennies and Quarters for Pressing", Group = "Disney Accessories"},
                        new PackingItem(pageID) { ItemName = "Backpack", Group = "Disney Accessories"}
                    });
                }

                packingItemList.Add(new PackingItemGroup(pageID, "Baby/Young Children", "")
                {
                    new PackingItem(pageID) { ItemName = "Diaper Bag", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Wipes", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Diapers", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Bottles", Group = "Baby/Young Children"},
                    new PackingItem(pageID) { ItemName = "Pacifiers", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Bibs", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Baby Food", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Fever Reducer", Group = "Baby/Young Children"},
                    new PackingItem(pageID) { ItemName = "Swim diapers", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Hat", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Sunscreen", Group = "Baby/Young Children"},
                    new PackingItem(pageID) { ItemName = "Stroller", Group = "Baby/Young Children" },
                    new PackingItem(pageID) { ItemName = "Car Seat", Group = "Baby/Young Children" }
                });

                packingItemList.Add(new PackingItemGroup(pageID, "Pool Gear", "")
                {
                    new PackingItem(pageID) { ItemName = "Swimsuit", Group = "Pool Gear" },
                    new PackingItem(pageID) { ItemName = "Cover up", Group = "Pool Gear"},
                    new PackingItem(pageID) { ItemName = "Goggles", Group = "Pool Gear" },
                });

                return packingItemList;
            }
        }

        /// <summary>
        /// Groups for the travel page. With IsChristmasCountdown set, it returns four per-person
        /// groups and stops. Otherwise it returns three groups in this order: travel documents, car
        /// and plane.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> TravelPackingListPageItems
        {
            get
            {
                string pageID = nameof(TravelPackingListPage);
                // The name is held in a local so the group title and each item's Group stay the
                // same text.
                string travelDocumentGroupName = "Travel Documents / Essentials";

                ObservableCollection<PackingItemGroup> packingItemList = new ObservableCollection<PackingItemGroup>();

                // This early return skips all the travel groups below.
                if (AppSettings.IsChristmasCountdown)
                {
                    packingItemList.Add(new PackingItemGroup(pageID, "Mom", "")
                    {
                        new PackingItem(pageID) { ItemName = "New Jacket", Group = "Wish List"},
                        new PackingItem(pageID) { ItemName = "Ear Buds", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Chocolates", Group = "Wish List" }
                    });

                    packingItemList.Add(new PackingItemGroup(pageID, "Dad", "")
                    {
                        new PackingItem(pageID) { ItemName = "New Hat", Group = "Wish List"},
                        new PackingItem(pageID) { ItemName = "Tools", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Chocolates", Group = "Wish List" }
                    });

                    packingItemList.Add(new PackingItemGroup(pageID, "Brother", "")
                    {
                        new PackingItem(pageID) { ItemName = "Pet Puppy", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Ear Buds", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Chocolates", Group = "Wish List" }
                    });

                    packingItemList.Add(new PackingItemGroup(pageID, "Sister", "")
                    {
                        new PackingItem(pageID) { ItemName = "New Clothes", Group = "Wish List"},
                        new PackingItem(pageID) { ItemName = "Jacket", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Ear Buds", Group = "Wish List" },
                        new PackingItem(pageID) { ItemName = "Chocolates", Group = "Wish List" }
                    });

                    return packingItemList;
                }

                packingItemList.Add(new PackingItemGroup(pageID, travelDocumentGroupName, "")
                {
                    new PackingItem(pageID) { ItemName = "Wallet", Group = travelDocumentGroupName},
                    new PackingItem(pageID) { ItemName = "License", Group = travelDocumentGroupName },
                    new PackingItem(pageID) { ItemName = "Credit Cards / Cash", Group = travelDocumentGroupName },
                    new PackingItem(pageID) { ItemName = "Passport", Group = travelDocumentGroupName},
                    new PackingItem(pageID) { ItemName = "Hotel Confirmation", Group = travelDocumentGroupName},
                    new PackingItem(pageID) { ItemName = "Directions", Group = travelDocumentGroupName },
                    new PackingItem(pageID) { ItemName = "Cell Phone", Group = travelDocumentGroupName}
                });

                packingItemList.Add(new PackingItemGroup(pageID, "Car", "")
                {
                    new PackingItem(pageID) { ItemName = "Toll Money", Group = "Car"},
                    new PackingItem(pageID) { ItemName = "Snacks", Group = "Car"},
                    new PackingItem(pageID) { ItemName = "Phone Charger / Adapter", Group = "Car" },
                    new PackingItem(pageID) { ItemName = "Reading Material / Entertainment", Group = "Car" },
                    new PackingItem(pageID) { ItemName = "Neck Pillow", Group = "Car" },
                    new PackingItem(pageID) { ItemName = "Directions", Group = "Car"}
                });

                // The plane group is filled with separate Add calls rather than an initializer so
                // one item can be added conditionally partway through. It holds ten items, or
                // eleven when IsDisneyCountdown is set, with the extra item in third place after
                // the rental car entry.
                var travelByPlaneList = new PackingItemGroup(pageID, "Plane", "");

                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Boarding Pass", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Rental Car Confirmation", Group = "Plane" });
                if (AppSettings.IsDisneyCountdown)
                {
                    travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Magic Express Confirmation", Group = "Plane" });
                }

                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Battery Pack", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Gum/Candy", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Neck pillow", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Ear buds", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Hand Sanitizer", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Antibacterial Hand Wipes", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Masks", Group = "Plane" });
                travelByPlaneList.Add(new PackingItem(pageID) { ItemName = "Reading Material / Entertainment", Group = "Plane" });
                // The group is appended only after all its items are in, so it lands last in the
                // returned collection.
                packingItemList.Add(travelByPlaneList);

                return packingItemList;
            }
        }

        /// <summary>
        /// Groups for the parks page, which always holds exactly one daily bag group. It contains
        /// thirteen items, or sixteen when IsDisneyCountdown is set, with the three extra items
        /// coming first.
        /// </summary>
        public static ObservableCollection<PackingItemGroup> ParksPackingListPageItems
        {
            get
            {
                string pageID = nameof(ParksPackingListPage);

                var packingItemList = new ObservableCollection<PackingItemGroup>();

                // One constant names both the group and each item's Group, so the two cannot drift
                // apart.
                const string groupName = "Daily Bag Essentials";

                var dailyBagList = new PackingItemGroup(pageID, groupName, "");

                // These items are added before the shared ones so they lead the list when present.
                if (AppSettings.IsDisneyCountdown)
                {
                    dailyBagList.Add(new PackingItem(pageID) { ItemName = "MagicBands\t", Group = groupName });
                    dailyBagList.Add(new PackingItem(pageID) { ItemName = "Park Tickets", Group = groupName });
                    dailyBagList.Add(new PackingItem(pageID) { ItemName = "Autograph Book / Pen", Group = groupName });
                }
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Cell Phone", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Medication", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Sunglasses", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Hat", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Sunscreen", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Ponchos", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Camera", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Hand Sanitizer", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Antibacterial Hand Wipes", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Mask", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Misting Fan / Cooling Towel", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Water Bottle", Group = groupName });
                dailyBagList.Add(new PackingItem(pageID) { ItemName = "Diaper Bag", Group = groupName });

                packingItemList.Add(dailyBagList);

                return packingItemList;
            }
        }
    }
}
