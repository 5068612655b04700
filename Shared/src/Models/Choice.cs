/*
 * Holds one named option as a single settable string.
 */
namespace Shared.Models
{
    public class Choice
    {
        public string Name { get; set; }
    }
}
