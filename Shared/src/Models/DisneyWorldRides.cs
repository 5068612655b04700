/*
 * Supplies fixed lists of Walt Disney World attractions per park, and the ride model whose checked
 * state is kept in RidesService. GetDisneyWorldRides picks one of four list properties by the
 * park's name. Each property builds a fresh list on every read, and every DisneyRide it constructs
 * reads its stored checked value by RideKey. Setting IsChecked later writes the new value back
 * under the same key, so a ride's checked state lives in RidesService rather than in any one list
 * instance.
 */
using Shared.ViewModels;
using System.Collections.Generic;

namespace Shared.Models
{
    public  class DisneyWorldRides
    {

        /// <summary>
        /// Returns the rides for the given park. Each call returns a newly built list, so callers
        /// may add, remove or reorder entries without affecting later results.
        /// </summary>
        public static List<DisneyRide> GetDisneyWorldRides(Park park)
        {
            // park.Name is read straight away, so a null park throws a NullReferenceException
            // before any case is tested.
            switch (park.Name)
            {
                // Matching is exact and case-sensitive: "Epcot" matches, but "EPCOT" or a name
                // with a trailing space falls through to the default.
                case "Magic Kingdom":
                    return MagicKingdomRideList;
                case "Animal Kingdom":
                    return DisneyAnimalKingdomRides;
                case "Hollywood Studios":
                    return DisneyHollywoodStudiosRides;
                case "Epcot":
                    return EpcotRideList;
                // Any other name, including a null Name, gets the Magic Kingdom list rather than
                // an empty list or an exception.
                default:
                    return MagicKingdomRideList;
            }
        }





