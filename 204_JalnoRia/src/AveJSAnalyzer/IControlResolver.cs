using System.Web.UI;

namespace AveJSAnalyzer
{
    /// <summary>Finds a control by its id for a client callback.</summary>
    public interface IControlResolver
    {
        Control ResolveControl(string controlId);
    }
}
