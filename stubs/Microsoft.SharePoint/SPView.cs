// Stand-in for Microsoft.SharePoint.SPView and SPViewCollection: the views of a list, each with the
// internal names of the fields it shows. The farm file names no views, so a list's collection is empty.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public class SPView
    {
        public SPView()
        {
            ID = Guid.NewGuid();
            Type = "HTML";
        }

        public Guid ID { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
        public string StyleID { get; set; }
        public string BaseViewID { get; set; }
        /// <summary>The view's CAML query.</summary>
        public string Query { get; set; }
        internal readonly List<string> viewFields = new List<string>();

        public string ServerRelativeUrl { get; internal set; }

        public IEnumerable<string> ViewFields
        {
            get { return viewFields; }
        }
    }

    public class SPViewCollection : SPBaseCollection<SPView>
    {
        internal SPViewCollection(Func<IEnumerable<SPView>> source) : base(source)
        {
        }
    }
}
