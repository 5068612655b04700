/*
 * Holds one location suggestion built from country, postal code, city and state, plus optional
 * coordinates, and turns it into display text. GetDescription chooses what Description returns: a
 * non-blank legacy description wins, then the default-location text, then the city joined with the
 * state, postal code and country line.
 */
namespace Shared.Models
{
    public class AllCountriesInfoAutoCompletePrediction
    {

        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string State { get; set; }

        public string Description
        {
            get
            {
                return GetDescription();
            }
        }

        // same as city
        public string MainText
        {
            get
            {
                return City;
            }
        }

        // Same as state, postal code, and country
        public string SecondaryText
        {
            get
            {
                // For State "FL", PostalCode "32830" and Country "US" this gives "FL, 32830 (US)";
                // a null part leaves its slot empty but keeps the separators.
                return State + ", " + PostalCode + " (" + Country + ")";
            }
        }


        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string DefaultLocationDescription { get; set; }
        public bool IsDefaultLocation { get; set; }
        public string LegacyDescription { get; set; }


        public bool IsLegacyWeatherLocation
        {
            get
            {
                return !string.IsNullOrWhiteSpace(LegacyDescription);
            }
        }

        public string GetDescription()
        {
            // The legacy check runs first, so an entry that is both legacy and default shows its
            // legacy text.
            if (!string.IsNullOrWhiteSpace(LegacyDescription))
            {
                return LegacyDescription;
            }
            else if (IsDefaultLocation == true)
            {
                return DefaultLocationDescription;
            }
            else
            {

                // With City "Orlando" and the values above, this gives "Orlando, FL, 32830 (US)".
                return MainText + ", " + SecondaryText;
            }
            
        }







    }
}
