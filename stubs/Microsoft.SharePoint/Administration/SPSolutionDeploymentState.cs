// Stand-in for Microsoft.SharePoint.Administration.SPSolutionDeploymentState, the deployment state of
// a solution. The farm wrappers only hold a value of it; none of its members is named.
namespace Microsoft.SharePoint.Administration
{
    public enum SPSolutionDeploymentState
    {
    }
}
