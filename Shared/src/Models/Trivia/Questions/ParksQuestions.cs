/*
 * Supplies a fixed bank of forty trivia questions, some multiple choice and some true or false,
 * all tagged with the same category string. A static property getter builds a new List of
 * QuestionModel objects on every read. Each question gets an Id, prompt text, an
 * ObservableCollection of Choice objects that set only Name, and a CorrectAnswer string equal to
 * one of those Names. Some entries also set an image key or a clarification text, and the rest
 * leave those properties unset. No state is kept between reads, so a caller can change the
 * returned list or its questions without affecting the next call.
 */
using System;
using System.Collections.Generic;

namespace Shared.Models.Trivia.Questions
{
    /// <summary>
    /// Holds no instance state. Its only member is static, so callers read the question bank
    /// through the type name without creating an object.
    /// </summary>
    public class ParksQuestions
    {
        /// <summary>
        /// Returns the whole parks question set. The value comes from a getter, not a stored field,
        /// so every access reruns the construction below and yields a separate list of new
        /// QuestionModel, ObservableCollection and Choice objects. Two reads never return the same
        /// reference. A caller that reads it repeatedly, for example inside a loop, pays for
        /// building all forty entries each time, so holding the result in a local reuses one set.
        /// </summary>
        public static List<QuestionModel> QuestionList
        {
            // Takes no input and has no branches, so the result is always the same forty entries
            // in the same order, Id 1 through Id 40.
            get
            {
                // Starts empty and grows by one Add per question, so list order equals insertion
                // order. The entry at index i has Id i + 1: index 0 holds Id 1 and index 39 holds
                // Id 40.
                var list = new List<QuestionModel>();
                // Image question. The prompt refers to a picture without naming the ride, and
                // QuestionImage carries the key that pairs the entry with that picture. Ids 1
                // through 9 are the only entries that set QuestionImage.
                list.Add(new QuestionModel
                {
                    Id = 1,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park  can you find this ride in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Each Choice sets only Name. CorrectAnswer is a separate string, not
                             // a reference to one of these objects, so it has to match the
                             // intended Name character for character. Here it matches this first
                             // choice, index 0.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                    QuestionImage = "img_019",

                });
                // Id 2 has the same four names in the same order as Id 1, but its answer is at
                // index 1. Only the image key and the answer set it apart from its neighbours.
                list.Add(new QuestionModel
                {
                    Id = 2,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The choice lists in Ids 1 through 9 are written the same way, but
                             // each initializer creates new objects, so editing one entry's
                             // choices leaves the others unchanged.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Epcot",
                    QuestionImage = "img_006",

                });

                // Id 3's image key has four digits while Ids 1, 2 and 4 use three. The key is
                // stored exactly as written, with no format check here. The answer is at index 1.
                list.Add(new QuestionModel
                {
                    Id = 3,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this ride in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The order of choices comes from this initializer alone. Nothing in
                             // this getter shuffles them, so the returned order is exactly this
                             // order.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Epcot",
                    QuestionImage = "img_3066",

                });

                // Id 4 has no trailing comma or blank line after QuestionImage, unlike Ids 1 to 3.
                // C# object initializers accept either form, so both build the same kind of
                // object.
                list.Add(new QuestionModel
                {
                    Id = 4,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this ride in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Id 4's answer is the first choice, index 0, the same position as in
                             // Id 1.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                    QuestionImage = "img_024"
                });

                // Id 5 asks about a roller coaster but keeps the same four choices. Only the
                // prompt wording, the image key and the answer change, and the answer is at index
                // 0.
                list.Add(new QuestionModel
                {
                    Id = 5,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this roller coaster in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Choices is an ObservableCollection rather than a List, so code
                             // bound to this instance is notified of later additions or removals.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                    QuestionImage = "img_025"
                });

                // Id 6 puts its answer at index 2. The correct position differs between choice
                // lists that are otherwise identical.
                list.Add(new QuestionModel
                {
                    Id = 6,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // CorrectAnswer repeats the text of a Name. Renaming a choice here
                             // without also updating CorrectAnswer in this entry would leave no
                             // Name equal to the answer.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Animal Kingdom",
                    QuestionImage = "img_029"
                });

                // Id 7 asks about an attraction, with its answer at index 0 and an image key set.
                list.Add(new QuestionModel
                {
                    Id = 7,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this attraction in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The same four literals appear again. Each entry spells them out in
                             // full instead of sharing one collection, which keeps the entries
                             // independent of one another.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                    QuestionImage = "img_144"
                });

                // Id 8 is the only image question whose answer is at the last index, 3. The other
                // image entries use index 0, 1 or 2.
                list.Add(new QuestionModel
                {
                    Id = 8,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this roller coaster in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // With four choices, valid answer positions run from index 0 to 3,
                             // and this entry uses index 3.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Hollywood Studios",
                    QuestionImage = "img_2032"
                });

                // Id 9 is the last entry that sets QuestionImage. From Id 10 on, every question is
                // text only.
                list.Add(new QuestionModel
                {
                    Id = 9,
                    CategoryString = "ParksQuestions",
                    Question = "What Disney World park can you find this ride?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Id 9's answer is the first choice, index 0, as in most of the image
                             // entries.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                    QuestionImage = "img_3061"
                });

                // Id 10 is the first text-only question. Its four choices are date strings that
                // are never parsed, so the answer matches a Name only through identical
                // characters, including the comma and the spacing.
                list.Add(new QuestionModel
                {
                    Id = 10,
                    CategoryString = "ParksQuestions",
                    Question = "What date did Disney World's Magic Kingdom Park open?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The date strings are not in calendar order. The correct one is at
                             // index 1, so a caller sorting them would move it.
                             Name = "October 16, 1971"
                         },
                         new Choice
                         {
                             Name = "October 1, 1971"
                         },
                         new Choice
                         {
                             Name = "October 9, 1971"
                         },
                         new Choice
                         {
                             Name = "October 21, 1971"
                         }
                    },
                    CorrectAnswer = "October 1, 1971"
                });

