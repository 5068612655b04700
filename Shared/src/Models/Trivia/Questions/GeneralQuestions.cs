/*
 * Supplies a fixed set of three multiple-choice trivia questions, each with four choices and a
 * CorrectAnswer string equal to one choice's Name. The getter builds new QuestionModel and Choice
 * objects on every read. Changes a caller makes to the returned list or its questions therefore
 * never carry over to later reads.
 */
using System.Collections.Generic;

namespace Shared.Models.Trivia.Questions
{
	public class GeneralQuestions
	{
		public static List<QuestionModel> QuestionList
		{
			get
			{
				// Each access allocates the whole list again, so a caller that reads QuestionList
				// repeatedly, such as inside a loop, should keep one result.
				return new List<QuestionModel>
				{
					new QuestionModel
					{
                        Question = "What was the first Walt Disney Studios full-length feature film, debuting in 1937?",
                        Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
						{
                            new Choice
                            {
                                // This is the correct choice, and CorrectAnswer below repeats its
                                // text exactly; changing one without the other leaves the question
                                // with no choice matching its answer.
                                Name = "Snow White and the Seven Dwarfs",
							},
							new Choice
							{
								Name = "Cinderella",
							},
							new Choice
							{
								Name = "Toy Story",
							},
							new Choice
							{
								Name = "Lion King",
							},
						},
                        CorrectAnswer = "Snow White and the Seven Dwarfs",
					},
					new QuestionModel
					{
                        Question = "Mickey Mouse might be Walt Disney’s most well-known character, but who was his first creation?",
                        Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
                        {
                            new Choice
                            {
                                // Here the correct choice comes last, so its position varies
                                // between questions and only the matching CorrectAnswer text marks
                                // it.
                                Name = "Mickey",
                            },
                            new Choice
                            {
                                Name = "Lux",
                            },
                            new Choice
                            {
                                Name = "Mortamer Mouse",
                            },
                            new Choice
                            {
                                Name = "Oswald the Lucky Rabbit",
                            },
                        },
                        CorrectAnswer = "Oswald the Lucky Rabbit",
					},
					new QuestionModel
					{
						Question = "What does Epcot stand for?",
						Choices = new System.Collections.ObjectModel.ObservableCollection<Choice>
						{
							new Choice
							{
								Name = "Experimental Prototype Community of Tomorrow",
							},
							new Choice
							{
								Name = "Environmental Prototype City of Tomorrow",
							},
							new Choice
							{
								Name = "Entertainment Park Of Countries Together",
							},
							new Choice
							{
								Name = "Experimental Park Of Culture and Technology",
							},
						},
						CorrectAnswer = "Experimental Prototype Community of Tomorrow",
					},
				};
			}
		}
	}
}
