/*
 * Base reference to a farm object by name, Guid and type; extended by DatabaseRef and
 * WebApplicationRef.
 */
using Ralmeno.Common;
using System;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;

namespace Ralmeno.Sms
{
    public class FarmObjectRef
    {
        public string Name;

        public Guid Id;

        public string Type;
    }
}
