/*
 * Builds a fixed bank of movie trivia questions in memory and hands it back as a list of
 * QuestionModel objects. A single static property getter does all the work and holds no state
 * between reads. It creates an empty list, appends one fully initialised question per region in
 * source order, and returns the list. Each question carries an Id, a category text, the question
 * wording, a set of answer choices, the text of the correct answer and, for a few entries, a
 * clarification line. True-or-false items have two choices, "True" and "False"; the other items
 * offer four named choices.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Shared.Models.Trivia.Questions
{
    public partial class MovieQuestions
    {
        /// <summary>
        /// Static and computed on demand, with no backing field. Reading it twice yields two
        /// separate lists of separate QuestionModel and Choice objects. A caller that removes,
        /// reorders or edits questions in its copy leaves later reads untouched. Holding on to one
        /// result is the way to keep a stable set during a game.
        /// </summary>
        public static List<QuestionModel> QuestionList
        {
            // The entries are appended in source order, so list position follows the order of the
            // regions below. The correct choice sits at different positions across entries, such
            // as third for the first question and second for the third. No shuffling happens here,
            // so any random ordering of questions or choices has to be done by the code that reads
            // the list.
            get
            {
                // Starts empty and is filled only by the Add calls that follow, one per region. To
                // add a question, append another region before the return with its own Id, the
                // shared category text, a Choices collection and a CorrectAnswer. The
                // CorrectAnswer must repeat one choice's Name exactly, including curly apostrophes
                // and spacing, because equal text is the only link between the two in this file.
                // CorrectAnswerClarification can be set or left out; only some entries, such as
                // the Dumbo hat and Finding Nemo setting questions, fill it.
                List<QuestionModel> mQuestions = new List<QuestionModel>();
                #region 1
                //1
                mQuestions.Add(new QuestionModel
                {
                    Id = 1,
                    CategoryString = "MovieQuestions",
                    Question = "What was the name of Buzz Lightyear’s arch nemesis?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Khan" },
                        new Choice() { Name = "Scar" },
                        new Choice() { Name = "Zurg" },
                        new Choice() { Name = "Yokai" },
                    },
                    CorrectAnswer = "Zurg"
                });
                #endregion
                #region 2
                //2
                mQuestions.Add(new QuestionModel
                {
                    Id = 2,
                    CategoryString = "MovieQuestions",
                    Question = "True or False In Monsters, Inc. there is nothing more toxic or deadly than a human child?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "True"
                });
                #endregion
                #region 3
                //3
                mQuestions.Add(new QuestionModel
                {
                    Id = 3,
                    CategoryString = "MovieQuestions",
                    Question = "Who was the first Disney princess?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Ariel" },
                        new Choice() { Name = "Snow White" },
                        new Choice() { Name = "Cinderella" },
                        new Choice() { Name = "Aroura" },
                    },
                    CorrectAnswer = "Snow White"
                });
                #endregion
                #region 4
                // 4
                mQuestions.Add(new QuestionModel
                {
                    Id = 4,
                    CategoryString = "MovieQuestions",
                    Question = "A recurring pizza brand shows up in numerous Disney-Pixar films. What was this fictional brand?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Pizza Planet" },
                        new Choice() { Name = "Pizza the Hutt" },
                        new Choice() { Name = "Rocket Pizza" },
                        new Choice() { Name = "Tony’s Pizza Shack" },
                    },
                    CorrectAnswer = "Pizza Planet"
                });
                #endregion
                #region 5
                // 5
                mQuestions.Add(new QuestionModel
                {
                    Id = 5,
                    CategoryString = "MovieQuestions",
                    Question = "In What movie is the character looking for the address, “P Sherman, 42 Wallaby Way, Sydney”",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Jungle Book" },
                        new Choice() { Name = "Finding Nemo" },
                        new Choice() { Name = "Toy Story" },
                        new Choice() { Name = "The Rescuers Down Under" },
                    },
                    CorrectAnswer = "Finding Nemo"
                });
                #endregion
                #region 6
                // 6
                mQuestions.Add(new QuestionModel
                {
                    Id = 6,
                    CategoryString = "MovieQuestions",
                    Question = "True or False Mickey Mouse made his official public debut in a 1928 short film titled “Steamboat Willie”",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" },
                    },
                    CorrectAnswer = "True"
                });
                #endregion
                #region 7
                // 7
                mQuestions.Add(new QuestionModel
                {
                    Id = 7,
                    CategoryString = "MovieQuestions",
                    Question = "What was the first Walt Disney Studios full-length feature film, debuting in 1937?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Fantasia" },
                        new Choice() { Name = "Pinocchio" },
                        new Choice() { Name = "Snow White and the Seven Dwarfs" },
                        new Choice() { Name = "Bambi" }
                    },
                    CorrectAnswer = "Snow White and the Seven Dwarfs"
                });
                #endregion
                #region 8
                // 8
                mQuestions.Add(new QuestionModel
                {
                    Id = 8,
                    CategoryString = "MovieQuestions",
                    Question = "How many daughters does King Triton have in The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "3" },
                        new Choice() { Name = "5"},
                        new Choice() { Name = "9" },
                        new Choice() { Name = "7" },
                    },
                    CorrectAnswer = "7"
                });
                #endregion
                #region 9
                // 9
                mQuestions.Add(new QuestionModel
                {
                    Id = 9,
                    CategoryString = "MovieQuestions",
                    Question = "Mickey Mouse might be Walt Disney’s most well-known character, but who was his first creation?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Pinocchio"},
                        new Choice() { Name = "Oswald the Lucky Rabbit" },
                        new Choice() { Name = "Mortimer" },
                        new Choice() { Name = "Bambi" },
                    },
                    CorrectAnswer = "Oswald the Lucky Rabbit"
                });
                #endregion
                #region 10
                // 10
                mQuestions.Add(new QuestionModel
                {
                    Id = 10,
                    CategoryString = "MovieQuestions",
                    Question = "What was Mickey Mouse originally named?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Mortimer Mouse" },
                        new Choice() { Name = "Oswald" },
                        new Choice() { Name = "Crosby" },
                        new Choice() { Name = "Mighty Mouse" },
                    },
                    CorrectAnswer = "Mortimer Mouse"
                });
                #endregion
                #region 11
                // 11
                mQuestions.Add(new QuestionModel
                {
                    Id = 11,
                    CategoryString = "MovieQuestions",
                    Question = "True or False Mickey Mouse became the first animated character to get a star on the Hollywood Walk of Fame?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "True"
                });
                #endregion
                #region 12
                // 12
                mQuestions.Add(new QuestionModel
                {
                    Id = 12,
                    CategoryString = "MovieQuestions",
                    Question = "In 1929, Mickey spoke his first words in an animated short film called, The Karnival Kid, what were they?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Hot dogs!" },
                        new Choice() { Name = "Oh boy!" },
                        new Choice() { Name = "Howdy folks!" },
                        new Choice() { Name = "Yippee!" },
                    },
                    CorrectAnswer = "Hot dogs!"
                });
                #endregion
                #region 13
                // 13
                mQuestions.Add(new QuestionModel
                {
                    Id = 13,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Sleeping Beauty, which one is not one of the names of the three good fairies?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Flora"},
                        new Choice() { Name = "Fauna" },
                        new Choice() { Name = "Periwinkle" },
                        new Choice() { Name = "Merryweather" },
                    },
                    CorrectAnswer = "Periwinkle"
                });
                #endregion
                #region 14
                // 14
                mQuestions.Add(new QuestionModel
                {
                    Id = 14,
                    CategoryString = "MovieQuestions",
                    Question = "True or False In many Disney-Pixar films, a yellow ball with one blue stripe and a red star makes an appearance. The ball is called the Luxo Ball?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "True"
                });
                #endregion
                #region 15
                // 15
                mQuestions.Add(new QuestionModel
                {
                    Id = 15,
                    CategoryString = "MovieQuestions",
                    Question = "True or False Mickey Mouse was named by Walt Disney’s wife?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "True"
                });
                #endregion
                #region 16
                // 16
                mQuestions.Add(new QuestionModel
                {
                    Id = 16,
                    CategoryString = "MovieQuestions",
                    Question = "In Pinocchio, he and his father are consumed by a massive blue whale. What was its name?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Humphrey" },
                        new Choice() { Name = "Giganto" },
                        new Choice() { Name = "Monstro" },
                        new Choice() { Name = "Moby" }
                    },
                    CorrectAnswer = "Monstro"
                });
                #endregion
                #region 17
                // 17
                mQuestions.Add(new QuestionModel
                {
                    Id = 17,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Wendy’s dog in Peter Pan?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Duchess" },
                        new Choice() { Name = "Nana" },
                        new Choice() { Name = "Lady" },
                        new Choice() { Name = "Princess" },
                    },
                    CorrectAnswer = "Nana"
                });
                #endregion
                #region 18
                // 18
                mQuestions.Add(new QuestionModel
                {
                    Id = 18,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the toy store in Toy Story 2?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Joe’s Toy Shack" },
                        new Choice() { Name = "KB Toys" },
                        new Choice() { Name = "Al’s Toy Barn" },
                        new Choice() { Name = "Toy Palace" },
                    },
                    CorrectAnswer = "Al’s Toy Barn"
                });
                #endregion
                #region 19
                // 19
                mQuestions.Add(new QuestionModel
                {
                    Id = 19,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Andy’s Neighbor in Toy Story?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sid" },
                        new Choice() { Name = "Jack" },
                        new Choice() { Name = "Liam" },
                        new Choice() { Name = "Hunter" }
                    },
                    CorrectAnswer = "Sid"
                });
                #endregion
                #region 20
                // 20
                mQuestions.Add(new QuestionModel
                {
                    Id = 20,
                    CategoryString = "MovieQuestions",
                    Question = "What are the names of Cinderella's stepsisters?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Natashia and Lucia" },
                        new Choice() { Name = "Beatrice and Marsilia" },
                        new Choice() { Name = "Anastasia and Drizella" },
                        new Choice() { Name = "Estrilda and Adelina" },
                    },
                    CorrectAnswer = "Anastasia and Drizella"
                });
                #endregion
                #region 21
                // 21
                mQuestions.Add(new QuestionModel
                {
                    Id = 21,
                    CategoryString = "MovieQuestions",
                    Question = "What Disney Princess sings \"Once Upon a Dream\"",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Snow White" },
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Cinderella" },
                        new Choice() { Name = "Aurora" },
                    },
                    CorrectAnswer = "Aurora"
                });
                #endregion
                #region 22
                // 22
                mQuestions.Add(new QuestionModel
                {
                    Id = 22,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Belle’s father in Beauty and the Beast?",
                    Choices = new ObservableCollection<Choice>
                    {
                        new Choice() { Name = "Jacques" },
                        new Choice() { Name = "Claude" },
                        new Choice() { Name = "Maurice" },
                        new Choice() { Name = "Pierre" }
                    },
                    CorrectAnswer = "Maurice"
                });
                #endregion
                #region 23
                // 23
                mQuestions.Add(new QuestionModel
                {
                    Id = 23,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the horse in the movie Tangled?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Achilles" },
                        new Choice() { Name = "Destino" },
                        new Choice() { Name = "Angus" },
                        new Choice() { Name = "Maximus" },
                    },
                    CorrectAnswer = "Maximus"
                });
                #endregion
                #region 24
                // 24
                mQuestions.Add(new QuestionModel
                {
                    Id = 24,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Sleeping Beauty’s Prince?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Prince Phillip" },
                        new Choice() { Name = "Prince John" },
                        new Choice() { Name = "Prince William" },
                        new Choice() { Name = "Prince Eric" },
                    },
                    CorrectAnswer = "Prince Phillip"
                });
                #endregion
                #region 25
                // 25
                mQuestions.Add(new QuestionModel
                {
                    Id = 25,
                    CategoryString = "MovieQuestions",
                    Question = "Who is Remy’s culinary hero in Ratatouille?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Lucia Linguini" },
                        new Choice() { Name = "Emile" },
                        new Choice() { Name = "Auguste Gusteau" },
                        new Choice() { Name = "Marseille" },
                    },
                    CorrectAnswer = "Auguste Gusteau"
                });
                #endregion
                #region 26
                // 26
                mQuestions.Add(new QuestionModel
                {
                    Id = 26,
                    CategoryString = "MovieQuestions",
                    Question = "Who said: “Fish are friends not food”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Dorey" },
                        new Choice() { Name = "Nemo" },
                        new Choice() { Name = "Bruce"},
                        new Choice() { Name = "Crush"},
                    },
                    CorrectAnswer = "Bruce"
                });
                #endregion
                #region 27
                // 27
                mQuestions.Add(new QuestionModel
                {
                    Id = 27,
                    CategoryString = "MovieQuestions",
                    Question = "What is the crabs name from The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sebastian" },
                        new Choice() { Name = "Tamatoa" },
                        new Choice() { Name = "Jacques" },
                        new Choice() { Name = "Sheldon" },
                    },
                    CorrectAnswer = "Sebastian"
                });
                #endregion
                #region 28
                // 28
                mQuestions.Add(new QuestionModel
                {
                    Id = 28,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the Fish that is Ariel’s friend in The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Marlin" },
                        new Choice() { Name = "Angel" },
                        new Choice() { Name = "Flounder" },
                        new Choice() { Name = "Gus" },
                    },
                    CorrectAnswer = "Flounder"
                });
                #endregion
                #region 29
                // 29
                mQuestions.Add(new QuestionModel
                {
                    Id = 29,
                    CategoryString = "MovieQuestions",
                    Question = "Which Disney character sings “How Far I’ll Go”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Elsa" },
                        new Choice() { Name = "Anna" },
                        new Choice() { Name = "Moana" },
                    },
                    CorrectAnswer = "Moana"
                });
                #endregion
                #region 30
                // 30
                mQuestions.Add(new QuestionModel
                {
                    Id = 30,
                    CategoryString = "MovieQuestions",
                    Question = "What is the Name of Princess Jasmine’s tiger in Aladdin?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Nala" },
                        new Choice() { Name = "Simba" },
                        new Choice() { Name = "Rajah" },
                        new Choice() { Name = "Taj" },
                    },
                    CorrectAnswer = "Rajah"
                });
                #endregion
                #region 31
                // 31
                mQuestions.Add(new QuestionModel
                {
                    Id = 31,
                    CategoryString = "MovieQuestions",
                    Question = "The song “Whole New World” is from which movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Moana" },
                        new Choice() { Name = "The Rescuers Down Under" },
                        new Choice() { Name = "Rapunzel" },
                    },
                    CorrectAnswer = "Aladdin"
                });
                #endregion
                #region 32
                // 32
                mQuestions.Add(new QuestionModel
                {
                    Id = 32,
                    CategoryString = "MovieQuestions",
                    Question = "What is the rabbits name in Bambi?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Flower" },
                        new Choice() { Name = "Hop" },
                        new Choice() { Name = "Thumper" },
                        new Choice() { Name = "Daisy" },
                    },
                    CorrectAnswer = "Thumper"
                });
                #endregion
                #region 33
                // 33
                mQuestions.Add(new QuestionModel
                {
                    Id = 33,
                    CategoryString = "MovieQuestions",
                    Question = "What type of animal is Flower in the movie Bambi?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Skunk" },
                        new Choice() { Name = "Rabbit" },
                        new Choice() { Name = "Deer" },
                        new Choice() { Name = "Bird" },
                    },
                    CorrectAnswer = "Skunk"
                });
                #endregion
                #region 34
                // 34
                mQuestions.Add(new QuestionModel
                {
                    Id = 34,
                    CategoryString = "MovieQuestions",
                    Question = "What are the names of Ursula’s eels in The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Screech and Leach" },
                        new Choice() { Name = "Grot and rubble" },
                        new Choice() { Name = "Flotsam and Jetsam" },
                        new Choice() { Name = "Tar and Scar" },
                    },
                    CorrectAnswer = "Flotsam and Jetsam"
                });
                #endregion
                #region 35
                // 35
                mQuestions.Add(new QuestionModel
                {
                    Id = 35,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Beauty and the Beast, who sings the theme song “Beauty and the Beast”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Mrs. Potts" },
                        new Choice() { Name = "Belle" },
                        new Choice() { Name = "The Beast" },
                        new Choice() { Name = "Lumiere" },
                    },
                    CorrectAnswer = "Mrs. Potts"
                });
                #endregion
                #region 36
                // 36
                mQuestions.Add(new QuestionModel
                {
                    Id = 36,
                    CategoryString = "MovieQuestions",
                    Question = "What is Chip in Beauty and the Beast?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Clock" },
                        new Choice() { Name = "Plate" },
                        new Choice() { Name = "Broom" },
                        new Choice() { Name = "Tea Cup" },
                    },
                    CorrectAnswer = "Tea Cup"
                });
                #endregion
                #region 37
                // 37
                mQuestions.Add(new QuestionModel
                {
                    Id = 37,
                    CategoryString = "MovieQuestions",
                    Question = "True or False King Fergus gives Merida a horse for her birthday in the film Brave?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False"
                });
                #endregion
                #region 38
                // 38
                mQuestions.Add(new QuestionModel
                {
                    Id = 38,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Lady Tremaine’s (Cinderella’s stepmother)  cat in Cinderella?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Lucifer" },
                        new Choice() { Name = "Rufus" },
                        new Choice() { Name = "Si" },
                        new Choice() { Name = "Duchess" },
                    },
                    CorrectAnswer = "Lucifer"
                });
                #endregion
                #region 39
                // 39
                mQuestions.Add(new QuestionModel
                {
                    Id = 39,
                    CategoryString = "MovieQuestions",
                    Question = "Disney Pixar’s film Coco tells the story of which holiday originating in Mexican culture?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Cinco de Mayo" },
                        new Choice() { Name = "Dia de Reyes" },
                        new Choice() { Name = "Dia de los Muertos" },
                        new Choice() { Name = "Dia de la Independencia" },
                    },
                    CorrectAnswer = "Dia de los Muertos"
                });
                #endregion
                #region 40
                // 40
                mQuestions.Add(new QuestionModel
                {
                    Id = 40,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Miguel’s dog companion in the movie Coco?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Dante" },
                        new Choice() { Name = "Bruno" },
                        new Choice() { Name = "Berlioz" },
                        new Choice() { Name = "Spot" },
                    },
                    CorrectAnswer = "Dante"
                });
                #endregion
                #region 41
                // 41
                mQuestions.Add(new QuestionModel
                {
                    Id = 41,
                    CategoryString = "MovieQuestions",
                    Question = "True or False Dumbos hat is red?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "His hat is yellow"
                });
                #endregion
                #region 42
                // 42
                mQuestions.Add(new QuestionModel
                {
                    Id = 42,
                    CategoryString = "MovieQuestions",
                    Question = "What kind of animal does Dory name “Squishy” in Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "A Blowfish" },
                        new Choice() { Name = "A Seahorse" },
                        new Choice() { Name = "A Jellyfish" },
                        new Choice() { Name = "A Starfish" },
                    },
                    CorrectAnswer = "A Jellyfish"
                });
                #endregion
                #region 43
                // 43
                mQuestions.Add(new QuestionModel
                {
                    Id = 43,
                    CategoryString = "MovieQuestions",
                    Question = "What did Dash place on his teacher’s chair as a joke in The Incredibles?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Apple" },
                        new Choice() { Name = "Thumbtack" },
                        new Choice() { Name = "Glue" },
                        new Choice() { Name = "Whoopee Cushion" },
                    },
                    CorrectAnswer = "Thumbtack"
                });
                #endregion
                #region 44
                // 44
                mQuestions.Add(new QuestionModel
                {
                    Id = 44,
                    CategoryString = "MovieQuestions",
                    Question = "True or False the name of the city that Mike and Sulley live in in Monsters, Inc. is Scaresville?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "The City is called Monstropolis"
                });
                #endregion
                #region 45
                // 45
                mQuestions.Add(new QuestionModel
                {
                    Id = 45,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the 2- year- old human girl that becomes Sulley and Mike’s friend  in Monsters, Inc.?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Matilda" },
                        new Choice() { Name = "Peaches" },
                        new Choice() { Name = "Boo" },
                        new Choice() { Name = "Riley" }
                    },
                    CorrectAnswer = "Boo",
                    CorrectAnswerClarification = "Mary Gibbs"
                });
                #endregion
                #region 46
                // 46
                mQuestions.Add(new QuestionModel
                {
                    Id = 46,
                    CategoryString = "MovieQuestions",
                    Question = "Who is the dog that Carl and Russell befriend in the movie Up?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Drake" },
                        new Choice() { Name = "Kevin" },
                        new Choice() { Name = "Dug" },
                        new Choice() { Name = "Dante" },
                    },
                    CorrectAnswer = "Dug"
                });
                #endregion
                #region 47
                // 47
                mQuestions.Add(new QuestionModel
                {
                    Id = 47,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Up what job did Carl Fredricksen have before he retired?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Car Salesman" },
                        new Choice() { Name = "Realtor" },
                        new Choice() { Name = "Mailman" },
                        new Choice() { Name = "Balloon Salesman" },
                    },
                    CorrectAnswer = "Balloon Salesman"
                });
                #endregion
                #region 48
                // 48
                mQuestions.Add(new QuestionModel
                {
                    Id = 48,
                    CategoryString = "MovieQuestions",
                    Question = "True or False in the movie Up the Giant bird is a male named Kevin?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "The birds name is Kevin but it is a female"
                });
                #endregion
                #region 49
                // 49
                mQuestions.Add(new QuestionModel
                {
                    Id = 49,
                    CategoryString = "MovieQuestions",
                    Question = "What is Carl’s Wife’s name in Up?",
                    Choices = new ObservableCollection<Choice>()
                    {	
                        new Choice() { Name = "Sally" },
                        new Choice() { Name = "Jane" },
                        new Choice() { Name = "Ellie" },
                        new Choice() { Name = "Peg" },
                    },
                    CorrectAnswer = "Ellie"
                });
                #endregion
                #region 50
                // 50
                mQuestions.Add(new QuestionModel
                {
                    Id = 50,
                    CategoryString = "MovieQuestions",
                    Question = "What is Wendy’s last name in Peter Pan?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Young" },
                        new Choice() { Name = "Darling" },
                        new Choice() { Name = "Jenkins" },
                        new Choice() { Name = "Dawson" },
                    },
                    CorrectAnswer = "Darling"
                });
                #endregion
                #region 51
                // 51
                mQuestions.Add(new QuestionModel
                {
                    Id = 51,
                    CategoryString = "MovieQuestions",
                    Question = "What type of animal is Big Mama in the Movie, The Fox and the Hound?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Owl" },
                        new Choice() { Name = "Rabbit" },
                        new Choice() { Name = "Bear" },
                        new Choice() { Name = "Fox" },
                    },
                    CorrectAnswer = "Owl"
                });
                #endregion
                #region 52
                // 52
                mQuestions.Add(new QuestionModel
                {
                    Id = 52,
                    CategoryString = "MovieQuestions",
                    Question = "What animal does Rapunzel have as a pet in the movie Tangled?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Chameleon" },
                        new Choice() { Name = "Squirrel" },
                        new Choice() { Name = "Bird" },
                        new Choice() { Name = "Mouse" },
                    },
                    CorrectAnswer = "Chameleon",
                    CorrectAnswerClarification = "A chameleon named Pascal"
                });
                #endregion
                #region 53
                // 53
                mQuestions.Add(new QuestionModel
                {
                    Id = 53,
                    CategoryString = "MovieQuestions",
                    Question = "Mulan is set in which country?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "India" },
                        new Choice() { Name = "China" },
                        new Choice() { Name = "Australia" },
                        new Choice() { Name = "Germany" },
                    },
                    CorrectAnswer = "China"
                });
                #endregion
                #region 54
                // 54
                mQuestions.Add(new QuestionModel
                {
                    Id = 54,
                    CategoryString = "MovieQuestions",
                    Question = "Flick is the leading character in which Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Bambi" },
                        new Choice() { Name = "Incredibles" },
                        new Choice() { Name = "A Bug’s Life" },
                        new Choice() { Name = "Big Hero 6" },
                    },
                    CorrectAnswer = "A Bug’s Life"
                });
                #endregion
                #region 55
                // 55
                mQuestions.Add(new QuestionModel
                {
                    Id = 55,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the Sultan’s daughter in Aladdin?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Jasmine" },
                        new Choice() { Name = "Rajah" },
                        new Choice() { Name = "Amira" },
                        new Choice() { Name = "violet" },
                    },
                    CorrectAnswer = "Jasmine"
                });
                #endregion
                #region 56
                // 56
                mQuestions.Add(new QuestionModel
                {
                    Id = 56,
                    CategoryString = "MovieQuestions",
                    Question = "What is Cogsworth in the movie Beauty and the Beast?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Cup" },
                        new Choice() { Name = "Broom" },
                        new Choice() { Name = "Clock" },
                        new Choice() { Name = "Candlestick" },
                    },
                    CorrectAnswer = "Clock"
                });
                #endregion
                #region 57
                // 57
                mQuestions.Add(new QuestionModel
                {
                    Id = 57,
                    CategoryString = "MovieQuestions",
                    Question = "Mike Wazowski is a Green one-eyed character in which animated film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Big Hero 6" },
                        new Choice() { Name = "Finding Nemo" },
                        new Choice() { Name = "Lilo & Stitch" },
                        new Choice() { Name = "Monsters, Inc." },
                    },
                    CorrectAnswer = "Monsters, Inc."
                });
                #endregion
                #region 58
                // 58
                mQuestions.Add(new QuestionModel
                {
                    Id = 58,
                    CategoryString = "MovieQuestions",
                    Question = "Pongo and Purdy are leading characters from which Disney Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "WALL-E" },
                        new Choice() { Name = "Lady and the Tramp" },
                        new Choice() { Name = "One Hundred and One Dalmatians" },
                        new Choice() { Name = "Aristocats" },
                    },
                    CorrectAnswer = "One Hundred and One Dalmatians"
                });
                #endregion
                #region 59
                // 59
                mQuestions.Add(new QuestionModel
                {
                    Id = 59,
                    CategoryString = "MovieQuestions",
                    Question = "In Toy Story 2 Wheezy is what type of animal?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Hedgehog" },
                        new Choice() { Name = "Pig" },
                        new Choice() { Name = "Fish" },
                        new Choice() { Name = "Penguin" },
                    },
                    CorrectAnswer = "Penguin"
                });
                #endregion
                #region 60
                // 60
                mQuestions.Add(new QuestionModel
                {
                    Id = 60,
                    CategoryString = "MovieQuestions",
                    Question = "Geppetto is a leading character in which Disney Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Snow White and the Seven Dwarfs" },
                        new Choice() { Name = "Pinocchio" },
                        new Choice() { Name = "Beauty and the Beast" },
                        new Choice() { Name = "Cars" },
                    },
                    CorrectAnswer = "Pinocchio"
                });
                #endregion
                #region 61
                // 61
                mQuestions.Add(new QuestionModel
                {
                    Id = 61,
                    CategoryString = "MovieQuestions",
                    Question = "What color is the fairy who brings Pinocchio to life?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Purple" },
                        new Choice() { Name = "Blue" },
                        new Choice() { Name = "Yellow" },
                        new Choice() { Name = "Pink" },
                    },
                    CorrectAnswer = "Blue"
                });
                #endregion
                #region 62
                // 62
                mQuestions.Add(new QuestionModel
                {
                    Id = 62,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Pongo’s owner in One Hundred and One Dalmatians?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Roger" },
                        new Choice() { Name = "Bill" },
                        new Choice() { Name = "John" },
                        new Choice() { Name = "Edgar" },
                    },
                    CorrectAnswer = "Roger"
                });
                #endregion
                #region 63
                // 63
                mQuestions.Add(new QuestionModel
                {
                    Id = 63,
                    CategoryString = "MovieQuestions",
                    Question = "Captain Hook is a character from which Disney Film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Peter Pan" },
                        new Choice() { Name = "Pirates of the Caribbean" },
                        new Choice() { Name = "Treasure Planet" },
                        new Choice() { Name = "The Little Mermaid" },
                    },
                    CorrectAnswer = "Peter Pan"
                });
                #endregion
                #region 64
                // 64
                mQuestions.Add(new QuestionModel
                {
                    Id = 64,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Marlins wife in Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Coral" },
                        new Choice() { Name = "Angel" },
                        new Choice() { Name = "Lucy" },
                        new Choice() { Name = "Maggie" },
                    },
                    CorrectAnswer = "Coral"
                });
                #endregion
                #region 65
                // 65
                mQuestions.Add(new QuestionModel
                {
                    Id = 65,
                    CategoryString = "MovieQuestions",
                    Question = "What is the seagulls name in The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Scuttle" },
                        new Choice() { Name = "Scamp" },
                        new Choice() { Name = "Robin" },
                        new Choice() { Name = "Jeffrey" },
                    },
                    CorrectAnswer = "Scuttle"
                });
                #endregion
                #region 66
                // 66
                mQuestions.Add(new QuestionModel
                {
                    Id = 66,
                    CategoryString = "MovieQuestions",
                    Question = "Cruella De Vil is a villain from which Disney film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Mulan" },
                        new Choice() { Name = "One Hundred and One Dalmatians" },
                        new Choice() { Name = "The Rescuers" },
                        new Choice() { Name = "Bolt" }
                    },
                    CorrectAnswer = "One Hundred and One Dalmatians"
                });
                #endregion
                #region 67
                // 67
                mQuestions.Add(new QuestionModel
                {
                    Id = 67,
                    CategoryString = "MovieQuestions",
                    Question = "Who is held prisoner by Madame Medusa in The Rescuers?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Penny" },
                        new Choice() { Name = "Jane" },
                        new Choice() { Name = "Sara" },
                        new Choice() { Name = "Lenny" },
                    },
                    CorrectAnswer = "Penny"
                });
                #endregion
                #region 68
                // 68
                mQuestions.Add(new QuestionModel
                {
                    Id = 68,
                    CategoryString = "MovieQuestions",
                    Question = "Jafar is the Villain in which Disney Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Mulan" },
                        new Choice() { Name = "Peter Pan" },
                       	new Choice() { Name = "Onward" },
                    },
                    CorrectAnswer = "Aladdin"
                });
                #endregion
                #region 69
                // 69
                mQuestions.Add(new QuestionModel
                {
                    Id = 69,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the tow truck in Cars?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Pulley" },
                        new Choice() { Name = "Max" },
                        new Choice() { Name = "Dusty" },
                        new Choice() { Name = "Mater" },
                    },
                    CorrectAnswer = "Mater"
                });
                #endregion
                #region 70
                // 70
                mQuestions.Add(new QuestionModel
                {
                    Id = 70,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Coco what is the Rivera’s family business that began with Miguel’s great-great- grandmother Mama Imelda?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Shoemaking" },
                        new Choice() { Name = "Guitar Making" },
                        new Choice() { Name = "Florist" },
                        new Choice() { Name = "Bakery" },
                    },
                    CorrectAnswer = "Shoemaking"
                });
                #endregion
                #region 71
                // 71
                mQuestions.Add(new QuestionModel
                {
                    Id = 71,
                    CategoryString = "MovieQuestions",
                    Question = "Who sang the song “Under the Sea” in the film Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sebastian" },
                        new Choice() { Name = "Flounder" },
                        new Choice() { Name = "Pascal" },
                        new Choice() { Name = "Triton" },
                    },
                    CorrectAnswer = "Sebastian",
                    CorrectAnswerClarification = "the crab"
                });
                #endregion
                #region 72
                // 72
                mQuestions.Add(new QuestionModel
                {
                    Id = 72,
                    CategoryString = "MovieQuestions",
                    Question = "What animal is Sven from Frozen?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Reindeer" },
                        new Choice() { Name = "Moose" },
                        new Choice() { Name = "Horse" },
                        new Choice() { Name = "Wolf" },
                    },
                    CorrectAnswer = "Reindeer"
                });
                #endregion
                #region 73
                // 73
                mQuestions.Add(new QuestionModel
                {
                    Id = 73,
                    CategoryString = "MovieQuestions",
                    Question = "What movie is Zazu from?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "The Lion King" },
                        new Choice() { Name = "Mulan" },
                        new Choice() { Name = "Moana" },
                    },
                    CorrectAnswer = "The Lion King"
                });
                #endregion
                #region 74
                // 74
                mQuestions.Add(new QuestionModel
                {
                    Id = 74,
                    CategoryString = "MovieQuestions",
                    Question = "Where do Winnie the Pooh and his friends live?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Hundred Acre Wood" },
                        new Choice() { Name = "The Thousand Acre Forest" },
                        new Choice() { Name = "Happy Acres" },
                        new Choice() { Name = "Honey Lane" },
                    },
                    CorrectAnswer = "The Hundred Acre Wood"
                });
                #endregion
                #region 75
                // 75
                mQuestions.Add(new QuestionModel
                {
                    Id = 75,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Prince Phillip’s horse in Sleeping Beauty?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Samson" },
                        new Choice() { Name = "Thunder" },
                        new Choice() { Name = "Achilles" },
                        new Choice() { Name = "Lightning" },
                    },
                    CorrectAnswer = "Samson"
                });
                #endregion
                #region 76
                // 76
                mQuestions.Add(new QuestionModel
                {
                    Id = 76,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the restaurant in Ratatouille?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Gusteau’s" },
                        new Choice() { Name = "Linguine’s" },
                        new Choice() { Name = "Tony’s" },
                        new Choice() { Name = "Antonio’s" },
                    },
                    CorrectAnswer = "Gusteau’s"
                });
                #endregion
                #region 77
                // 77
                mQuestions.Add(new QuestionModel
                {
                    Id = 77,
                    CategoryString = "MovieQuestions",
                    Question = "What does the little mermaid call the fork in her collection of human objects?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Dinglehopper" },
                        new Choice() { Name = "Sneedle" },
                        new Choice() { Name = "Pickbrush" },
                        new Choice() { Name = "Mane Tamer" },
                    },
                    CorrectAnswer = "Dinglehopper"
                });
                #endregion
                #region 78
                // 78
                mQuestions.Add(new QuestionModel
                {
                    Id = 78,
                    CategoryString = "MovieQuestions",
                    Question = "What’s the name of the mother cat in Aristocats?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Duchess" },
                        new Choice() { Name = "Princess" },
                        new Choice() { Name = "Diana" },
                        new Choice() { Name = "Lady" },
                    },
                    CorrectAnswer = "Duchess"
                });
                #endregion
                #region 79
                // 79
                mQuestions.Add(new QuestionModel
                {
                    Id = 79,
                    CategoryString = "MovieQuestions",
                    Question = "In the Movie Frozen which character was adopted by Trolls?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Olaf" },
                        new Choice() { Name = "Kristoff" },
                        new Choice() { Name = "Sven" },
                        new Choice() { Name = "Hans" },
                    },
                    CorrectAnswer = "Kristoff"
                });
                #endregion
                #region 80
                // 80
                mQuestions.Add(new QuestionModel
                {
                    Id = 80,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Frozen Anna tries to get Elsa out of her room by asking her to build what?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Igloo" },
                        new Choice() { Name = "Snowman" },
                        new Choice() { Name = "Ice Castle" },
                        new Choice() { Name = "Sand Castle" },
                    },
                    CorrectAnswer = "Snowman"
                });
                #endregion
                #region 81
                // 81
                mQuestions.Add(new QuestionModel
                {
                    Id = 81,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Frozen what is the name of the kingdom that Anna and Elsa live?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Arendelle" },
                        new Choice() { Name = "Silverland" },
                        new Choice() { Name = "Enchancia" },
                        new Choice() { Name = "Freezenburg" }
                    },
                    CorrectAnswer = "Arendelle"
                });
                #endregion
                #region 82
                // 82
                mQuestions.Add(new QuestionModel
                {
                    Id = 82,
                    CategoryString = "MovieQuestions",
                    Question = "How many brothers does Prince Hans of the Southern Isle have in the movie Frozen?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "7" },
                        new Choice() { Name = "12" },
                        new Choice() { Name = "5" },
                        new Choice() { Name = "2" },
                    },
                    CorrectAnswer = "12"
                });
                #endregion
                #region 83
                // 83
                mQuestions.Add(new QuestionModel
                {
                    Id = 83,
                    CategoryString = "MovieQuestions",
                    Question = "What type of insect is Flik in A Bug’s Life?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Ant" },
                        new Choice() { Name = "Grasshopper" },
                        new Choice() { Name = "Beetle" },
                        new Choice() { Name = "Firefly" },
                    },
                    CorrectAnswer = "Ant"
                });
                #endregion
                #region 84
                // 84
                mQuestions.Add(new QuestionModel
                {
                    Id = 84,
                    CategoryString = "MovieQuestions",
                    Question = "At the end of the movie Frozen, which Disney Princess can be seen attending Elsa’s coronation day in Arendelle?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Cinderella" },
                        new Choice() { Name = "Tiana" },
                        new Choice() { Name = "Jasmine" },
                    },
                    CorrectAnswer = "Rapunzel"
                });
                #endregion
                #region 85
                // 85
                mQuestions.Add(new QuestionModel
                {
                    Id = 85,
                    CategoryString = "MovieQuestions",
                    Question = "Joy, Fear, Anger, Disgust and Sadness guide whose emotions in the movie Inside Out?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Emily" },
                        new Choice() { Name = "Riley" },
                        new Choice() { Name = "Zoe" },
                        new Choice() { Name = "Ellen" },
                    },
                    CorrectAnswer = "Riley"
                });
                #endregion
                #region 86
                // 86
                mQuestions.Add(new QuestionModel
                {
                    Id = 86,
                    CategoryString = "MovieQuestions",
                    Question = "Russell belongs to which scouting organization in the movie Up?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Frontier Boys" },
                        new Choice() { Name = "The Pathfinders" },
                        new Choice() { Name = "The Wilderness Explorers" },
                        new Choice() { Name = "Tiger Scouts" },
                    },
                    CorrectAnswer = "The Wilderness Explorers"
                });
                #endregion
                #region 87
                // 87
                mQuestions.Add(new QuestionModel
                {
                    Id = 87,
                    CategoryString = "MovieQuestions",
                    Question = "Mowgli was raised by what animals in The Jungle Book?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Bears" },
                        new Choice() { Name = "Wolves" },
                        new Choice() { Name = "Tigers" },
                        new Choice() { Name = "Monkeys" },
                    },
                    CorrectAnswer = "Wolves"
                });
                #endregion
                #region 88
                // 88
                mQuestions.Add(new QuestionModel
                {
                    Id = 88,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the rundown desert town Lightning McQueen finds himself in the movie Cars?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Pioneertown" },
                        new Choice() { Name = "Amboy" },
                        new Choice() { Name = "Radiator Springs" },
                        new Choice() { Name = "Calico City" },
                    },
                    CorrectAnswer = "Radiator Springs"
                });
                #endregion
                #region 89
                // 89
                mQuestions.Add(new QuestionModel
                {
                    Id = 89,
                    CategoryString = "MovieQuestions",
                    Question = "What is the Princess’s name in Brave?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Isla" },
                        new Choice() { Name = "Merida" },
                        new Choice() { Name = "Fiona" },
                        new Choice() { Name = "Mor’du" }
                    },
                    CorrectAnswer = "Merida"
                });
                #endregion
                #region 90
                // 90
                mQuestions.Add(new QuestionModel
                {
                    Id = 90,
                    CategoryString = "MovieQuestions",
                    Question = "In Brave what animals do Merida’s brothers turn into?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Horses" },
                        new Choice() { Name = "Rabbits" },
                        new Choice() { Name = "Bears" },
                        new Choice() { Name = "Skunks" },
                    },
                    CorrectAnswer = "Bears"
                });
                #endregion
                #region 91 (again 90)
                // 91
                mQuestions.Add(new QuestionModel
                {
                    Id = 90,
                    CategoryString = "MovieQuestions",
                    Question = "What is Simba’s mother’s name in the Lion King?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Kiara" },
                        new Choice() { Name = "Nala" },
                        new Choice() { Name = "Raja" },
                        new Choice() { Name = "Sarabi" },
                    },
                    CorrectAnswer = "Sarabi"
                });
                #endregion
                #region 92
                // 92
                mQuestions.Add(new QuestionModel
                {
                    Id = 91,
                    CategoryString = "MovieQuestions",
                    Question = "Where does The Princess and the Frog take place?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Savannah" },
                        new Choice() { Name = "New Orleans" },
                        new Choice() { Name = "Everglades" },
                        new Choice() { Name = "Charleston " },
                    },
                    CorrectAnswer = "New Orleans"
                });
                #endregion
                #region 93
                // 93
                mQuestions.Add(new QuestionModel
                {
                    Id = 92,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the Princess in The Princess and the Frog?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Tiana" },
                        new Choice() { Name = "Anna" },
                        new Choice() { Name = "Moana" },
                        new Choice() { Name = "Merida " },
                    },
                    CorrectAnswer = "Tiana"
                });
                #endregion
                #region 94
                // 94
                mQuestions.Add(new QuestionModel
                {
                    Id = 93,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the talking snowman in Frozen?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sven" },
                        new Choice() { Name = "Olaf" },
                        new Choice() { Name = "Marshmallow" },
                        new Choice() { Name = "Hans" },
                    },
                    CorrectAnswer = "Olaf"
                });
                #endregion
                #region 95
                // 95
                mQuestions.Add(new QuestionModel
                {
                    Id = 94,
                    CategoryString = "MovieQuestions",
                    Question = "What movie is Mushu from?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Mulan" },
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Princess and the Frog" },
                        new Choice() { Name = "Moana" },
                    },
                    CorrectAnswer = "Mulan"
                });
                #endregion
                #region 96
                // 96
                mQuestions.Add(new QuestionModel
                {
                    Id = 95,
                    CategoryString = "MovieQuestions",
                    Question = "What Disney movie is the song, “The Bare Necessities” from?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Jungle Book" },
                        new Choice() { Name = "Tangled" },
                        new Choice() { Name = "Winnie The Pooh" },
                        new Choice() { Name = "Moana" },
                    },
                    CorrectAnswer = "The Jungle Book"
                });
                #endregion
                #region 97
                // 97
                mQuestions.Add(new QuestionModel
                {
                    Id = 96,
                    CategoryString = "MovieQuestions",
                    Question = "Which Disney princess has the ability to heal others with their hair?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Elsa" },
                        new Choice() { Name = "Tiana" },
                        new Choice() { Name = "Aurora" },
                    },
                    CorrectAnswer = "Rapunzel"
                });
                #endregion
                #region 98
                // 98
                mQuestions.Add(new QuestionModel
                {
                    Id = 97,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the fox in the movie The Fox and the Hound?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Cooper" },
                        new Choice() { Name = "Tod" },
                        new Choice() { Name = "Boomer" },
                        new Choice() { Name = "Chief" },
                    },
                    CorrectAnswer = "Tod"
                });
                #endregion
                #region 99
                // 99
                mQuestions.Add(new QuestionModel
                {
                    Id = 98,
                    CategoryString = "MovieQuestions",
                    Question = "What was the first Pixar movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "A Bug’s Life" },
                        new Choice() { Name = "Toy Story" },
                        new Choice() { Name = "Monsters, Inc" },
                        new Choice() { Name = "Finding Nemo" },
                    },
                    CorrectAnswer = "Toy Story"
                });
                #endregion
                #region 100
                // 100
                mQuestions.Add(new QuestionModel
                {
                    Id = 99,
                    CategoryString = "MovieQuestions",
                    Question = "How old is Crush in Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "300" },
                        new Choice() { Name = "40" },
                        new Choice() { Name = "100" },
                        new Choice() { Name = "150" },
                    },
                    CorrectAnswer = "150"
                });
                #endregion
                #region 101
                // 101
                mQuestions.Add(new QuestionModel
                {
                    Id = 100,
                    CategoryString = "MovieQuestions",
                    Question = "Rapunzel’s chameleon in Tangled is called what?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Pascal" },
                        new Choice() { Name = "Spot" },
                        new Choice() { Name = "Mel" },
                        new Choice() { Name = "Izzy" },
                    },
                    CorrectAnswer = "Pascal"
                });
                #endregion
                #region 102
                // 102
                mQuestions.Add(new QuestionModel
                {
                    Id = 101,
                    CategoryString = "MovieQuestions",
                    Question = "What’s the name of the daycare that Andy’s toys end up at in Toy Story 3?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sunnyside" },
                        new Choice() { Name = "Alphabet Kids" },
                        new Choice() { Name = "Kiddie Cove" },
                        new Choice() { Name = "Wecare" },
                    },
                    CorrectAnswer = "Sunnyside"
                });
                #endregion
                #region 103
                // 103
                mQuestions.Add(new QuestionModel
                {
                    Id = 102,
                    CategoryString = "MovieQuestions",
                    Question = "Who is Experiment 626?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Stitch" },
                        new Choice() { Name = "Jumba" },
                        new Choice() { Name = "Randall" },
                        new Choice() { Name = "Mike Wazowski" },
                    },
                    CorrectAnswer = "Stitch"
                });
                #endregion
                #region 104
                // 104
                mQuestions.Add(new QuestionModel
                {
                    Id = 103,
                    CategoryString = "MovieQuestions",
                    Question = "In what Disney movie is Earth referred to as “Section 17, Area 51”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Treasure Planet" },
                        new Choice() { Name = "Lilo and Stitch" },
                        new Choice() { Name = "Atlantis" },
                        new Choice() { Name = "Monsters, Inc." },
                    },
                    CorrectAnswer = "Lilo and Stitch"
                });
                #endregion
                #region 105
                // 105
                mQuestions.Add(new QuestionModel
                {
                    Id = 104,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the pub that Flynn brings Rapunzel to in Tangled?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Three Broomsticks" },
                        new Choice() { Name = "The Snuggly Duckling" },
                        new Choice() { Name = "The Prancing Pony" },
                        new Choice() { Name = "Lion’s Pride" },
                    },
                    CorrectAnswer = "The Snuggly Duckling"
                });
                #endregion
                #region 106
                // 106
                mQuestions.Add(new QuestionModel
                {
                    Id = 105,
                    CategoryString = "MovieQuestions",
                    Question = "The Queen of Hearts wants her roses what color in Alice in Wonderland?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Red" },
                        new Choice() { Name = "White" },
                        new Choice() { Name = "Black" },
                        new Choice() { Name = "Pink" },
                    },
                    CorrectAnswer = "Red"
                });
                #endregion
                #region 107
                // 107
                mQuestions.Add(new QuestionModel
                {
                    Id = 106,
                    CategoryString = "MovieQuestions",
                    Question = "True or False Finding Nemo takes place in the Florida Keys?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "The Great Barrier Reef off the coast of Queensland, Australia"
                });
                #endregion
                #region 108
                // 108
                mQuestions.Add(new QuestionModel
                {
                    Id = 107,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie The Princess and the Frog which food was Tiana’s specialty?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Gumbo" },
                        new Choice() { Name = "Jambalaya" },
                        new Choice() { Name = "Beignets" },
                        new Choice() { Name = "Bread Pudding" },
                    },
                    CorrectAnswer = "Beignets"
                });
                #endregion
                #region 109
                // 109
                mQuestions.Add(new QuestionModel
                {
                    Id = 108,
                    CategoryString = "MovieQuestions",
                    Question = "True or False we never see Bambi’s father in the movie Bambi?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False"
                });
                #endregion
                #region 110
                // 110
                mQuestions.Add(new QuestionModel
                {
                    Id = 109,
                    CategoryString = "MovieQuestions",
                    Question = "True or False In the movie Cinderella, the dress the mice fix up for Cinderella was made out of one of Drizella’s old dresses? ",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "True" },
                        new Choice() { Name = "False" }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "It was Cinderella's mother's dress"
                });
                #endregion
                #region 111
                // 111
                mQuestions.Add(new QuestionModel
                {
                    Id = 110,
                    CategoryString = "MovieQuestions",
                    Question = "What does the crocodile swallow in the movie Peter Pan?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Clock" },
                        new Choice() { Name = "Hat" },
                        new Choice() { Name = "Shoe" },
                        new Choice() { Name = "Oar" },
                    },
                    CorrectAnswer = "Clock"
                });
                #endregion
                #region 112
                // 112
                mQuestions.Add(new QuestionModel
                {
                    Id = 111,
                    CategoryString = "MovieQuestions",
                    Question = "Randall Boggs is a villain in which Disney movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Monsters, Inc." },
                        new Choice() { Name = "Lilo and Stitch" },
                        new Choice() { Name = "Tangled" },
                        new Choice() { Name = "The Incredibles " },
                    },
                    CorrectAnswer = "Monsters, Inc."
                });
                #endregion
                #region 113
                // 113
                mQuestions.Add(new QuestionModel
                {
                    Id = 112,
                    CategoryString = "MovieQuestions",
                    Question = "In which Disney movie is Hopper a villain? ",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "A Bug’s Life" },
                        new Choice() { Name = "The Jungle Book" },
                        new Choice() { Name = "Robin Hood" },
                        new Choice() { Name = "Ratatouille" },
                    },
                    CorrectAnswer = "A Bug’s Life"
                });
                #endregion
                #region 114
                // 114
                mQuestions.Add(new QuestionModel
                {
                    Id = 113,
                    CategoryString = "MovieQuestions",
                    Question = "In the Movie Robin Hood, what type of animal was Robin?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Wolf" },
                        new Choice() { Name = "Fox" },
                        new Choice() { Name = "Bear" },
                        new Choice() { Name = "Bird" },
                    },
                    CorrectAnswer = "Fox"
                });
                #endregion
                #region 115
                // 115
                mQuestions.Add(new QuestionModel
                {
                    Id = 114,
                    CategoryString = "MovieQuestions",
                    Question = "The song “You Can Fly” is from which Disney Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Peter Pan" },
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Planes" },
                        new Choice() { Name = "Treasure Planet" },
                    },
                    CorrectAnswer = "Peter Pan"
                });
                #endregion
                #region 116
                // 116
                mQuestions.Add(new QuestionModel
                {
                    Id = 115,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Pocahontas’s pet racoon?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Meeko" },
                        new Choice() { Name = "Mushu" },
                        new Choice() { Name = "Flick" },
                        new Choice() { Name = "Pascal" },
                    },
                    CorrectAnswer = "Meeko"
                });
                #endregion
                #region 117
                // 117
                mQuestions.Add(new QuestionModel
                {
                    Id = 116,
                    CategoryString = "MovieQuestions",
                    Question = "What Disney movie is Vanellope Von Schweetz from?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Wreck-It Ralph" },
                        new Choice() { Name = "Frozen" },
                        new Choice() { Name = "Snow White" },
                        new Choice() { Name = "The Incredibles " },
                    },
                    CorrectAnswer = "Wreck-It Ralph"
                });
                #endregion
                #region 118
                // 118
                mQuestions.Add(new QuestionModel
                {
                    Id = 117,
                    CategoryString = "MovieQuestions",
                    Question = "Which Disney princess has a pet named Heihei?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Moana" },
                        new Choice() { Name = "Pocahontas" },
                        new Choice() { Name = "Mulan" },
                        new Choice() { Name = "Merida " },
                    },
                    CorrectAnswer = "Moana"
                });
                #endregion
                #region 119
                // 119
                mQuestions.Add(new QuestionModel
                {
                    Id = 118,
                    CategoryString = "MovieQuestions",
                    Question = "Maleficent is the villain from which Disney movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sleeping Beauty" },
                        new Choice() { Name = "Snow White" },
                        new Choice() { Name = "Cinderella" },
                        new Choice() { Name = "Alice in the Wonderland" },
                    },
                    CorrectAnswer = "Sleeping Beauty"
                });
                #endregion
                #region 120
                // 120
                mQuestions.Add(new QuestionModel
                {
                    Id = 119,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Sleeping Beauty what is Maleficent’s pet ravens name?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Diablo" },
                        new Choice() { Name = "Lucifer" },
                        new Choice() { Name = "Midnight" },
                        new Choice() { Name = "Flit" },
                    },
                    CorrectAnswer = "Diablo"
                });
                #endregion
                #region 121
                // 121
                mQuestions.Add(new QuestionModel
                {
                    Id = 120,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Pocahontas what is the name of Pocahontas’s hummingbird friend?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Flit" },
                        new Choice() { Name = "Timon" },
                        new Choice() { Name = "Pua" },
                        new Choice() { Name = "Meeko" },
                    },
                    CorrectAnswer = "Flit"
                });
                #endregion
                #region 122
                // 122
                mQuestions.Add(new QuestionModel
                {
                    Id = 121,
                    CategoryString = "MovieQuestions",
                    Question = "Who has a pet monkey named Abu?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Mowgoli" },
                        new Choice() { Name = "Tarzan" },
                        new Choice() { Name = "Miguel" },
                    },
                    CorrectAnswer = "Aladdin"
                });
                #endregion
                #region 123
                // 123
                mQuestions.Add(new QuestionModel
                {
                    Id = 122,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie The Incredibles what is Violet’s superpower? ",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Super Speed" },
                        new Choice() { Name = "Mind Reading" },
                        new Choice() { Name = "Invisibility" },
                        new Choice() { Name = "X-ray Vision" },
                    },
                    CorrectAnswer = "Invisibility"
                });
                #endregion
                #region 124
                // 124
                mQuestions.Add(new QuestionModel
                {
                    Id = 123,
                    CategoryString = "MovieQuestions",
                    Question = "What Disney movie is the song, “Remember Me” from?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Coco" },
                        new Choice() { Name = "Up" },
                        new Choice() { Name = "Big Hero 6" },
                        new Choice() { Name = "Frozen" },
                    },
                    CorrectAnswer = "Coco"
                });
                #endregion
                #region 125
                // 125
                mQuestions.Add(new QuestionModel
                {
                    Id = 124,
                    CategoryString = "MovieQuestions",
                    Question = "Montropolis is the setting for which Movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Monsters, Inc." },
                        new Choice() { Name = "Big Hero 6" },
                        new Choice() { Name = "Zootopia" },
                        new Choice() { Name = "The Incredibles" },
                    },
                    CorrectAnswer = "Monsters, Inc."
                });
                #endregion
                #region 126
                // 126
                mQuestions.Add(new QuestionModel
                {
                    Id = 125,
                    CategoryString = "MovieQuestions",
                    Question = "In the Movie Beauty and the Beast what is Lumiere?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Candlestick" },
                        new Choice() { Name = "Clock" },
                        new Choice() { Name = "Feather duster" },
                        new Choice() { Name = "Wardrobe" },
                    },
                    CorrectAnswer = "Candlestick"
                });
                #endregion
                #region 127
                // 127
                mQuestions.Add(new QuestionModel
                {
                    Id = 126,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Ariel’s father in The Little Mermaid?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Titan" },
                        new Choice() { Name = "Triton" },
                        new Choice() { Name = "Poseidon" },
                        new Choice() { Name = "Zeus" },
                    },
                    CorrectAnswer = "Triton"
                });
                #endregion
                #region 128
                // 128
                mQuestions.Add(new QuestionModel
                {
                    Id = 127,
                    CategoryString = "MovieQuestions",
                    Question = "Sulley is the nickname of the leading character in which animated film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Monsters, Inc." },
                        new Choice() { Name = "Onward" },
                        new Choice() { Name = "Coco" },
                        new Choice() { Name = "Hunchback of Notre Dame" },
                    },
                    CorrectAnswer = "Monsters, Inc."
                });
                #endregion
                #region 129
                // 129
                mQuestions.Add(new QuestionModel
                {
                    Id = 128,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of Woody’s horse in Toy Story?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Bullseye" },
                        new Choice() { Name = "Buddy" },
                        new Choice() { Name = "Ranger" },
                        new Choice() { Name = "Scout" },
                    },
                    CorrectAnswer = "Bullseye"
                });
                #endregion
                #region 130
                // 130
                mQuestions.Add(new QuestionModel
                {
                    Id = 129,
                    CategoryString = "MovieQuestions",
                    Question = "Bob Parr is a leading character in which animated film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Incredibles" },
                        new Choice() { Name = "Up" },
                        new Choice() { Name = "Bolt" },
                        new Choice() { Name = "Onward" },
                    },
                    CorrectAnswer = "The Incredibles"
                });
                #endregion
                #region 131
                // 131
                mQuestions.Add(new QuestionModel
                {
                    Id = 130,
                    CategoryString = "MovieQuestions",
                    Question = "In which Disney film would you find the character Baymax?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Big Hero 6" },
                        new Choice() { Name = "Coco" },
                        new Choice() { Name = "Inside Out" },
                        new Choice() { Name = "Up" },
                    },
                    CorrectAnswer = "Big Hero 6"
                });
                #endregion
                #region 132
                // 132
                mQuestions.Add(new QuestionModel
                {
                    Id = 131,
                    CategoryString = "MovieQuestions",
                    Question = "Bing Bong is a character in which animated movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Inside Out" },
                        new Choice() { Name = "Up" },
                        new Choice() { Name = "Onward" },
                        new Choice() { Name = "Wall-E" },
                    },
                    CorrectAnswer = "Inside Out"
                });
                #endregion
                #region 133
                // 133
                mQuestions.Add(new QuestionModel
                {
                    Id = 132,
                    CategoryString = "MovieQuestions",
                    Question = "Ian Lightfoot is a leading character in which animated film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Onward" },
                        new Choice() { Name = "Big Hero 6" },
                        new Choice() { Name = "Toy Story 2" },
                        new Choice() { Name = "Bolt" },
                    },
                    CorrectAnswer = "Onward"
                });
                #endregion
                #region 134
                // 134
                mQuestions.Add(new QuestionModel
                {
                    Id = 133,
                    CategoryString = "MovieQuestions",
                    Question = "Lotso is a nickname for which type of toy in Toy Story 3?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Bear" },
                        new Choice() { Name = "Piggy Bank" },
                        new Choice() { Name = "Dinosaur" },
                        new Choice() { Name = "Penguin" },
                    },
                    CorrectAnswer = "Bear"
                });
                #endregion
                #region 135
                // 135
                mQuestions.Add(new QuestionModel
                {
                    Id = 134,
                    CategoryString = "MovieQuestions",
                    Question = "Lt. Judy Hopps is a leading character in which Disney movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Zootopia" },
                        new Choice() { Name = "Inside Out" },
                        new Choice() { Name = "Onward" },
                        new Choice() { Name = "Toy Story" },
                    },
                    CorrectAnswer = "Zootopia"
                });
                #endregion
                #region 136
                // 136
                mQuestions.Add(new QuestionModel
                {
                    Id = 135,
                    CategoryString = "MovieQuestions",
                    Question = "In the movie Luca what vehicle do Luca and Alberto desperately want to buy?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Vespa" },
                        new Choice() { Name = "Airplane" },
                        new Choice() { Name = "Hoverboard" },
                        new Choice() { Name = "Race Car" },
                    },
                    CorrectAnswer = "Vespa"
                });
                #endregion
                #region 137
                // 137
                mQuestions.Add(new QuestionModel
                {
                    Id = 136,
                    CategoryString = "MovieQuestions",
                    Question = "What Disney movie features a seagull named Scuttle?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Little Mermaid" },
                        new Choice() { Name = "Luca" },
                        new Choice() { Name = "Finding Nemo" },
                        new Choice() { Name = "Moana" },
                    },
                    CorrectAnswer = "The Little Mermaid"
                });
                #endregion
                #region 138
                // 138
                mQuestions.Add(new QuestionModel
                {
                    Id = 137,
                    CategoryString = "MovieQuestions",
                    Question = "In which Disney film would you hear the song “Be Our Guest”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Beauty and the Beast" },
                        new Choice() { Name = "Sleeping Beauty" },
                        new Choice() { Name = "The Little Mermaid" },
                        new Choice() { Name = "Aladdin" },
                    },
                    CorrectAnswer = "Beauty and the Beast"
                });
                #endregion
                #region 139
                // 139
                mQuestions.Add(new QuestionModel
                {
                    Id = 138,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the rough-and tumble cowgirl Woody Meets in Toy Story 2?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Jessie" },
                        new Choice() { Name = "Tammy" },
                        new Choice() { Name = "Bessie" },
                        new Choice() { Name = "Bonnie" },
                    },
                    CorrectAnswer = "Jessie"
                });
                #endregion
                #region 140
                // 140
                mQuestions.Add(new QuestionModel
                {
                    Id = 139,
                    CategoryString = "MovieQuestions",
                    Question = "In which film would you hear the song “You’ve Got a Friend in Me”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Toy Story" },
                        new Choice() { Name = "Toy Story 2" },
                        new Choice() { Name = "Inside Out" },
                        new Choice() { Name = "Finding Nemo" },
                    },
                    CorrectAnswer = "Toy Story"
                });
                #endregion
                #region 141
                // 141
                mQuestions.Add(new QuestionModel
                {
                    Id = 140,
                    CategoryString = "MovieQuestions",
                    Question = "In which Disney film would you hear the song “You’ll Be in My Heart”, sung by Phil Collins?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Jungle Book" },
                        new Choice() { Name = "Tarzan" },
                        new Choice() { Name = "The Lion King" },
                        new Choice() { Name = "Mulan" },
                    },
                    CorrectAnswer = "Tarzan"
                });
                #endregion
                #region 142
                // 142
                mQuestions.Add(new QuestionModel
                {
                    Id = 141,
                    CategoryString = "MovieQuestions",
                    Question = "“Into the Unknown” is a song from which Disney movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Frozen" },
                        new Choice() { Name = "Frozen II" },
                        new Choice() { Name = "Moana" },
                        new Choice() { Name = "Brave" },
                    },
                    CorrectAnswer = "Frozen II"
                });
                #endregion
                #region 143
                // 143
                mQuestions.Add(new QuestionModel
                {
                    Id = 142,
                    CategoryString = "MovieQuestions",
                    Question = "In which Disney film would you hear “Circle of Life”?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Lion King" },
                        new Choice() { Name = "Tarzan" },
                        new Choice() { Name = "The Jungle Book" },
                        new Choice() { Name = "Frozen" },
                    },
                    CorrectAnswer = "The Lion King"
                });
                #endregion
                #region 144
                // 144
                mQuestions.Add(new QuestionModel
                {
                    Id = 143,
                    CategoryString = "MovieQuestions",
                    Question = "What type of animal was Dumbo’s best friend ‘Timothy’ in the movie Dumbo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Mouse" },
                        new Choice() { Name = "Elephant" },
                        new Choice() { Name = "Monkey" },
                        new Choice() { Name = "Crow" },
                    },
                    CorrectAnswer = "Mouse"
                });
                #endregion
                #region 145
                // 145
                mQuestions.Add(new QuestionModel
                {
                    Id = 144,
                    CategoryString = "MovieQuestions",
                    Question = "What is the princess’s name in the movie Sleeping Beauty?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Aurora" },
                        new Choice() { Name = "Esmerelda" },
                        new Choice() { Name = "Athena" },
                    },
                    CorrectAnswer = "Aurora"
                });
                #endregion
                #region 146
                // 146
                mQuestions.Add(new QuestionModel
                {
                    Id = 145,
                    CategoryString = "MovieQuestions",
                    Question = "Which Disney princess is also known as Briar Rose?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Aurora" },
                        new Choice() { Name = "Esmerelda" },
                        new Choice() { Name = "Athena" },
                    },
                    CorrectAnswer = "Aurora"
                });
                #endregion
                #region 147
                // 147
                mQuestions.Add(new QuestionModel
                {
                    Id = 146,
                    CategoryString = "MovieQuestions",
                    Question = "Who is the villain in Sleeping Beauty?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Evil Queen" },
                        new Choice() { Name = "Maleficent" },
                        new Choice() { Name = "Ursala" },
                        new Choice() { Name = "The Wicked Witch" },
                    },
                    CorrectAnswer = "Maleficent"
                });
                #endregion
                #region 148
                // 148
                mQuestions.Add(new QuestionModel
                {
                    Id = 147,
                    CategoryString = "MovieQuestions",
                    Question = "The Evil Queen, also known as The Wicked Queen is a villain in which movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Sleeping Beauty" },
                        new Choice() { Name = "Snow White and the Seven Dwarfs" },
                        new Choice() { Name = "Rapunzel" },
                        new Choice() { Name = "Frozen" },
                    },
                    CorrectAnswer = "Snow White and the Seven Dwarfs"
                });
                #endregion
                #region 149
                // 149
                mQuestions.Add(new QuestionModel
                {
                    Id = 148,
                    CategoryString = "MovieQuestions",
                    Question = "Lightning McQueen is a leading character in which movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Cars" },
                        new Choice() { Name = "Planes" },
                        new Choice() { Name = "Bolt" },
                        new Choice() { Name = "Incredibles" },
                    },
                    CorrectAnswer = "Cars"
                });
                #endregion
                #region 150
                // 150
                mQuestions.Add(new QuestionModel
                {
                    Id = 149,
                    CategoryString = "MovieQuestions",
                    Question = "What type of animal is Timon in the movie The Lion King?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Warthog" },
                        new Choice() { Name = "Meerkat" },
                        new Choice() { Name = "Rat" },
                        new Choice() { Name = "Bird" },
                    },
                    CorrectAnswer = "Meerkat"
                });
                #endregion
                #region 151
                // 151
                mQuestions.Add(new QuestionModel
                {
                    Id = 150,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the Warthog in the movie The Lion King?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Timon" },
                        new Choice() { Name = "Zazu" },
                        new Choice() { Name = "Pumbaa" },
                        new Choice() { Name = "Pua" },
                    },
                    CorrectAnswer = "Pumbaa"
                });
                #endregion
                #region 152
                // 152
                mQuestions.Add(new QuestionModel
                {
                    Id = 151,
                    CategoryString = "MovieQuestions",
                    Question = "Which movie involves a prince who suffers from a curse?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Aladdin" },
                        new Choice() { Name = "Beauty and the Beast" },
                        new Choice() { Name = "Sleeping Beauty" },
                        new Choice() { Name = "The Little Mermaid" },
                    },
                    CorrectAnswer = "Beauty and the Beast"
                });
                #endregion
                #region 153
                // 153
                mQuestions.Add(new QuestionModel
                {
                    Id = 152,
                    CategoryString = "MovieQuestions",
                    Question = "Scar is the villain in which Disney film?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "The Lion King" },
                        new Choice() { Name = "Monsters, Inc." },
                        new Choice() { Name = "The Rescuers" },
                        new Choice() { Name = "Peter Pan" },
                    },
                    CorrectAnswer = "The Lion King"
                });
                #endregion
                #region 154
                // 154
                mQuestions.Add(new QuestionModel
                {
                    Id = 153,
                    CategoryString = "MovieQuestions",
                    Question = "Jaq and Gus are animal friends in which movie?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Alice in Wonderland" },
                        new Choice() { Name = "Cinderella" },
                        new Choice() { Name = "Lady and the Tramp" },
                        new Choice() { Name = "Ratatouille" },
                    },
                    CorrectAnswer = "Cinderella"
                });
                #endregion
                #region 155
                // 155
                mQuestions.Add(new QuestionModel
                {
                    Id = 154,
                    CategoryString = "MovieQuestions",
                    Question = "What type of fish is Marlin in Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Clown Fish" },
                        new Choice() { Name = "Angel Fish" },
                        new Choice() { Name = "Yellow Tang" },
                        new Choice() { Name = "Puffer Fish" },
                    },
                    CorrectAnswer = "Clown Fish"
                });
                #endregion
                #region 156
                // 156
                mQuestions.Add(new QuestionModel
                {
                    Id = 155,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the 150- year old sea turtle in the movie Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Crush" },
                        new Choice() { Name = "Donatello" },
                        new Choice() { Name = "Sheldon" },
                        new Choice() { Name = "Snappy" },
                    },
                    CorrectAnswer = "Crush"
                });
                #endregion
                #region 157
                // 157
                mQuestions.Add(new QuestionModel
                {
                    Id = 156,
                    CategoryString = "MovieQuestions",
                    Question = "What is the name of the forgetful blue tang fish in Finding Nemo?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Dory" },
                        new Choice() { Name = "Tang" },
                        new Choice() { Name = "Azul" },
                        new Choice() { Name = "Marlin" },
                    },
                    CorrectAnswer = "Dory"
                });
                #endregion
                #region 158
                // 158
                mQuestions.Add(new QuestionModel
                {
                    Id = 157,
                    CategoryString = "MovieQuestions",
                    Question = "Which one is NOT one of the 7 dwarfs from the movie Snow White and the Seven Dwarfs?",
                    Choices = new ObservableCollection<Choice>()
                    {
                        new Choice() { Name = "Angry" },
                        new Choice() { Name = "Sleepy" },
                        new Choice() { Name = "Doc" },
                        new Choice() { Name = "Bashful" },
                    },
                    CorrectAnswer = "Angry"
                });
                #endregion
                // Hands the freshly built list straight to the caller without copying or wrapping
                // it, so the caller can add to or remove from it. That is harmless because the
                // next read of QuestionList builds a new list. The Choices of each question are
                // ObservableCollection instances, so views bound to them are notified if a caller
                // changes a question's choice set later.
                return mQuestions;
            }
        }
    }
}
