/*
 * A serializable map from GUID to WebHandlerNode, with static tables converting between
 * SPEventReceiverType and an int index.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class WebHandlerImage
    {
        public Dictionary<Guid, WebHandlerNode> Image
        {
            get;
        }

        /// <summary>
        /// Static fields belong to no instance, so serializing a WebHandlerImage leaves these
        /// tables out.
        /// </summary>
        public static Dictionary<SPEventReceiverType, int> NameIndexRelation;

        public static SPEventReceiverType[] IndexNameRelation;

        private Dictionary<Guid, WebHandlerNode> mImage;
    }
}