                // Id 11 asks for a year. The four years are strings, not numbers, and the answer
                // is the last one, index 3.
                list.Add(new QuestionModel
                {
                    Id = 11,
                    CategoryString = "ParksQuestions",
                    Question = "What year did Disney World's Epcot Park open?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The years are unsorted, so the answer's position carries no
                             // ordering hint.
                             Name = "1975"
                         },
                         new Choice
                         {
                             Name = "1971"
                         },
                         new Choice
                         {
                             Name = "1985"
                         },
                         new Choice
                         {
                             Name = "1982"
                         }
                    },
                    CorrectAnswer = "1982"
                });

                // Id 12 is the first true-or-false entry. Its Choices holds only two items, so a
                // consumer cannot assume four choices per question. The answer, True, is at index
                // 0.
                list.Add(new QuestionModel
                {
                    Id = 12,
                    CategoryString = "ParksQuestions",
                    Question = "True or False the letters in Epcot stand for Experimental Prototype Community of Tomorrow?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // True-or-false entries use the literal Names True and False,
                             // capitalized, and CorrectAnswer uses the same capitalization.
                             Name = "True"
                         },
                         new Choice
                         {
                             Name = "False"
                         }
                    },
                    CorrectAnswer = "True",
                });

                // Id 13 has two choices with the answer True at index 0. It sets no image and no
                // clarification.
                list.Add(new QuestionModel
                {
                    Id = 13,
                    CategoryString = "ParksQuestions",
                    Question = "True or False Disney World does not sell gum anywhere inside the parks?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The same two-item layout as Id 12, built again as new objects.
                             Name = "True"
                         },
                         new Choice
                         {
                             Name = "False"
                         }
                    },
                    CorrectAnswer = "True",
                });

                // Id 14 goes back to four choices, and its answer is at index 2.
                list.Add(new QuestionModel
                {
                    Id = 14,
                    CategoryString = "ParksQuestions",
                    Question = "What is Disney World's official tag line?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // These choice texts are multi-word phrases, and CorrectAnswer
                             // repeats the third one verbatim, including capitalization.
                             Name = "The Happiest Place on Earth"
                         },
                         new Choice
                         {
                             Name = "All Dreamers Welcome"
                         },
                         new Choice
                         {
                             Name = "The Most Magical Place on Earth"
                         },
                         new Choice
                         {
                             Name = "Magic Awaits"
                         }
                    },
                    CorrectAnswer = "The Most Magical Place on Earth"
                });

                // Id 15's prompt uses escaped straight double quotes so the quoted phrase stays
                // inside the string literal. The answer is at index 0.
                list.Add(new QuestionModel
                {
                    Id = 15,
                    CategoryString = "ParksQuestions",
                    Question = "Which locations official tag line is \"The Happiest Place on Earth\"?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // These choices are locations rather than the park names used
                             // elsewhere, and the answer is the first, index 0.
                             Name = "Disneyland"
                         },
                         new Choice
                         {
                             Name = "Disney World"
                         },
                         new Choice
                         {
                             Name = "Disneyland Paris"
                         },
                         new Choice
                         {
                             Name = "Shanghai Disney"
                         }
                    },
                    CorrectAnswer = "Disneyland"
                });

                // Id 16 is a true-or-false entry with answer True at index 0. The typographic
                // apostrophe in its prompt is stored as written.
                list.Add(new QuestionModel
                {
                    Id = 16,
                    CategoryString = "ParksQuestions",
                    Question = "True or False The drawbridge at Disneyland’s Sleeping Beauty Castle is a fully functioning drawbridge?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Only two choices, ordered True then False.
                             Name = "True"
                         },
                         new Choice
                         {
                             Name = "False"
                         }
                    },
                    CorrectAnswer = "True",
                });

                // Id 17 is the first entry with CorrectAnswerClarification, a short text that goes
                // with the answer. Its answer, False, is at index 1. It is the only true-or-false
                // entry whose answer is at the second position.
                list.Add(new QuestionModel
                {
                    Id = 17,
                    CategoryString = "ParksQuestions",
                    Question = "True or False The first Disney park was located in Orlando Florida?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The order is True then False, which puts False at index 1.
                             Name = "True"
                         },
                         new Choice
                         {
                             Name = "False"
                         }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "Anaheim, California"
                });

                // Id 18 has four choices, with the answer at index 1 and a clarification.
                // Clarification texts are free form: Id 17's is a short phrase, and this one is a
                // full sentence.
                list.Add(new QuestionModel
                {
                    Id = 18,
                    CategoryString = "ParksQuestions",
                    Question = "Which roller coaster was the first to open in the Magic Kingdom at Disney World?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // CorrectAnswer must repeat the second Name exactly for the answer to
                             // line up with a choice.
                             Name = "Seven Dwarfs Mine Train"
                         },
                         new Choice
                         {
                             Name = "Space Mountain"
                         },
                         new Choice
                         {
                             Name = "Big Thunder Mountain Railroad"
                         },
                         new Choice
                         {
                             Name = "The Barnstormer"
                         }
                    },
                    CorrectAnswer = "Space Mountain",
                    CorrectAnswerClarification = "Opened on January, 1975 and is the oldest rollercoaster in the state of Florida."
                });

                // Id 19 has its answer at index 1. The typographic apostrophe in the prompt is
                // kept as a literal character in the string.
                list.Add(new QuestionModel
                {
                    Id = 19,
                    CategoryString = "ParksQuestions",
                    Question = "Which planet do guests visit in Star Wars: Galaxy’s Edge?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The choices here are proper names, and the answer is the second
                             // one.
                             Name = "Ahch-To"
                         },
                         new Choice
                         {
                             Name = "Batuu"
                         },
                         new Choice
                         {
                             Name = "Alderaon"
                         },
                         new Choice
                         {
                             Name = "Corellia"
                         }
                    },
                    CorrectAnswer = "Batuu"
                });

                // Id 20's choices are digits stored as strings. They are listed 5, 4, 6, 7, so the
                // answer 6 is at index 2.
                list.Add(new QuestionModel
                {
                    Id = 20,
                    CategoryString = "ParksQuestions",
                    Question = "In Walt Disney World’s Carousel of Progress, how many different theaters are there?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // No numeric parsing happens here, so a digit answer matches only a
                             // Name spelled with the same characters.
                             Name = "5"
                         },
                         new Choice
                         {
                             Name = "4"
                         },
                         new Choice
                         {
                             Name = "6"
                         },
                         new Choice
                         {
                             Name = "7"
                         }
                    },
                    CorrectAnswer = "6"
                });

                // Id 21 lists the same four park names as Ids 1 to 9 in reverse order, and its
                // answer is the last, index 3. Even when the names repeat, a position cannot be
                // carried over from one entry to another.
                list.Add(new QuestionModel
                {
                    Id = 21,
                    CategoryString = "ParksQuestions",
                    Question = "What is the smallest park at Walt Disney World?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The reversed order starts with the name that was at index 3 in the
                             // earlier lists.
                             Name = "Hollywood Studios"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Magic Kingdom"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                });

                // Id 22 has four price strings, each with a dollar sign and decimal point. The
                // answer is at index 0, and the entry adds a clarification.
                list.Add(new QuestionModel
                {
                    Id = 22,
                    CategoryString = "ParksQuestions",
                    Question = "How much was adult admission on opening day in 1971?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Prices are text, not decimal values, so the dollar sign is part of
                             // each Name and of CorrectAnswer.
                             Name = "$3.50"
                         },
                         new Choice
                         {
                             Name = "$5.60"
                         },
                         new Choice
                         {
                             Name = "$10.00"
                         },
                         new Choice
                         {
                             Name = "$8.50"
                         }
                    },
                    CorrectAnswer = "$3.50",
                    CorrectAnswerClarification = "Rides were an additional fee ranging from 10 to 90 cents."
                });

                // Id 23 uses the same reversed park order as Id 21, with the answer at index 1.
                list.Add(new QuestionModel
                {
                    Id = 23,
                    CategoryString = "ParksQuestions",
                    Question = "What is the newest park to open at Walt Disney World?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Starts the reversed order, the same first Name as in Id 21.
                             Name = "Hollywood Studios"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Magic Kingdom"
                         }
                    },
                    CorrectAnswer = "Animal Kingdom",
                });

                // Id 24 uses a third ordering of the park names, different from both Ids 1 to 9
                // and Id 21. The answer is at index 1.
                list.Add(new QuestionModel
                {
                    Id = 24,
                    CategoryString = "ParksQuestions",
                    Question = "Which Disney World park is Mickey and Minnie’s Runaway Railway located in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // In this ordering the answer is the second Name.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         }
                    },
                    CorrectAnswer = "Hollywood Studios",
                });

                // Id 25 again uses the reversed order from Id 21, with the answer at index 1.
                list.Add(new QuestionModel
                {
                    Id = 25,
                    CategoryString = "ParksQuestions",
                    Question = "Which is Disney World’s Largest Theme park?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Same first Name as in Ids 21 and 23.
                             Name = "Hollywood Studios"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Magic Kingdom"
                         }
                    },
                    CorrectAnswer = "Animal Kingdom",
                });

                // Id 26's choices are long attraction names, and the answer is the first. Each
                // name, punctuation included, is stored verbatim.
                list.Add(new QuestionModel
                {
                    Id = 26,
                    CategoryString = "ParksQuestions",
                    Question = "Which Magic Kingdom Fantasyland attraction replaced the legendary Mr. Toad’s Wild Ride?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // CorrectAnswer copies this first Name in full, so both strings must
                             // change together.
                             Name = "The Many Adventures of Winnie the Pooh"
                         },
                         new Choice
                         {
                             Name = "Under the Sea- Journey of the Little Mermaid"
                         },
                         new Choice
                         {
                             Name = "Peter Pan’s Flight"
                         },
                         new Choice
                         {
                             Name = "The Barnstormer"
                         }
                    },
                    CorrectAnswer = "The Many Adventures of Winnie the Pooh",
                });

                // Id 27 has its answer at index 2 and the longest clarification in the set, which
                // contains a parenthetical.
                list.Add(new QuestionModel
                {
                    Id = 27,
                    CategoryString = "ParksQuestions",
                    Question = "Which Section of the Magic Kingdom has no bathrooms?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Four section names, with the answer third in the list.
                             Name = "Fantasyland"
                         },
                         new Choice
                         {
                             Name = "Tomorrowland"
                         },
                         new Choice
                         {
                             Name = "Liberty Square"
                         },
                         new Choice
                         {
                             Name = "Adventureland"
                         }
                    },
                    CorrectAnswer = "Liberty Square",
                    CorrectAnswerClarification = "Imagineers wanted to keep this area as authentic to Colonial times as possible (there was no indoor plumbing in the 1700s)."
                });

                // Id 28's prompt ends with a colon and a space instead of a question mark, stored
                // exactly as written. The answer is at index 1.
                list.Add(new QuestionModel
                {
                    Id = 28,
                    CategoryString = "ParksQuestions",
                    Question = "Which of these attractions has been in operation since Magic Kingdom’s first day: ",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer's Name, index 1, contains a typographic apostrophe that
                             // CorrectAnswer repeats.
                             Name = "Space Mountain"
                         },
                         new Choice
                         {
                             Name = "It’s a Small World"
                         },
                         new Choice
                         {
                             Name = "Big Thunder Mountain"
                         },
                         new Choice
                         {
                             Name = "Pirates of the Caribbean"
                         }
                    },
                    CorrectAnswer = "It’s a Small World",
                });

                // Id 29's prompt uses typographic double quotes. Unlike the straight quotes in Id
                // 15, these need no escaping in a C# string. The answer is at index 1.
                list.Add(new QuestionModel
                {
                    Id = 29,
                    CategoryString = "ParksQuestions",
                    Question = "Which Disney World Ride’s motto is “The Happiest Cruise that Ever Sailed”?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer is the second Name, the same text used as the answer in
                             // Id 28.
                             Name = "Jungle Cruise"
                         },
                         new Choice
                         {
                             Name = "It’s a Small World"
                         },
                         new Choice
                         {
                             Name = "Pirates of the Caribbean"
                         },
                         new Choice
                         {
                             Name = "Navi River Journey"
                         }
                    },
                    CorrectAnswer = "It’s a Small World",
                });

                // Id 30 has four hotel names, and the answer is the first.
                list.Add(new QuestionModel
                {
                    Id = 30,
                    CategoryString = "ParksQuestions",
                    Question = "The Monorail runs through which Disney World Resort hotel?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer is index 0, matched by CorrectAnswer below.
                             Name = "The Contemporary"
                         },
                         new Choice
                         {
                             Name = "The Polynesian"
                         },
                         new Choice
                         {
                             Name = "The Grand Floridian"
                         },
                         new Choice
                         {
                             Name = "The Beach Club"
                         }
                    },
                    CorrectAnswer = "The Contemporary",
                });

                // Id 31 has its answer at index 0. Id 32 has the same four choices and the same
                // answer. The two prompts differ only in the typographic quotes around the ride
                // name.
                list.Add(new QuestionModel
                {
                    Id = 31,
                    CategoryString = "ParksQuestions",
                    Question = "In the Magic Kingdom what land is Big Thunder Mountain Railroad located in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The first of four land names, and the answer for this entry.
                             Name = "Frontierland"
                         },
                         new Choice
                         {
                             Name = "Westernland"
                         },
                         new Choice
                         {
                             Name = "Adventureland"
                         },
                         new Choice
                         {
                             Name = "Liberty Square"
                         }
                    },
                    CorrectAnswer = "Frontierland",
                });

                // Id 32 has its own Id, so any lookup keyed by Id treats it as separate from Id
                // 31.
                list.Add(new QuestionModel
                {
                    Id = 32,
                    CategoryString = "ParksQuestions",
                    Question = "In the Magic Kingdom what land is “Big Thunder Mountain Railroad” located in?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The same choice list as Id 31, built as separate objects.
                             Name = "Frontierland"
                         },
                         new Choice
                         {
                             Name = "Westernland"
                         },
                         new Choice
                         {
                             Name = "Adventureland"
                         },
                         new Choice
                         {
                             Name = "Liberty Square"
                         }
                    },
                    CorrectAnswer = "Frontierland",
                });

                // Id 33 is phrased in the negative, so the answer is the one choice that does not
                // belong. Here it is index 0.
                list.Add(new QuestionModel
                {
                    Id = 33,
                    CategoryString = "ParksQuestions",
                    Question = "Which one is not one of the 12 Official Disney Princesses?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer is the first Name, as CorrectAnswer confirms.
                             Name = "Elsa"
                         },
                         new Choice
                         {
                             Name = "Pocahontas"
                         },
                         new Choice
                         {
                             Name = "Mulan"
                         },
                         new Choice
                         {
                             Name = "Moana"
                         }
                    },
                    CorrectAnswer = "Elsa",
                });

                // Id 34 is the only true-or-false entry that lists False before True, so its
                // answer, False, is at index 0. Its clarification begins with a lowercase letter.
                list.Add(new QuestionModel
                {
                    Id = 34,
                    CategoryString = "ParksQuestions",
                    Question = "True or False in the Magic Kingdom “The Enchanted Tiki Room” is located in Frontierland?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // False comes first here, unlike every other two-choice entry.
                             Name = "False"
                         },
                         new Choice
                         {
                             Name = "True"
                         }
                    },
                    CorrectAnswer = "False",
                    CorrectAnswerClarification = "it is located in Adventureland"
                });

                // Id 35's prompt includes a decimal measurement as plain text, and the answer is
                // at index 0.
                list.Add(new QuestionModel
                {
                    Id = 35,
                    CategoryString = "ParksQuestions",
                    Question = "Which of these mountain attractions reaches a height of 199.5 feet?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer is the first Name.
                             Name = "Expedition Everest"
                         },
                         new Choice
                         {
                             Name = "Splash Mountain"
                         },
                         new Choice
                         {
                             Name = "Big Thunder Mountain Railroad"
                         },
                         new Choice
                         {
                             Name = "Space Mountain"
                         }
                    },
                    CorrectAnswer = "Expedition Everest",
                });

                // Id 36 goes back to the park order used by Ids 1 to 9, with the answer at index
                // 0.
                list.Add(new QuestionModel
                {
                    Id = 36,
                    CategoryString = "ParksQuestions",
                    Question = "Which of Disney World’s 4 theme parks opened first?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The same first Name as in the image entries.
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         }
                    },
                    CorrectAnswer = "Magic Kingdom",
                });

                // Id 37 is phrased in the negative again. The answer is the one choice outside the
                // named section, at the last index, 3.
                list.Add(new QuestionModel
                {
                    Id = 37,
                    CategoryString = "ParksQuestions",
                    Question = "Which of these rides are NOT in the Tomorrowland section of the Magic Kingdom?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The first of three choices that are not the answer. The answer is
                             // the fourth Name.
                             Name = "Astro Obiter"
                         },
                         new Choice
                         {
                             Name = "Buzz Lightyear’s Space Ranger Spin"
                         },
                         new Choice
                         {
                             Name = "Space Mountain"
                         },
                         new Choice
                         {
                             Name = "Peter Pan’s Flight"
                         }
                    },
                    CorrectAnswer = "Peter Pan’s Flight"
                });

                // Id 38 is a true-or-false entry with answer True at index 0. Its prompt ends
                // without a question mark.
                list.Add(new QuestionModel
                {
                    Id = 38,
                    CategoryString = "ParksQuestions",
                    Question = "True or False Toni’s Town Square Restaurant, located in the Magic Kingdom, is themed after the movie Lady and the Tramp",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // Standard True then False order.
                             Name = "True"
                         },
                         new Choice
                         {
                             Name = "False"
                         }
                    },
                    CorrectAnswer = "True",
                });

                // Id 39 lists a different park name first than Ids 1 to 9 do. The answer is at
                // index 0.
                list.Add(new QuestionModel
                {
                    Id = 39,
                    CategoryString = "ParksQuestions",
                    Question = "At what Disney World park can you ride “Mission Space”?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // The answer is the first Name, repeated by CorrectAnswer.
                             Name = "Epcot"
                         },
                         new Choice
                         {
                             Name = "Magic Kingdom"
                         },
                         new Choice
                         {
                             Name = "Hollywood Studios"
                         },
                         new Choice
                         {
                             Name = "Animal Kingdom"
                         }
                    },
                    CorrectAnswer = "Epcot",
                });

                // Id 40 is the final entry, with four ride names and the answer at index 0.
                list.Add(new QuestionModel
                {
                    Id = 40,
                    CategoryString = "ParksQuestions",
                    Question = "Which of these rides is located in Disney’s Hollywood Studios?",
                    Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                    {
                         new Choice
                         {
                             // CorrectAnswer repeats this first Name, typographic apostrophe
                             // included.
                             Name = "Mickey and Minnie’s Runaway Railway"
                         },
                         new Choice
                         {
                             Name = "Carousel of Progress"
                         },
                         new Choice
                         {
                             Name = "Dinosaur"
                         },
                         new Choice
                         {
                             Name = "Kali River Rapids "
                         }
                    },
                    CorrectAnswer = "Mickey and Minnie’s Runaway Railway"
                });

                // Returns the newly built list directly. The getter keeps no reference to it, so
                // the caller alone holds this list and its forty questions, and changes made there
                // stay local to that result.
                return list;
            }
        }
    }
}
