using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Serializable, so every field type added here must be serializable too.
    /// </summary>
    [Serializable]
    public class SmallJobIndex
    {
        /// <summary>
        /// Guid fields hold Guid.Empty until assigned. String paths and trees hold null.
        /// </summary>
        public Guid ID;
        public string PlanId;
        public string JobId;
        public string MappingId;

        /// <summary>
        /// Primary and secondary fields mirror each other: site path, web path, web name and web
        /// ID.
        /// </summary>
        public string PrimarySiteFullPath;
        public string PrimaryWebFullPath;
        public string PrimaryWebName;
        /// <summary>
        /// Primary object of ID
        /// </summary>
        public Guid PrimaryWebID;

        public string SecondarySiteFullPath;
        public string SecondaryWebFullPath;
        public string SecondaryWebName;
        /// <summary>
        /// The second object of ID
        /// </summary>
        public Guid SecondaryWebID;

        /// <summary>
        /// Successfully written tree structure
        /// </summary>
        public string PrimaryTree;
        public string SecondaryTree;

        /// <summary>
        /// Wrong tree structure
        /// </summary>
        public byte[] SecondaryErrTree;
        /// <summary>
        /// The error trees are byte arrays, while the success trees above are strings.
        /// </summary>
        public byte[] PrimaryErrTree;

        //ID of the preceding Web job (possibly the parent Web); its folder cache is cleared when the Web returns failure
        public Guid PrecedingWebJobID;

        /// <summary>
        /// Web job category (ordinary type, more easily a new sub-Web, Web-based job depends on)
        /// </summary>
        public SmallJobType JobType;

        /// <summary>
        /// Small backup integrity jobs type
        /// </summary>
        public DiscoverIntegrityType IntegrityType;

        /// <summary>
        /// This is a soft job to mark whether an external operation, it should end as soon as possible public static file Copy
        /// Though this object is not semaphore application-related, but it also eventually depends on field set in the future to Transaction this type marked
        /// </summary>
        public WorkStatus RunningType;

        //Current Web DetailList total object
        public int TotalDetailListNumber = 0;

        //When this value is changed in the Primary to the database, the root node of the Web situation update this mark.
        public bool isRootWebToSubWeb;
    }
}
