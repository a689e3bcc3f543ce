/*
 * Numeric codes for object kinds, from web application and site down to folders and list or
 * document items.
 */
using System;

namespace Ralmeno.Replicator.EventHandler
{
    internal enum SharePointType
    {
        WebApplication = 2,
        Site = 100,
        Web = 200,
        List = 300,
        DocList = 301,
        Folder = 400,
        DocumentItem = 500,
        ListItem = 510,
    }
}
