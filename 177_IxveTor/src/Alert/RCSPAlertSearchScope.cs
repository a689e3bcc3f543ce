using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Microsoft.SharePoint;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace IxveTor.Alert
{
    /// <summary>
    /// SiteIds, WebIds and ListIds are public fields with no initializer, so each is null until a
    /// caller assigns a list.
    /// </summary>
    public class RCSPAlertSearchScope
    {
        #region Public Fields
        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>A <see cref="string"/> object.</value>
        public string ConnectionString;

        /// <summary>
        /// Gets or sets the site IDs.
        /// </summary>
        /// <value>A <see cref="List{Guid}"/> object.</value>
        public List<Guid> SiteIds;

        /// <summary>
        /// Gets or sets the web IDs.
        /// </summary>
        /// <value>A <see cref="List{Guid}"/> object.</value>
        public List<Guid> WebIds;

        /// <summary>
        /// Gets or sets the list IDs.
        /// </summary>
        /// <value>A <see cref="List{Guid}"/> object.</value>
        public List<Guid> ListIds;

        /// <summary>
        /// Holds the search scope filter.
        /// </summary>
        /// <value>A <see cref="StringBuilder"/> object.</value>
        private StringBuilder mScopeFilter;

        /// <summary>
        /// Each read builds a new string from the builder's current content. mScopeFilter has no
        /// initializer, so this getter throws NullReferenceException until the builder is created.
        /// </summary>
        public string ScopeFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mScopeFilter.ToString(); }
        }

        #endregion
    }
}
