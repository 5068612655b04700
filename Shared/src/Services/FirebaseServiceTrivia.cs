/*
 * Reads and writes trivia leaderboard scores and a list of persons in a Firebase Realtime Database
 * through one shared client. Each game mode and category pair has its own child node, named after
 * the matching model type. GetTopScores and AddTopScore pick that node with the same nested switch
 * and copy fields between TopBaseModel and the typed model. GetTopScoresByTimeFrameAsync builds on
 * GetTopScores by sorting, filtering by date and padding with placeholder rows. The person methods
 * scan the whole Persons node for a matching PersonId and then address the record by its database
 * key.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Shared.Enums;
using Shared.Models;
using Shared.Models.Trivia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Services
{
	public class FirebaseServiceTrivia
	{
		readonly FirebaseOptions firebaseOptions = new FirebaseOptions
		{
		};
		readonly FirebaseClient firebase = new FirebaseClient("https://trivia-scores.example/", null);

		/// <summary>
		/// Downloads every entry under the node for the given mode and category and converts each
		/// to a TopBaseModel, unsorted and unfiltered.
		/// </summary>
		public async Task<List<TopBaseModel>> GetTopScores(GameCategoryEnum gameCategory, GameModeEnum gameMode)
		{
			try
			{

				switch (gameMode)
				{


					case GameModeEnum.Speed:
						switch (gameCategory)
						{
							case GameCategoryEnum.Movies:
								return (await firebase
								  .Child(nameof(TopSpeedMovies))
								  .OnceAsync<TopSpeedMovies>())
								  .Select(item => new TopBaseModel
								  {
									  Name = item.Object.Name,
									  Score = item.Object.Score,
									  DateTicksUtc = item.Object.DateTicksUtc,
									  GameCategory = item.Object.GameCategory,
									  GameMode = item.Object.GameMode,
									  TimePlayed = item.Object.TimePlayed
								  }).ToList();

							case GameCategoryEnum.Parks:
								return (await firebase
								   .Child(nameof(TopSpeedParks))
								   .OnceAsync<TopSpeedParks>())
								   .Select(item => new TopBaseModel
								   {
									   Name = item.Object.Name,
									   Score = item.Object.Score,
									   DateTicksUtc = item.Object.DateTicksUtc,
									   GameCategory = item.Object.GameCategory,
									   GameMode = item.Object.GameMode,
									   TimePlayed = item.Object.TimePlayed
								   }).ToList();

							case GameCategoryEnum.AllCategories:
								return (await firebase
								   .Child(nameof(TopSpeedAll))
								   .OnceAsync<TopSpeedAll>())
								   .Select(item => new TopBaseModel
								   {
									   Name = item.Object.Name,
									   Score = item.Object.Score,
									   DateTicksUtc = item.Object.DateTicksUtc,
									   GameCategory = item.Object.GameCategory,
									   GameMode = item.Object.GameMode,
									   TimePlayed = item.Object.TimePlayed
								   }).ToList();

							default:
								break;
						}
						break;


					case GameModeEnum.HowMany:
						switch (gameCategory)
						{


							case GameCategoryEnum.Movies:
								return (await firebase
								  .Child(nameof(TopHowManyMovies))
								  .OnceAsync<TopHowManyMovies>())
								  .Select(item => new TopBaseModel
								  {
									  Name = item.Object.Name,
									  Score = item.Object.Score,
									  DateTicksUtc = item.Object.DateTicksUtc,
									  GameCategory = item.Object.GameCategory,
									  GameMode = item.Object.GameMode,
									  TimePlayed = item.Object.TimePlayed
								  }).ToList();



							case GameCategoryEnum.Parks:
								return (await firebase
								   .Child(nameof(TopHowManyParks))
								   .OnceAsync<TopHowManyParks>())
								   .Select(item => new TopBaseModel
								   {
									   Name = item.Object.Name,
									   Score = item.Object.Score,
									   DateTicksUtc = item.Object.DateTicksUtc,
									   GameCategory = item.Object.GameCategory,
									   GameMode = item.Object.GameMode,
									   TimePlayed = item.Object.TimePlayed
								   }).ToList();



							case GameCategoryEnum.AllCategories:
								return (await firebase
								   .Child(nameof(TopHowManyAll))
								   .OnceAsync<TopHowManyAll>())
								   .Select(item => new TopBaseModel
								   {
									   Name = item.Object.Name,
									   Score = item.Object.Score,
									   DateTicksUtc = item.Object.DateTicksUtc,
									   GameCategory = item.Object.GameCategory,
									   GameMode = item.Object.GameMode,
									   TimePlayed = item.Object.TimePlayed
								   }).ToList();


							default:
								break;
						}
						break;



					// Pairs without a node, such as the JustForFun mode, fall through to the empty
					// list below.
					default:
						break;
				}

			}
			catch (Exception)
			{

			}


			// Reached for unmatched mode or category pairs and after any caught exception; both
			// give an empty list.
			return new List<TopBaseModel>();


		}


		/// <summary>
		/// Appends the score under a new Firebase-generated key in the same node GetTopScores
		/// reads, so saving one score twice stores it twice. Unmatched pairs and exceptions end
		/// without a write.
		/// </summary>
		public async Task AddTopScore(TopBaseModel scoreToSave)
		{

			try
			{

				switch (scoreToSave.GameMode)
				{


					case GameModeEnum.Speed:

						switch (scoreToSave.GameCategory)
						{
							case GameCategoryEnum.Movies:
								await firebase
								.Child(nameof(TopSpeedMovies))
								.PostAsync(new TopSpeedMovies
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;

							case GameCategoryEnum.Parks:
								await firebase
								.Child(nameof(TopSpeedParks))
								.PostAsync(new TopSpeedParks
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;

							case GameCategoryEnum.AllCategories:
								await firebase
								.Child(nameof(TopSpeedAll))
								.PostAsync(new TopSpeedAll
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;

							default:
								break;
						}
						break;


					case GameModeEnum.HowMany:
						switch (scoreToSave.GameCategory)
						{


							case GameCategoryEnum.Movies:
								await firebase
								.Child(nameof(TopHowManyMovies))
								.PostAsync(new TopHowManyMovies
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;


							case GameCategoryEnum.Parks:
								await firebase
								.Child(nameof(TopHowManyParks))
								.PostAsync(new TopHowManyParks
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;


							case GameCategoryEnum.AllCategories:
								await firebase
								.Child(nameof(TopHowManyAll))
								.PostAsync(new TopHowManyAll
								{
									DateTicksUtc = scoreToSave.DateTicksUtc,
									Name = scoreToSave.Name,
									Score = scoreToSave.Score,
									GameMode = scoreToSave.GameMode,
									GameCategory = scoreToSave.GameCategory,
									TimePlayed = scoreToSave.TimePlayed
								});
								break;


							default:
								break;
						}
						break;



					default:
						break;
				}


			}
			catch (Exception)
			{

			}


		}


		/// <summary>
		/// Returns a ranked, date-limited leaderboard of at least numberOfScoresToReturn rows, or
		/// 10 rows when 0 is passed. A caller holding the full list can pass it as topScores to
		/// skip the read; its items are then changed in place.
		/// </summary>
		public async Task<List<TopBaseModel>> GetTopScoresByTimeFrameAsync(GameCategoryEnum gameCategory, GameModeEnum gameMode, TimeFrameEnum timeFrame, int numberOfScoresToReturn = 0, List<TopBaseModel> topScores = null)
		{
			try
			{

				// JustForFun has no stored scores, so it goes straight to padding from an empty
				// list.
				if (gameMode == GameModeEnum.JustForFun)
				{
					topScores = new List<TopBaseModel>();
				}
				else
				{
					if (topScores == null)
					{
						topScores = await GetTopScores(gameCategory, gameMode);
					}



					// A TimePlayed of 0 is overwritten with 555 on the item itself, so under the
					// ascending ThenBy below it ranks after tied scores with a shorter time.
					foreach (TopBaseModel item in topScores.Where(w => w.TimePlayed == 0))
					{
						item.TimePlayed = 555;
					}

					// Ranks by highest score, then lowest TimePlayed, then newest date; of two
					// scores of 8 with times 40 and 60, the 40 comes first.
					topScores = topScores.OrderByDescending(ob => ob.Score).ThenBy(tb => tb.TimePlayed).ThenByDescending(tbd => tbd.DateTicksUtc).ToList();



					// Stays at tick 0 for any unlisted time frame, so the filter below then keeps
					// every score.
					DateTime timeFrameTicks = new DateTime();



					switch (timeFrame)
					{
						case TimeFrameEnum.Week:
							timeFrameTicks = DateTime.UtcNow.Date.AddDays(-7);
							break;


						case TimeFrameEnum.Month:
							// Going back as many days as today's day of month lands on the last
							// day of the previous month at midnight; on day 15, 15 days back
							// reaches that day.
							timeFrameTicks = DateTime.UtcNow.Date.AddDays(-DateTime.UtcNow.Day);
							break;


						case TimeFrameEnum.AllTime:
							timeFrameTicks = DateTime.UtcNow.Date.AddYears(-10);
							break;


						default:
							break;
					}


					// Compares raw ticks, so DateTicksUtc must hold UTC DateTime.Ticks for the
					// cut-off to line up.
					topScores = topScores.Where(ts => ts.DateTicksUtc >= timeFrameTicks.Ticks).ToList();


					// Trimming runs before the default of 10 is set, so a request with 0 keeps
					// every match and pads only up to 10.
					if (numberOfScoresToReturn > 0)
					{
						topScores = topScores.Take(numberOfScoresToReturn).ToList();
					}
				}




				if (numberOfScoresToReturn == 0)
				{
					numberOfScoresToReturn = 10;
				}




				// Placeholders score 0, are named NoOneYet or JustForFun, are stamped now and are
				// always tagged Parks and Speed.
				while (topScores.Count < numberOfScoresToReturn)
				{
					var returnName = "NoOneYet";

					if (gameMode == GameModeEnum.JustForFun)
					{
						returnName = "JustForFun";
					}

					topScores.Add(new TopBaseModel { Name = returnName, GameCategory = Enums.GameCategoryEnum.Parks, GameMode = Enums.GameModeEnum.Speed, DateTicksUtc = DateTime.UtcNow.Ticks, Score = 0, TimePlayed = 0 });
				}


			}
			catch (Exception)
			{
				topScores = new List<TopBaseModel>();
			}

			return topScores;
		}


		/// <summary>
		/// Posts the question under the QuestionModel node with a generated key; unlike the score
		/// methods, exceptions reach the caller.
		/// </summary>
		public async Task AddNewUserTriviaQuestion(QuestionModel UserSubmittedTriviaQuestion)
		{

			try
			{
				await firebase
					.Child(nameof(QuestionModel))
					.PostAsync(UserSubmittedTriviaQuestion);
			}
			catch (Exception)
			{
				throw;
			}
		}


		/// <summary>
		/// Copies out only Name and PersonId, dropping the database keys; exceptions are not
		/// caught.
		/// </summary>
		public async Task<List<Person>> GetAllPersons()
		{
			return (await firebase
			  .Child("Persons")
			  .OnceAsync<Person>())
			  .Select(item => new Person
			  {
				  Name = item.Object.Name,
				  PersonId = item.Object.PersonId,
			  }).ToList();
		}


		/// <summary>
		/// Posts without checking for an existing PersonId, so one id can appear twice; the lookups
		/// below then act on the first match only.
		/// </summary>
		public async Task AddPerson(int personId, string name)
		{
			await firebase
			  .Child("Persons")
			  .PostAsync(new Person() { PersonId = personId, Name = name });
		}

		/// <summary>
		/// Returns the first person with this PersonId, or null when none exists.
		/// </summary>
		public async Task<Person> GetPerson(int personId)
		{
			var allPersons = await GetAllPersons();
			var personsFirebaseIdCollection = await firebase
			  .Child("Persons")
			  .OnceAsync<Person>();

			return allPersons.Where(a => a.PersonId == personId).FirstOrDefault();
		}

		/// <summary>
		/// The record's key is needed to address it, so the node is read first; PutAsync then
		/// replaces that child's whole content. An unknown id returns without writing.
		/// </summary>
		public async Task UpdatePerson(int personId, string name)
		{
			var toUpdatePerson = (await firebase
			  .Child("Persons")
			  .OnceAsync<Person>()).Where(a => a.Object.PersonId == personId).FirstOrDefault();

			if (toUpdatePerson == null)
				return;

			await firebase
			  .Child("Persons")
			  .Child(toUpdatePerson.Key)
			  .PutAsync(new Person() { PersonId = personId, Name = name });
		}

		/// <summary>
		/// Resolves the key of the first record with this PersonId and removes only that child; an
		/// unknown id does nothing.
		/// </summary>
		public async Task DeletePerson(int personId)
		{
			var toDeletePerson = (await firebase
			  .Child("Persons")
			  .OnceAsync<Person>()).Where(a => a.Object.PersonId == personId).FirstOrDefault();

			if (toDeletePerson == null)
				return;

			await firebase.Child("Persons").Child(toDeletePerson.Key).DeleteAsync();
		}






	}
}
