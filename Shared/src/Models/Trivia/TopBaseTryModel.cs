/*
 * Declares five types deriving from TopBaseModel that add nothing but an empty public constructor,
 * so they differ only by type.
 */
namespace Shared.Models.Trivia
{
	public class TopSpeedParks : TopBaseModel
	{
		public TopSpeedParks()
		{
		}
	}


	public class TopSpeedAll : TopBaseModel
	{
		public TopSpeedAll()
		{
		}
	}

	public class TopHowManyMovies : TopBaseModel
	{
		public TopHowManyMovies()
		{
		}
	}

	public class TopHowManyParks : TopBaseModel
	{
		public TopHowManyParks()
		{
		}
	}

	public class TopHowManyAll : TopBaseModel
	{
		public TopHowManyAll()
		{
		}
	}
}
