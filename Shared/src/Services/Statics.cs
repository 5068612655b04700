namespace Shared.Services
{
    /// <summary>
    /// Holder for shared static members, imported with "using static" by the beta unlock view. It
    /// has no members yet.
    /// </summary>
    public static class Statics
    {
    }
}
