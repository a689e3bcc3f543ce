/*
 * Defines a read-only search result record and ten comparers, an ascending and a descending one
 * each for title, author, last-modified, size and location. Every comparer returns exactly -1, 0
 * or 1. The string comparers call String.Compare, up to twice per call, on the chosen property.
 * Each descending comparer uses the same tests with the inequality flipped, so it gives the
 * reverse of its ascending partner. None of them checks the items themselves for null.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2010
{
    #region AveSearchResultItem
    /// <summary>
    /// Every property only returns its field, so a result's values cannot be changed through this
    /// type.
    /// </summary>
    class AveSearchResultItem
    {
        #region Fields
        private string name;

        private string author;

        private int size;

        private string fullPath;

        /// <summary>
        /// Kept as text, so LastModifedComparerAsc and LastModifedComparerDes order it by string
        /// comparison. That follows time only when the text's format sorts the same way as the
        /// values, for example a fixed-width, largest-unit-first layout.
        /// </summary>
        private string lastModified;

        private string siteURL;

        private string summary;

        /// <summary>
        /// A string rather than a bool, so no comparer or test here reads it as a flag.
        /// </summary>
        private string isDocument;

        private string sharePointType;

        private string farmName;
        #endregion

        #region Public Properties
        public string Name
        {
            get { return name; }
        }

        public string Author
        {
            get { return author; }
        }

        public int Size
        {
            get { return size; }
        }

        public string FullPath
        {
            get { return fullPath; }
        }

        public string LastModified
        {
            get { return lastModified; }
        }

        public string SiteURL
        {
            get { return siteURL; }
        }

        public string Summary
        {
            get { return summary; }
        }

        public string IsDocument
        {
            get { return isDocument; }
        }

        public string SharePointType
        {
            get { return sharePointType; }
        }

        public string FarmName
        {
            get { return farmName; }
        }
        #endregion
    }
    #endregion

    #region Comparer
    /// <summary>
    /// Returns 1 when x's name is greater, 0 when equal, else -1. String.Compare is
    /// culture-sensitive and puts a null name before any other. x and y must not be null.
    /// </summary>
    class titleComparerAsc : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// For names "apple" and "banana", String.Compare is negative, so the result is -1 and
        /// "apple" comes first. For equal names, the first test passes and the second returns 0.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.Name, y.Name) >= 0)
            {
                return String.Compare(x.Name, y.Name) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Mirror of titleComparerAsc: returns 1 when x's name is less, so greater names come first.
    /// </summary>
    class titleComparerDes : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// For "apple" and "banana" the test passes and the names differ, so the result is 1 and
        /// "banana" is placed first.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.Name, y.Name) <= 0)
            {
                return String.Compare(x.Name, y.Name) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Same scheme as titleComparerAsc, applied to Author.
    /// </summary>
    class AuthorComparerAsc : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// A null author compares below any non-null author, so such items come first.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.Author, y.Author) >= 0)
            {
                return String.Compare(x.Author, y.Author) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reverse of AuthorComparerAsc: greater authors come first, and a null author goes last.
    /// </summary>
    class AuthorComparerDes : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.Author, y.Author) <= 0)
            {
                return String.Compare(x.Author, y.Author) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Ascending by the LastModified text.
    /// </summary>
    class LastModifedComparerAsc : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// Two equal strings return 0, whatever their format.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.LastModified, y.LastModified) >= 0)
            {
                return String.Compare(x.LastModified, y.LastModified) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reverse of LastModifedComparerAsc: the greater string comes first.
    /// </summary>
    class LastModifedComparerDes : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.LastModified, y.LastModified) <= 0)
            {
                return String.Compare(x.LastModified, y.LastModified) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Numeric order on Size; equal sizes return 0.
    /// </summary>
    class SizeComparerAsc : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// For sizes 10 and 3, 10 &gt;= 3 and they differ, so the result is 1 and 3 is placed
        /// first. For sizes 5 and 5 the result is 0.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (x.Size >= y.Size)
            {
                return x.Size == y.Size ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Returns 1 when x.Size is less, so larger sizes come first.
    /// </summary>
    class SizeComparerDes : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// For sizes 3 and 10, 3 &lt;= 10 and they differ, so the result is 1 and 10 is placed
        /// first.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (x.Size <= y.Size)
            {
                return x.Size == y.Size ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Ascending by FullPath, so items that share a path prefix sort next to each other. For
    /// example, "/sites/a/doc1" and "/sites/a/doc2" both come before "/sites/b/doc1".
    /// </summary>
    class LocationComparerAsc : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// A null FullPath sorts before any other path.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.FullPath, y.FullPath) >= 0)
            {
                return String.Compare(x.FullPath, y.FullPath) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reverse of LocationComparerAsc: greater paths come first.
    /// </summary>
    class LocationComparerDes : IComparer<AveSearchResultItem>
    {
        #region IComparer<AveSearchResultItem> Members

        /// <summary>
        /// For "/sites/a" and "/sites/b" the result is 1, so "/sites/b" is placed first.
        /// </summary>
        int IComparer<AveSearchResultItem>.Compare(AveSearchResultItem x, AveSearchResultItem y)
        {
            if (String.Compare(x.FullPath, y.FullPath) <= 0)
            {
                return String.Compare(x.FullPath, y.FullPath) == 0 ? 0 : 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
    #endregion
}
