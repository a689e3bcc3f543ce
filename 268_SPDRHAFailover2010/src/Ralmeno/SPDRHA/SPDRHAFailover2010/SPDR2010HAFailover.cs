/*
 * Holds only a log instance that all users of this class share.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDRHAFailover2010
{
    public class SPDR2010HAFailover
    {
        static EvtaBex mLog = EvtaBex.GetInstance();
    }
}
