/*
 * The kinds of link; none is 0, which is the default for a new LinkData.
 */
namespace Ralmeno.AgentSP2007
{
    public enum LinkType { none, web_logo, data_field, link, list_description }
}
