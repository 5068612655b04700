/*
 * Adds nothing to TopBaseModel; it only gives these score entries a distinct type.
 */
namespace Shared.Models.Trivia
{
    public class TopSpeedMovies: TopBaseModel
    {
    }
}
