/*
 * Checks the packing-list screens of a fresh install as a free user. Each test enters through
 * OpenPackingList, works the screen by the numbers the harness gives each item, and checks both
 * the screen and the stored preferences.json under DEVICE_DATA_DIR. Adds and edits draw on credits
 * won by watching ads, passed with WatchAd. The row helpers reach a label's pencil, trash can or
 * check box by fixed offsets from the label's number, so they depend on the row layout. PageTexts
 * turns a generated PDF back into text by decoding each font's ToUnicode map and replaying the
 * page's text-showing operators.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AndroidDevice;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Content;
using PdfSharpCore.Pdf.Content.Objects;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// The packing lists (home → Packing → PackingListTabbedPage) and their PDF, as a free user: the billing stand-in
    /// answers unpaid, so adds and edits cost rewarded-ad credits and the PDF is unlocked by watching 5 ads.
    /// </summary>
    public class PackingListTests
    {
        [Fact]
        public void AnItemAddedToAGroupIsStillTickedAfterARestart()
        {
            // Essentials is the first tab and starts selected; its Medication group holds three
            // predefined items.
            var device = OpenPackingList();
            string screen = device.Screen();
            Assert.Contains("tab \"Essentials\" (selected)", screen);
            Assert.Contains("tab \"Travel\"", screen);
            Assert.Contains("tab \"Bag\"", screen);
            Assert.Contains("Label \"Medication (3)\"", screen);

            // No credits yet: the add is gated until an ad is watched, then the add pop-up opens.
            device.Run("tap Add Item");
            // With no credits, the first add offers an ad instead of the add pop-up.
            device.Run("tap Watch A Short Ad To Add A Item");
            WatchAd(device);
            device.WaitFor("Select A Group");
            // The pick command takes the picker's number and then the value to choose.
            device.Run("pick " + Number(device, i => i.Kind == "Picker") + " Medication");
            // The name contains a comma, while the stored item lists are comma-joined, so this
            // also covers a comma inside a name.
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " Sun Hat, Wide Brim");
            // The group count goes from 3 to 4 once the item is added.
            device.WaitFor("Label \"Medication (4)\"");
            // CheckBoxOf steps one number back from the name label.
            device.Run("toggle " + CheckBoxOf(device, "Sun Hat, Wide Brim"));
            Assert.Contains("CheckBox checked · Sun Hat, Wide Brim", device.Screen());

            // Start relaunches on the same data. The first-visit announcement is not awaited
            // again, because OpenPackingList is not used here.
            device.Start();
            device.WaitFor("MainPageFlyoutDetail");
            device.Run("tap Packing");
            screen = device.WaitFor("Sun Hat, Wide Brim");
            Assert.Contains("CheckBox checked · Sun Hat, Wide Brim", screen);
            Assert.Contains("CheckBox unchecked · Band-Aids", screen);
            // The ad gave 3 credits and the add used 1, leaving 2 after the restart.
            Assert.Contains("Packing List Credits Remaining (2)", screen);
            // The tick is stored under one key made of a prefix, the page, the group and the item
            // name.
            Assert.Contains("\"PackingItemCheckedValueEssentialsPackingListPageMedicationSun Hat, Wide Brim\": true", File.ReadAllText(DataFile("preferences.json")));
        }

        [Fact]
        public void APrintedPdfHoldsTheSelectedListsAndGoesToMailAndShare()
        {
            var device = OpenPackingList();
            // Icon-font buttons are tapped by their glyph text.
            device.Run("tap font:P");
            device.WaitFor("Purchase Premium Version For");
            device.Run("tap Watch 5 Short ads to unlock");
            // Four rounds of watching plus Watch Another Video, then a fifth ad, make the five
            // that unlock the PDF.
            for (int watched = 1; watched < 5; watched++)
            {
                WatchAd(device);
                device.Run("tap Watch Another Video");
            }
            WatchAd(device);
            device.WaitFor("You Unlocked Printable/Emailable Packing List PDFs!");
            device.Run("tap Close");

            device.Run("tap font:P");
            device.WaitFor("Select Lists To Print");
            // Tapping Toiletries unchecks it, so its items must stay out of the PDF.
            device.Run("tap Toiletries");
            Assert.Contains("CheckBox unchecked · Toiletries", device.Screen());
            // Types into the file-name field that shows CountdownPackingList, so the file becomes
            // Trip2030.pdf.
            device.Run("type CountdownPackingList Trip2030");
            device.Run("tap Generate PDF");
            string viewer = device.WaitFor("PdfViewerPage");
            Assert.Contains("Label \"Trip2030.pdf\"", viewer);

            string path = DataFile("Trip2030.pdf");
            // A real PDF file begins with the five-byte %PDF- header.
            Assert.Equal("%PDF-", Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 5));
            List<string> pages = PageTexts(path);
            // The page count the viewer reports must match the pages PageTexts decodes.
            Assert.Contains("PDF document, " + pages.Count + " pages", viewer);
            string text = string.Join("\n", pages);
            Assert.Contains("Countdown To The Cruise", pages[0]);
            // The names come from several groups and lists, so every selected list must be
            // printed.
            foreach (string shown in new[] { "Medication", "Band-Aids", "Daily Medications", "Pool Gear", "Goggles", "Toll Money", "Daily Bag Essentials", "Diaper Bag" })
            {
                Assert.Contains(shown, text);
            }
            // Toothpaste is only absent because Toiletries was unchecked.
            Assert.DoesNotContain("Toothpaste", text);

            device.Run("tap font:S");
            device.Run("tap font:@");
            // Share and mail each add an opening: one with the PDF type, one with the mail
            // subject; both carry the file name.
            var openings = device.OutsideOpenings.Select(o => o.ToString()).ToList();
            Assert.Contains(openings, o => o.Contains("application/pdf") && o.Contains("Trip2030.pdf"));
            Assert.Contains(openings, o => o.Contains("Countdown Packing List!") && o.Contains("Trip2030.pdf"));
        }

        [Fact]
        public void CreditsGoPerAddAndPerEditOfAPredefinedItemThenThePurchaseOverlayShowsAndBillingAnswersUnpaid()
        {
            var device = OpenPackingList();
            device.Run("tap Add Credits");
            device.Run("tap Watch A Short Ad To Get Credits");
            WatchAd(device);
            // One ad from Add Credits gives 3 credits.
            device.WaitFor("Packing List Credits Remaining (3)");

            // The group's own + button opens the add pop-up with that group chosen.
            device.Run("tap " + Number(device, i => i.Kind == "Button" && i.Line.Contains("font:+")));
            device.WaitFor("Select A Group");
            Assert.Contains("Picker \"Medication\"", device.Screen());
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " Sun Hat");
            // Adding an item costs one credit: 3 goes to 2.
            device.WaitFor("Packing List Credits Remaining (2)");

            EditItem(device, "Sun Hat", "Straw Hat");
            device.WaitFor("Label \"Straw Hat\"");
            // Renaming an item the user added costs nothing, so the count stays at 2.
            Assert.Contains("Packing List Credits Remaining (2)", device.Screen());

            EditItem(device, "Band-Aids", "Plasters");
            device.WaitFor("Label \"Plasters\"");
            // Renaming a predefined item costs one: 2 goes to 1.
            Assert.Contains("Packing List Credits Remaining (1)", device.Screen());

            device.Run("tap Add Group");
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " Snacks");
            device.WaitFor("Label \"Snacks (0)\"");
            // Adding a group costs one: 1 goes to 0.
            Assert.Contains("Packing List Credits Remaining (0)", device.Screen());

            device.Run("tap " + PencilOf(device, "Fever reducer"));
            device.WaitFor("Watch A Short Ad To Edit");
            // With no credits, the pencil shows the ad offer in place of the edit pop-up.
            Assert.DoesNotContain("Edit Item Name", device.Screen());
            device.Run("tap Purchase Premium Version For");
            // The unpaid answer closes the offer, leaves the item unchanged and stores no FullApp
            // flag.
            string screen = device.WaitFor("Purchase Canceled!");
            Assert.DoesNotContain("Watch A Short Ad To Edit", screen);
            Assert.Contains("Label \"Fever reducer\"", screen);
            Assert.DoesNotContain("\"FullApp\": true", File.ReadAllText(DataFile("preferences.json")));
        }

        [Fact]
        public void BlankNamesAreRefusedAndCostNoCredit()
        {
            var device = OpenPackingList();
            device.Run("tap Add Credits");
            device.Run("tap Watch A Short Ad To Get Credits");
            WatchAd(device);
            device.WaitFor("Packing List Credits Remaining (3)");

            device.Run("tap Add Item");
            device.WaitFor("Select A Group");
            device.Run("pick " + Number(device, i => i.Kind == "Picker") + " Medication");
            // A single space counts as blank, just like an empty name.
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " ");
            device.WaitFor("The item was not added because the item name was blank.");
            device.Run("tap Close");

            device.Run("tap Add Group");
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " ");
            device.WaitFor("The Group was not added because the group name was blank.");
            device.Run("tap Close");

            EditItem(device, "Band-Aids", "");
            device.WaitFor("The item was not edited because the item name was blank.");
            device.Run("tap Close");

            string screen = device.Screen();
            // Three refused changes leave the credits at 3 and change neither the groups nor the
            // items.
            Assert.Contains("Packing List Credits Remaining (3)", screen);
            Assert.Contains("Label \"Medication (3)\"", screen);
            Assert.Contains("Label \"Band-Aids\"", screen);
            string stored = File.ReadAllText(DataFile("preferences.json"));
            // The stored group and item lists keep their predefined order, comma-joined.
            Assert.Contains("\"PackingGroupsEssentialsPackingListPage\": \"Medication,Toiletries,Clothing/Accessories,Electronics,Baby/Young Children,Pool Gear\"", stored);
            Assert.Contains("\"PackingItemsEssentialsPackingListPageMedication\": \"Band-Aids,Fever reducer,Daily Medications\"", stored);
        }

        [Fact]
        public void ResettingOneListOrAllBringsBackDeletedItemsAndGroups()
        {
            var device = OpenPackingList();
            device.Run("tap Travel");
            device.WaitFor("Label \"Car (6)\"");
            // TrashOfGroup steps two numbers past the group label to its trash can.
            device.Run("tap " + TrashOfGroup(device, "Car (6)"));
            device.Run("tap Delete");
            device.Run("tap Essentials");
            device.WaitFor("Label \"Medication (3)\"");

            // A group's header collapses and expands it.
            device.Run("tap " + Number(device, i => i.Text == "Medication (3)"));
            Assert.DoesNotContain("Band-Aids", device.Screen());
            device.Run("tap " + Number(device, i => i.Text == "Medication (3)"));
            Assert.Contains("Label \"Band-Aids\"", device.Screen());

            device.Run("tap " + TrashOf(device, "Band-Aids"));
            device.Run("tap Delete");
            device.WaitFor("Label \"Medication (2)\"");
            device.Run("tap " + TrashOfGroup(device, "Pool Gear (3)"));
            device.Run("tap Delete");
            Assert.DoesNotContain("Pool Gear", device.Screen());

            device.Run("tap List Options");
            // Resetting the shown list brings back its own deleted item and group, while the
            // stored Travel groups still lack Car.
            device.Run("tap Reset List To Predefined");
            device.Run("tap Delete/Reset");
            string screen = device.WaitFor("Label \"Pool Gear (3)\"");
            Assert.Contains("Label \"Medication (3)\"", screen);
            Assert.Contains("Label \"Band-Aids\"", screen);
            Assert.Contains("\"PackingGroupsTravelPackingListPage\": \"Travel Documents / Essentials,Plane\"", File.ReadAllText(DataFile("preferences.json")));

            device.Run("tap List Options");
            // Resetting all lists also restores Car on the Travel tab, between its two neighbours.
            device.Run("tap Reset All Lists To Predefined");
            device.Run("tap Delete/Reset");
            device.WaitFor("Label \"Pool Gear (3)\"");
            Assert.Contains("\"PackingGroupsTravelPackingListPage\": \"Travel Documents / Essentials,Car,Plane\"", File.ReadAllText(DataFile("preferences.json")));
        }

        /// <summary>Starts a fresh install, answers the first-use pop-up, and opens Packing from the home page.</summary>
        static Device OpenPackingList()
        {
            // Starts a fresh install on the home page.
            var device = AppOnDevice.StartOnHomePage();
            device.Run("tap Packing");
            device.WaitFor("EssentialsPackingListPage");
            // The printable-lists announcement shows on the first visit.
            device.WaitFor("New Premium Feature!");
            // The X glyph closes the announcement so the list is usable.
            device.Run("tap font:X");
            return device;
        }

        static void WatchAd(Device device)
        {
            // Waits for the ad screen and then answers that it was watched to the end.
            device.WaitFor("[ad]");
            device.Run("answer Watched to the end");
        }

        static void EditItem(Device device, string item, string newName)
        {
            device.Run("tap " + PencilOf(device, item));
            device.WaitFor("Edit Item Name");
            device.Run("type " + Number(device, i => i.Kind == "Entry") + " " + newName);
        }

        /// <summary>
        /// Screen refreshes Items first; First throws when nothing matches, which fails the test.
        /// </summary>
        static int Number(Device device, Func<ScreenItem, bool> which)
        {
            device.Screen();
            return device.Items.First(which).Number;
        }

        /// <summary>An item row is its check box, its name, its pencil and its trash can, in that order.</summary>
        static int CheckBoxOf(Device device, string item) => Number(device, i => i.Kind == "Label" && i.Text == item) - 1;

        /// <summary>
        /// The pencil sits one number after the item's name label.
        /// </summary>
        static int PencilOf(Device device, string item) => Number(device, i => i.Kind == "Label" && i.Text == item) + 1;

        /// <summary>
        /// The trash can sits two numbers after the item's name label.
        /// </summary>
        static int TrashOf(Device device, string item) => Number(device, i => i.Kind == "Label" && i.Text == item) + 2;

        /// <summary>A group header is its chevron, its name and count, its pencil and its trash can.</summary>
        static int TrashOfGroup(Device device, string group) => Number(device, i => i.Kind == "Label" && i.Text == group) + 2;

        /// <summary>
        /// The app's stored files live in the folder named by DEVICE_DATA_DIR.
        /// </summary>
        static string DataFile(string name) => Path.Combine(Environment.GetEnvironmentVariable("DEVICE_DATA_DIR"), name);

        /// <summary>The text shown on each page, read back with PdfSharpCore through each font's ToUnicode map.</summary>
        static List<string> PageTexts(string path)
        {
            var texts = new List<string>();
            // Import mode opens the file for reading its objects.
            using var document = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            foreach (PdfPage page in document.Pages)
            {
                var maps = new Dictionary<string, Dictionary<int, int>>();
                // Font resources are keyed by their resource names, which the Tf operator uses
                // below.
                PdfDictionary fonts = page.Resources.Elements.GetDictionary("/Font");
                foreach (string name in fonts.Elements.Keys)
                {
                    var map = new Dictionary<int, int>();
                    PdfDictionary toUnicode = fonts.Elements.GetDictionary(name).Elements.GetDictionary("/ToUnicode");
                    // The unfiltered stream is the decoded ToUnicode map text, read line by line.
                    foreach (string line in Encoding.ASCII.GetString(toUnicode.Stream.UnfilteredValue).Split('\n'))
                    {
                        // Collects each hex token in angle brackets on the line as a number.
                        var codes = Regex.Matches(line, "<([0-9A-Fa-f]+)>").Select(m => Convert.ToInt32(m.Groups[1].Value, 16)).ToList();
                        // Three tokens form a range line: start, end and first Unicode value. For
                        // example <0003> <0005> <0041> maps 3, 4 and 5 to 0x41, 0x42 and 0x43.
                        if (codes.Count == 3)
                        {
                            for (int code = codes[0]; code <= codes[1]; code++) map[code] = codes[2] + code - codes[0];
                        }
                        else if (codes.Count == 2)
                        {
                            // Two tokens map one code to one Unicode value.
                            map[codes[0]] = codes[1];
                        }
                    }
                    maps[name] = map;
                }

                var text = new StringBuilder();
                // Holds the font set by the latest Tf operator; the local Read function updates it
                // while walking the content in page order.
                string font = null;
                void Read(CObject content)
                {
                    if (content is CSequence sequence)
                    {
                        foreach (CObject part in sequence) Read(part);
                    }
                    else if (content is COperator op && op.OpCode.Name == "Tf")
                    {
                        // The first operand of Tf is the font's resource name.
                        font = ((CName)op.Operands[0]).Name;
                    }
                    else if (content is COperator show && (show.OpCode.Name == "Tj" || show.OpCode.Name == "TJ"))
                    {
                        // Tj shows one string, while TJ shows an array of strings mixed with
                        // spacing numbers, so only the strings are taken from each.
                        foreach (CString shown in show.Operands.OfType<CString>().Concat(show.Operands.OfType<CArray>().SelectMany(a => a.OfType<CString>())))
                        {
                            // Each glyph code is two bytes, high byte first: bytes 0x00 0x2A give
                            // code 42. A lone trailing byte is skipped.
                            for (int i = 0; i + 1 < shown.Value.Length; i += 2)
                            {
                                // A code missing from the current font's map throws, which fails
                                // the test.
                                text.Append((char)maps[font][shown.Value[i] << 8 | shown.Value[i + 1]]);
                            }
                        }
                        // A newline after each show operator keeps text from separate operators
                        // apart.
                        text.Append('\n');
                    }
                }
                // Parses the page's content stream into the operator tree that Read walks.
                Read(ContentReader.ReadContent(page));
                texts.Add(text.ToString());
            }
            return texts;
        }
    }
}
