/*
 * Four link kinds; none is 0, so an unassigned LinkType field or default(LinkType) reads as none.
 */
namespace Ralmeno.AgentSP2007
{
    public enum LinkType
    {
        none,

        data_field,

        link_field,

        list_description
    }
}
