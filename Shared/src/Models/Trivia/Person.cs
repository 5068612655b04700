/*
 * Pairs a numeric person identifier with an optional name.
 */
namespace Shared.Models.Trivia
{
    public class Person
    {
        public int PersonId { get; set; }
        public string? Name { get; set; }
    }
}
