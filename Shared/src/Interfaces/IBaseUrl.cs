namespace Shared.Interfaces
{
    /// <summary>
    /// Platform base URL of the local HTML assets, used as HtmlWebViewSource.BaseUrl.
    /// </summary>
    public interface IBaseUrl
    {
        string Get();
    }
}
