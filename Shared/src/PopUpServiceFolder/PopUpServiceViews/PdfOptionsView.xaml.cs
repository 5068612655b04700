/*
 * Lets the user pick lists to print and a file name for a PDF, then reports the choice through
 * ClosePdfOptions: false on cancel, true on generate only when at least one list is selected.
 * Checkbox changes and row taps keep PdfSettings.SelectedLists in step with the screen. The name
 * entry is filtered as it is typed and copied to PdfSettings.PdfFileName. ClosePdfOptions must be
 * assigned before either button is clicked.
 */
using Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfOptionsView : ContentView
    {
        public Action<bool> ClosePdfOptions { get; set; }

        public PdfOptionsView()
        {
            BindingContext = new PdfSettingsModel();

            InitializeComponent();
        }

        void ClosePdfOptions_Clicked(object sender, EventArgs e)
        {
            ClosePdfOptions(false);
        }

        void GeneratePdfButton_Clicked(object sender, EventArgs e)
        {
            if (PdfSettings.SelectedLists.Any())
            {
                ClosePdfOptions(true);
            }
            else
            {
                // Show warning message
                ShowWarningMessage("Please select atleast 1 list to print");
            }
        }

        void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            // The list name is the text of the second child of the checkbox's parent StackLayout,
            // so each row must hold the checkbox first and a Label second.
            string txt = ((Label)((StackLayout)cbx.Parent).Children[1]).Text;
            List<string> selectedLists = PdfSettings.SelectedLists;

            if (cbx.IsChecked)
            {
                // This keeps a name from being added twice when the same row is checked again.
                if (!selectedLists.Contains(txt))
                    selectedLists.Add(txt);
            }
            else
            {
                selectedLists.Remove(txt);
            }

            PdfSettings.SelectedLists = selectedLists;
        }

        void ListGroupToPrint_Tapped(object sender, EventArgs e)
        {
            StackLayout layout = (StackLayout)sender;
            // Toggling the row's first child raises CheckBox_CheckedChanged, so a tap updates the
            // selection the same way a direct check does.
            CheckBox chk = (CheckBox)layout.Children[0];

            chk.IsChecked = !chk.IsChecked;
        }

        async void ShowWarningMessage(string warningMessage)
        {
            lblWarningText.Text = warningMessage;
            lblWarningText.IsVisible = true;

            // Two fade-out and fade-in cycles of 250 ms each make the warning blink for about one
            // second, and the label ends fully visible.
            await lblWarningText.FadeTo(0, 250, Easing.BounceIn);
            await lblWarningText.FadeTo(1, 250, Easing.BounceOut);
            await lblWarningText.FadeTo(0, 250, Easing.BounceIn);
            await lblWarningText.FadeTo(1, 250, Easing.BounceOut);
        }

        void FileName_TextChanged(object sender, TextChangedEventArgs args)
        {
            Entry entry = (Entry)sender;

            // Only goes into this section of code if the string isnt a blank
            if (!String.IsNullOrWhiteSpace(args.NewTextValue))
            {
                // entry.Text already holds the new value here, so typing a 31st character fails
                // the length check and is trimmed back to 30 characters.
                if (Regex.IsMatch(args.NewTextValue, "^[a-zA-Z0-9 _]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)) && entry.Text.Length <= 30)
                {
                    entry.Text = args.NewTextValue;
                }
                else
                {
                    // Removes the last character when it is not allowed or the name is too long
                    entry.Text = args.NewTextValue.Remove(args.NewTextValue.Length - 1);
                }
            }

            // Blank or whitespace text skips the filter and is stored as it is.
            PdfSettings.PdfFileName = entry.Text;
        }
    }
}
