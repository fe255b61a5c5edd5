namespace Evrerex.Connectors.Entities
{
    /// <summary>
    /// A folder of a connector's tree, passed to the tree view's selection handlers.
    /// </summary>
    public class Folder
    {
    }
}
