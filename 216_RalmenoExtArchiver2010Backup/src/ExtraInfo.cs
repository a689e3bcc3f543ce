/*
 * Item extra data in private fields: id, version, crawl time, author, and dates, three of them as
 * long values in a Java format.
 */
using System;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class ExtraInfo
    {
        Guid ItemId;
        long ItemVersion;

        DateTime CrawlTime;
        long LastModifyTimeJavaFormat;
        long CreateTimeJavaFormat;
        string Author;
        long CreatedTimeJavaFormat;
        DateTime JavaData;
    }
}
