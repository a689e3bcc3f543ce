/*
 * Node kinds of the backup tree; the numbers are written to XML by BackupTreeUtility and cast back
 * when read, so existing values must not change. Numbers are not contiguous: 26 to 29 are the 2010
 * services, then Lists is 32 and Webs 36.
 */
using System.Collections.Generic;

namespace Ralmeno.Sms
{
    public enum TypeIds
    {
        Unknown = -1,
        ConfigDatabase = 1,
        AdministrationService = 2,
        WebApplications =3,
        WebApplication = 4,
        SiteCollection = 5,
        Site= 6,
        Web = 7,
        List = 8,
        Folder = 9,
        Item = 10,
        Document = 11,
        Attachment = 12,
        DocumentVersion = 13,
        ContentService=14,
        SharedServiceAdministration=15,
        SharedServiceProvider=16,
        ContentDatabase=17,
        ContentDatabases=18,
        Solutions = 19,
        Features = 20,
        FarmServers = 21,
        FarmServer=22,
        Service=23,
        Library=24,
        ItemVersion=25,
        Lists=32,
        Webs=36,

        /* 2010 MOSS STS*/
        SearchService2010=26,
        ProfileSerivce2010=27,
        SearchSerivceApplication2010= 28,
        ProfileSerivceApplication2010 = 29
    }
}
