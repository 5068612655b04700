// Stand-in for Microsoft.Toolkit.Parsers.SchemaBase (Microsoft.Toolkit.Parsers), which the registry does not serve.
namespace Microsoft.Toolkit.Parsers
{
    public abstract class SchemaBase
    {
        /// <summary>The item's own identifier (RSS guid, Atom id, else its link).</summary>
        public string InternalID { get; set; }
    }
}