        /// <summary>
        /// Magic Kingdom rides grouped by land. A HeightRestriction of 0 means no minimum height,
        /// which HeightRestrictionString shows as "Any Height".
        /// </summary>
        public static List<DisneyRide> MagicKingdomRideList
        {
            get
            {
                // New list and DisneyRide objects are created on each read, and each constructor
                // queries RidesService and writes the value back. Reading this property twice
                // therefore repeats every lookup and yields separate objects whose checked flags
                // are not linked, so cache the result when it is used more than once.
                return new List<DisneyRide>()
                {
                    new DisneyRide("Tomorrowland", "Astro Orbiter", "A ride that takes you on a high-flying adventure through space.", 52, "https://disneyworld.disney.go.com/attractions/magic-kingdom/astro-orbiter/"),
                    new DisneyRide("Tomorrowland", "Buzz Lightyear's Space Ranger Spin", "A ride where you can help Buzz Lightyear save the galaxy from the evil Emperor Zurg.", 51, "https://disneyworld.disney.go.com/attractions/magic-kingdom/buzz-lightyear-space-ranger-spin/"),
                    new DisneyRide("Tomorrowland", "Space Mountain", "A high-speed roller coaster that takes you on a journey through space.", 44, "https://disneyworld.disney.go.com/attractions/magic-kingdom/space-mountain/"),
                    new DisneyRide("Tomorrowland", "Tomorrowland Speedway", "A race car ride through Tomorrowland.", 32, "https://disneyworld.disney.go.com/attractions/magic-kingdom/tomorrowland-speedway/"),
                    new DisneyRide("Tomorrowland", "Tomorrowland Transit Authority PeopleMover", "A leisurely tour through Tomorrowland on a people mover.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/tomorrowland-transit-authority-peoplemover/"),
                    new DisneyRide("Tomorrowland", "Walt Disney's Carousel of Progress", "The attraction takes you through an entertaining and nostalgic journey of the evolution of technology and how it impacted the American family in the 20th century.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/walt-disneys-carousel-of-progress/"),

                    new DisneyRide("Fantasyland", "The Barnstormer", "A junior roller coaster that takes you on a ride through Goofy's imagination.", 35, "https://disneyworld.disney.go.com/attractions/magic-kingdom/barnstormer/"),
                    new DisneyRide("Fantasyland", "Dumbo the Flying Elephant", "A ride that takes you on a magical flight aboard Dumbo the elephant.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/dumbo-the-flying-elephant/"),
                    new DisneyRide("Fantasyland", "It's a Small World", "A ride that takes you on a journey through different cultures and countries.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/small-world/"),
                    new DisneyRide("Fantasyland", "Enchanted Tales with Belle", "A show where guests can participate in a re-telling of the story of Beauty and the Beast.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/enchanted-tales-with-belle/"),
                    new DisneyRide("Fantasyland", "Mad Tea Party", "A spinning tea cup ride inspired by Alice in Wonderland.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/mad-tea-party/"),
                    new DisneyRide("Fantasyland", "The Many Adventures of Winnie the Pooh", "A ride that takes you through the Hundred Acre Wood on a honey pot adventure with Pooh and his friends.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/many-adventures-of-winnie-the-pooh/"),
                    new DisneyRide("Fantasyland", "Peter Pan's Flight", "A ride that takes you on a magical journey through the story of Peter Pan.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/peter-pans-flight/"),
                    new DisneyRide("Fantasyland", "Prince Charming Regal Carrousel", "A classic carrousel ride with royal horses and chariots.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/prince-charming-regal-carrousel/"),
                    new DisneyRide("Fantasyland", "Seven Dwarfs Mine Train", "A roller coaster that takes you on a ride through the Seven Dwarfs' mine.", 38, "https://disneyworld.disney.go.com/attractions/magic-kingdom/seven-dwarfs-mine-train/"),
                    new DisneyRide("Fantasyland", "Under the Sea ~ Journey of The Little Mermaid", "A ride that takes you on a journey through the story of The Little Mermaid.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/under-the-sea-journey-of-the-little-mermaid/"),
                    
                    new DisneyRide("Frontierland", "Big Thunder Mountain Railroad", "A roller coaster that takes you on a runaway train ride through the Wild West.", 40, "https://disneyworld.disney.go.com/attractions/magic-kingdom/big-thunder-mountain-railroad/"),
                    new DisneyRide("Frontierland", "Country Bear Jamboree", "A musical revue featuring a cast of singing bears.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/country-bear-jamboree/"),
                    
                    new DisneyRide("Liberty Square", "The Haunted Mansion", "A ride that takes you through a haunted mansion full of spooky surprises.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/haunted-mansion/"),
                    new DisneyRide("Liberty Square", "The Hall of Presidents", "A show featuring audio-animatronic U.S. presidents.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/hall-of-presidents/"),

                    new DisneyRide("Adventureland", "Jungle Cruise", "A boat tour that takes you on a trip through exotic rivers across the world.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/jungle-cruise/"),
                    new DisneyRide("Adventureland", "The Magic Carpets of Aladdin", "A ride that takes you on a high-flying adventure through Agrabah.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/magic-carpets-of-aladdin/"),
                    new DisneyRide("Adventureland", "Pirates of the Caribbean", "A ride that takes you on a pirate adventure through the Caribbean.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/pirates-of-the-caribbean/"),
                    new DisneyRide("Adventureland", "Swiss Family Treehouse", "A self-guided tour of the treehouse inspired by the classic movie Swiss Family Robinson.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/swiss-family-treehouse/"),
                    new DisneyRide("Adventureland", "Walt Disney's Enchanted Tiki Room", "A musical show featuring audio-animatronic birds, flowers, and tiki statues.", 0, "https://disneyworld.disney.go.com/attractions/magic-kingdom/enchanted-tiki-room/"),


                };
            }
        }


