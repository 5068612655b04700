/*
 * Holds one fun-fact sentence as a settable string.
 */
namespace Shared.Models.Trivia.Facts.Models
{
    public class FunFactModel
    {
        public string Fact { get; set; }
    }
}
