/*
 * Holds one row of place, name and score, each as a string.
 */
namespace Shared.Pages.TriviaPages
{
    public class TopScoresFormatted
    {
        public string Place { get; set; }
        public string Name { get; set; }
        public string Score { get; set; }
    }
}