        /// <summary>
        /// Epcot attractions, grouped by the Land strings written here. Those strings are part of
        /// each ride's RideKey, so editing one changes the key under which its checked state is
        /// stored and loses the saved value.
        /// </summary>
        public static List<DisneyRide> EpcotRideList
        {
            get
            {
                // Built fresh on each read, like the other lists. Entries keep the order written
                // here, which is the order callers receive.
                return new List<DisneyRide>()
                {
                    new DisneyRide("Future World West", "Soarin'", "Take flight on a breezy, airborne adventure as you hang glide over some of the most breathtaking wonders on Earth.", 40, "https://disneyworld.disney.go.com/attractions/epcot/soarin/"),
                    new DisneyRide("Future World West", "The Seas with Nemo & Friends", "Dive into a vibrant undersea world as you join Nemo, Dory, and their friends on a fun-filled adventure.", 40, "https://disneyworld.disney.go.com/attractions/epcot/seas-with-nemo-and-friends/"),
                    new DisneyRide("Future World West", "Living with the Land", "Explore a variety of ecosystems and farming techniques on this boat tour through the Living with the Land attraction.", 40, "https://disneyworld.disney.go.com/attractions/epcot/living-with-the-land/"),
                    new DisneyRide("Future World West", "Journey into Imagination with Figment", "Join the playful purple dragon Figment on a whimsical journey through the Imagination Institute.", 40, "https://disneyworld.disney.go.com/attractions/epcot/journey-into-imagination-with-figment/"),

                    new DisneyRide("Future World East", "Test Track", "Design your own virtual concept vehicle and test it on the high-speed Test Track ride.", 40, "https://disneyworld.disney.go.com/attractions/epcot/test-track/"),
                    new DisneyRide("Future World East", "Mission: SPACE", "Embark on a thrilling, high-flying space mission to Mars.", 44, "https://disneyworld.disney.go.com/attractions/epcot/mission-space/"),
                    new DisneyRide("Future World East", "Spaceship Earth", "Journey through time and explore the history of human communication.", 40, "https://disneyworld.disney.go.com/attractions/epcot/spaceship-earth/"),
                    
                    new DisneyRide("Future World", "The Disney & Pixar Short Film Festival", "Experience a 4D cinema experience featuring beloved short films from Disney and Pixar studios.", 40, "https://disneyworld.disney.go.com/attractions/epcot/disney-and-pixar-short-film-festival/"),
                    new DisneyRide("Future World", "Turtle Talk With Crush", "An interactive show where guests can talk to Crush the sea turtle from Finding Nemo.", 0, "https://disneyworld.disney.go.com/attractions/epcot/turtle-talk-with-crush/"),
                    new DisneyRide("Future World", "Awesome Planet", "A 10-minute film about the wonders of our planet, featuring stunning visuals and an original musical score.", 0, "https://disneyworld.disney.go.com/attractions/epcot/awesome-planet/"),

                    new DisneyRide("World Showcase", "Frozen Ever After", "Join Anna, Elsa, and Olaf for a musical boat tour through the wintry world of Frozen.", 40, "https://disneyworld.disney.go.com/attractions/epcot/frozen-ever-after/"),
                    new DisneyRide("World Showcase", "Reflections of China", "Discover the wonders of China in this 360-degree Circle-Vision  film presentation.", 40, "https://disneyworld.disney.go.com/attractions/epcot/reflections-of-china/"),
                    new DisneyRide("World Showcase", "Impressions de France", "Take in the sights and sounds of France with this 18-minute Circle-Vision film experience.", 40, "https://disneyworld.disney.go.com/attractions/epcot/impressions-de-france/"),
                    new DisneyRide("World Showcase", "O Canada!", "Celebrate the natural beauty and rich cultural heritage of Canada with this Circle-Vision 360 film.", 40, "https://disneyworld.disney.go.com/attractions/epcot/o-canada/"),
                    new DisneyRide("World Showcase", "Canada Far and Wide in Circle-Vision 360", "Take a 360-degree tour of Canada's landscapes and landmarks.", 40, "https://disneyworld.disney.go.com/attractions/epcot/canada-far-and-wide-in-circle-vision-360/"),
                    new DisneyRide("World Showcase", "Gran Fiesta Tour Starring The Three Caballeros", "Join Panchito, José and Donald on a festive musical boat tour through Mexico.", 40, "https://disneyworld.disney.go.com/attractions/epcot/gran-fiesta-tour-starring-the-three-caballeros/"),
                    new DisneyRide("World Showcase", "The American Adventure", "Experience the story of America in this stirring stage show featuring audio-animatronics figures and film footage.", 40, "https://disneyworld.disney.go.com/attractions/epcot/american-adventure/"),



                };
            }
        }




