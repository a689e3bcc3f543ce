/*
 * Names four kinds of property value with explicit numbers from 0 to 3, so a stored number keeps
 * its meaning even if the members are reordered.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public enum PropertyType
    {
        Numeric = 0,
        Text = 1,
        Boolean = 2,
        DateTime = 3,
    }
}
