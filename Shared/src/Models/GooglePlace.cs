/*
 * Reads a place's name, latitude and longitude from the result object of a JSON response, and
 * keeps the whole JSON text in Raw. Without a result object, the constructor throws.
 */
using Newtonsoft.Json.Linq;

namespace Shared.Models
{
    public class GooglePlace
    {
        public string Name { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Raw { get; set; }

        public GooglePlace(JObject jsonObject)
        {
            Name = (string)jsonObject["result"]["name"];
            Latitude = (double)jsonObject["result"]["geometry"]["location"]["lat"];
            Longitude = (double)jsonObject["result"]["geometry"]["location"]["lng"];
            Raw = jsonObject.ToString();
        }
    }
}