        /// <summary>
        /// Animal Kingdom attractions. The Land values are plain strings used both for grouping and
        /// inside RideKey.
        /// </summary>
        public static List<DisneyRide> DisneyAnimalKingdomRides
        {
            get
            {
                // Each entry passes the land, name, description, minimum height in inches and
                // link, in the constructor's parameter order.
                return new List<DisneyRide>()
                {
                    new DisneyRide("Pandora - The World of Avatar", "Avatar Flight of Passage", "Fly on the back of a banshee on this thrilling ride.", 44, "https://disneyworld.disney.go.com/attractions/animal-kingdom/avatar-flight-of-passage/"),
                    new DisneyRide("Pandora - The World of Avatar", "Na'vi River Journey", "Float down a river and experience the magical world of the Na'vi.", 44, "https://disneyworld.disney.go.com/attractions/animal-kingdom/navi-river-journey/"),
                    new DisneyRide("Africa", "Kilimanjaro Safaris", "Take a safari ride to see African wildlife in their natural habitats.", 40, "https://disneyworld.disney.go.com/attractions/animal-kingdom/kilimanjaro-safaris/"),
                    new DisneyRide("Africa", "Gorilla Falls Exploration Trail", "Take a self-guided tour to see African animals, including gorillas.", 0, "https://disneyworld.disney.go.com/attractions/animal-kingdom/gorilla-falls-exploration-trail/"),
                    new DisneyRide("Asia", "Expedition Everest - Legend of the Forbidden Mountain", "Ride a high-speed train to the top of Mount Everest on this rollercoaster.", 44, "https://disneyworld.disney.go.com/attractions/animal-kingdom/expedition-everest/"),
                    new DisneyRide("Asia", "Kali River Rapids", "Raft down a turbulent river on this water ride.", 38, "https://disneyworld.disney.go.com/attractions/animal-kingdom/kali-river-rapids/"),
                    new DisneyRide("Asia", "Maharajah Jungle Trek", "Take a self-guided tour to see Asian animals, including tigers.", 0, "https://disneyworld.disney.go.com/attractions/animal-kingdom/maharajah-jungle-trek/"),
                    new DisneyRide("DinoLand U.S.A.", "DINOSAUR", "Travel back in time to save a dinosaur from extinction on this dark ride.", 40, "https://disneyworld.disney.go.com/attractions/animal-kingdom/dinosaur/"),
                    new DisneyRide("DinoLand U.S.A.", "Primeval Whirl", "Spin and twist on a time machine ride.", 48, "https://disneyworld.disney.go.com/attractions/animal-kingdom/primeval-whirl/"),
                    new DisneyRide("DinoLand U.S.A.", "TriceraTop Spin", "Ride a flying triceratops on this gentle spinner ride.", 36, "https://disneyworld.disney.go.com/attractions/animal-kingdom/triceratop-spin/"),
                    new DisneyRide("Discovery Island", "It's Tough to be a Bug!", "Join Flik and his insect friends in this 3D show.", 40, "https://disneyworld.disney.go.com/attractions/animal-kingdom/its-tough-to-be-a-bug/"),
                };
            }
        }








        /// <summary>
        /// Hollywood Studios attractions. Some links point to entertainment pages rather than
        /// attraction pages, and the code treats both the same.
        /// </summary>
        public static List<DisneyRide> DisneyHollywoodStudiosRides
        {
            get
            {
                // A fresh list per read, as with the other parks.
                return new List<DisneyRide>()
                {
                    new DisneyRide("Sunset Boulevard", "Twilight Zone Tower of Terror", "A drop tower ride that takes guests through the Twilight Zone. The ride features random drop sequences and a spooky atmosphere.", 40, "https://disneyworld.disney.go.com/attractions/hollywood-studios/twilight-zone-tower-of-terror/"),
                    new DisneyRide("Sunset Boulevard", "Rock 'n' Roller Coaster Starring Aerosmith", "A high-speed roller coaster that takes guests on a rock-and-roll journey through the streets of Los Angeles. The ride features multiple inversions and a launch start.", 48, "https://disneyworld.disney.go.com/attractions/hollywood-studios/rock-and-roller-coaster-starring-aerosmith/"),
                    new DisneyRide("Sunset Boulevard", "Beauty and the Beast - Live on Stage", "A live stage show that retells the story of Disney's 'Beauty and the Beast' through music and dance.", 0, "https://disneyworld.disney.go.com/entertainment/hollywood-studios/beauty-and-the-beast-live-on-stage/"),
                    new DisneyRide("Sunset Boulevard", "Fantasmic!", "A nighttime spectacular that features live performers, water effects, pyrotechnics, and music. The show tells the story of Mickey Mouse's dreams and nightmares.", 0, "https://disneyworld.disney.go.com/entertainment/hollywood-studios/fantasmic/"),
                    new DisneyRide("Echo Lake", "Indiana Jones Epic Stunt Spectacular!", "A live show that demonstrates how stunts are performed in action movies. The show includes special effects, audience participation, and a recreation of the 'Indiana Jones' boulder scene.", 0, "https://disneyworld.disney.go.com/entertainment/hollywood-studios/indiana-jones-epic-stunt-spectacular/"),
                    new DisneyRide("Grand Avenue", "Muppet*Vision 3D", "A 3D movie that features the Muppets and includes in-theater effects and live-action segments.", 0, "https://disneyworld.disney.go.com/attractions/hollywood-studios/muppet-vision-3d/"),
                    new DisneyRide("Toy Story Land", "Slinky Dog Dash", "A roller coaster that takes guests on a ride through Andy's backyard on a Slinky Dog-inspired train.", 38, "https://disneyworld.disney.go.com/attractions/hollywood-studios/slinky-dog-dash/"),
                    new DisneyRide("Toy Story Land", "Alien Swirling Saucers", "A spinning ride that takes guests on a journey through space in toy saucers.", 32, "https://disneyworld.disney.go.com/attractions/hollywood-studios/alien-swirling-saucers/"),
                    new DisneyRide("Toy Story Land", "Toy Story Mania!", "A 4D shooting game ride that takes guests on a ride through various carnival games inspired by the 'Toy Story' movies.", 0, "https://disneyworld.disney.go.com/attractions/hollywood-studios/toy-story-mania/"),
                    new DisneyRide("Star Wars: Galaxy's Edge", "Millennium Falcon: Smugglers Run", "A motion simulator ride that allows guests to take control of the Millennium Falcon and go on a smuggling mission. The ride features interactive elements and multiple outcomes based on guest performance.", 38, "https://disneyworld.disney.go.com/attractions/hollywood-studios/millennium-falcon-smugglers-run/"),
                    new DisneyRide("Star Wars: Galaxy's Edge", "Star Wars: Rise of the Resistance", "A trackless dark ride that takes guests on a mission to join the Resistance and fight the First Order. The ride features multiple ride systems and a large-scale battle scene.", 40, "https://disneyworld.disney.go.com/attractions/hollywood-studios/star-wars-rise-of-the-resistance/"),
                };
            }
        }
    }


    /// <summary>
    /// One attraction with its land, text, minimum height and link, plus a checked flag persisted
    /// through RidesService and keyed by RideKey.
    /// </summary>
    public class DisneyRide
    {
        /// <summary>
        /// Land of the park where this ride is located
        /// </summary>
        public string Land { get; set; }

        /// <summary>
        /// Name of the ride
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Identity under which the checked state is stored and read.
        /// </summary>
        public string RideKey
        {
            // Name comes first, so "Space Mountain" in "Tomorrowland" gives "Space
            // Mountain-Tomorrowland". Renaming either part orphans the stored value, and two rides
            // with the same name and land would share one checked state.
            get { return Name + "-" + Land; }
        }
        /// <summary>
        /// Description of the ride
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Height restriction for the ride in inches
        /// </summary>
        public int HeightRestriction { get; set; }

        /// <summary>
        /// Display text for the height limit, derived from HeightRestriction on each read.
        /// </summary>
        public string HeightRestrictionString
        {
            get
            {
                // Zero is the no-limit marker. Any other value, for example 44, becomes 44" or
                // Taller, where the escaped quote marks inches.
                if (HeightRestriction != 0)
                {
                    return $"{HeightRestriction}\" or Taller";
                }
                else
                {
                    return $"Any Height";
                }
            }
        }
        /// <summary>
        /// Link to the ride's page, stored as given.
        /// </summary>
        public string DisneyWebsiteLink { get; set; }

        /// <summary>
        /// Public value behind IsChecked. Setting it directly changes what IsChecked returns
        /// without writing to RidesService.
        /// </summary>
        public bool _IsChecked { get; set; }
        /// <summary>
        /// Checked state that survives list rebuilds, because the setter stores it by RideKey.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // Returns the value read at construction or last set here. It does not query
                // RidesService again, so changes made to the store elsewhere after construction
                // are not seen.
                return _IsChecked;
            }
            set
            {
                // The store is written before the local field, so if this call throws, the field
                // keeps its old value.
                PackingListModels.RidesService.SetRideCheckedValue(RideKey, value);
                // No change notification is raised here, so bound views are not told when the
                // value changes.
                _IsChecked = value;
            }
        }
        public Xamarin.Forms.Command MakePicFullScreenCommand {get;}

        /// <summary>
        /// All five values are assigned before the checked lookup, because RideKey needs Name and
        /// Land.
        /// </summary>
        public DisneyRide(string land, string name, string description, int heightRestriction, string disneyWebsiteLink)
        {
            Land = land;
            Name = name;
            Description = description;
            HeightRestriction = heightRestriction;
            DisneyWebsiteLink = disneyWebsiteLink;
            // This goes through the IsChecked setter, so constructing a ride also writes the value
            // it just read back to RidesService under the same key.
            IsChecked = PackingListModels.RidesService.GetRideCheckedValue(RideKey);
        }
    }
}
