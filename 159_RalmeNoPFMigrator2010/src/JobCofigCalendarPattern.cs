/*
 * Four classes, one for each recurrence frequency, hold a calendar recurrence pattern in two
 * forms. Private fields keep each part as raw bytes, while getter-only properties expose typed
 * values such as CalendarPatternType, DateTime, CalendarEndType and ulong. The classes share a
 * common set of fields and differ in the pattern-specific part: Daily has none, Weekly exposes it
 * as a list of DayInWeek, Monthly as a ulong array and Yearly as a single ulong. Only Monthly and
 * Yearly expose FirstDateTime, as an int. Period, OccurrenceCount and the two time offsets are
 * unsigned, so none of them can be negative.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Daily pattern. Unlike the other three classes it has no pattern-specific bytes and no
    /// FirstDateTime property.
    /// </summary>
    public class Daily
    {
        /// <summary>
        /// Raw bytes of the first reader and writer version; a second pair, mReaderVersion2 and
        /// mWriterVersion2, comes near the end of the field list.
        /// </summary>
        private byte[] mReaderVersion;
        private byte[] mWriterVersion;
        /// <summary>
        /// RecurFrequency and PatternType are stored as separate byte arrays, but both are exposed
        /// with the same enum type, CalendarPatternType.
        /// </summary>
        private byte[] mRecurFrequency;
        private byte[] mPatternType;
        private byte[] mCalendarType;
        private byte[] mFirstDateTime;
        private byte[] mPeriod;
        private byte[] mSlidingFlag;
        /// <summary>
        /// The end type is exposed as CalendarEndType, one of ToSomeday, EndAfterNTimes or
        /// NeverEnd, and the occurrence count is kept next to it.
        /// </summary>
        private byte[] mEndType;
        private byte[] mOccurrenceCount;
        private byte[] mFirstDOW;
        /// <summary>
        /// Each set of exceptions is stored twice: as a count in raw bytes and as a list with one
        /// byte array per entry, so the count and the list length are separate values.
        /// </summary>
        private byte[] mDeletedInstanceCount;
        private List<byte[]> mDeletedInstance;
        private byte[] mModifiedInstanceCount;
        private List<byte[]> mModifiedInstance;
        /// <summary>
        /// The start and end dates are raw bytes here, but the StartDate and EndDate properties
        /// expose them as DateTime.
        /// </summary>
        private byte[] mStartDate;
        private byte[] mEndDate;
        private byte[] mReaderVersion2;
        private byte[] mWriterVersion2;
        private byte[] mStartTimeOffset;
        private byte[] mEndTimeOffset;
        /// <summary>
        /// A getter with no setter, so only a constructor or initializer can give it a value, and
        /// callers cannot replace it.
        /// </summary>
        public CalendarPatternType RecurFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime EndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarPatternType PatternType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong Period
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarEndType EndType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong OccurrenceCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// The time offsets are ulong, so a negative offset cannot be represented.
        /// </summary>
        public ulong StartTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong EndTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
    /// <summary>
    /// Weekly pattern. It adds the pattern-specific bytes, exposed as a list of DayInWeek so more
    /// than one weekday can be held at once.
    /// </summary>
    public class Weekly
    {
        private byte[] mReaderVersion;
        private byte[] mWriterVersion;
        private byte[] mRecurFrequency;
        private byte[] mPatternType;
        private byte[] mCalendarType;
        private byte[] mFirstDateTime;
        private byte[] mPeriod;
        private byte[] mSlidingFlag;
        /// <summary>
        /// The field that Daily lacks; its typed counterpart is the PatternTypeSpecific property.
        /// </summary>
        private byte[] mPatternTypeSpecific;
        private byte[] mEndType;
        private byte[] mOccurrenceCount;
        private byte[] mFirstDOW;
        private byte[] mDeletedInstanceCount;
        private List<byte[]> mDeletedInstance;
        private byte[] mModifiedInstanceCount;
        private List<byte[]> mModifiedInstance;
        private byte[] mStartDate;
        private byte[] mEndDate;
        private byte[] mReaderVersion2;
        private byte[] mWriterVersion2;
        private byte[] mStartTimeOffset;
        private byte[] mEndTimeOffset;
        public CalendarPatternType RecurFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime EndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarPatternType PatternType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong Period
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarEndType EndType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong OccurrenceCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// DayInWeek numbers Sun as 0 through Sat as 6, so the list starts its week on Sunday.
        /// </summary>
        public List<DayInWeek> PatternTypeSpecific
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong StartTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong EndTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
    /// <summary>
    /// Monthly pattern. It has the same fields as Weekly, but the pattern-specific value is an
    /// array of ulong, and FirstDateTime is exposed as an int.
    /// </summary>
    public class Monthly
    {
        private byte[] mReaderVersion;
        private byte[] mWriterVersion;
        private byte[] mRecurFrequency;
        private byte[] mPatternType;
        private byte[] mCalendarType;
        private byte[] mFirstDateTime;
        private byte[] mPeriod;
        private byte[] mSlidingFlag;
        private byte[] mPatternTypeSpecific;
        private byte[] mEndType;
        private byte[] mOccurrenceCount;
        private byte[] mFirstDOW;
        private byte[] mDeletedInstanceCount;
        private List<byte[]> mDeletedInstance;
        private byte[] mModifiedInstanceCount;
        private List<byte[]> mModifiedInstance;
        private byte[] mStartDate;
        private byte[] mEndDate;
        private byte[] mReaderVersion2;
        private byte[] mWriterVersion2;
        private byte[] mStartTimeOffset;
        private byte[] mEndTimeOffset;
        public CalendarPatternType RecurFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime EndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarPatternType PatternType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong Period
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarEndType EndType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong OccurrenceCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// An array rather than a single value, so the monthly pattern-specific part can hold more
        /// than one number.
        /// </summary>
        public ulong[] PatternTypeSpecific
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// Exposed as an int, while mFirstDateTime stays raw bytes; Daily and Weekly keep those
        /// bytes but have no property for them.
        /// </summary>
        public int FirstDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong StartTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong EndTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
    /// <summary>
    /// Yearly pattern. Its fields match Monthly's, except that the pattern-specific value is a
    /// single ulong.
    /// </summary>
    public class Yearly
    {
        private byte[] mReaderVersion;
        private byte[] mWriterVersion;
        private byte[] mRecurFrequency;
        private byte[] mPatternType;
        private byte[] mCalendarType;
        private byte[] mFirstDateTime;
        private byte[] mPeriod;
        private byte[] mSlidingFlag;
        private byte[] mPatternTypeSpecific;
        private byte[] mEndType;
        private byte[] mOccurrenceCount;
        private byte[] mFirstDOW;
        private byte[] mDeletedInstanceCount;
        private List<byte[]> mDeletedInstance;
        private byte[] mModifiedInstanceCount;
        private List<byte[]> mModifiedInstance;
        private byte[] mStartDate;
        private byte[] mEndDate;
        private byte[] mReaderVersion2;
        private byte[] mWriterVersion2;
        private byte[] mStartTimeOffset;
        private byte[] mEndTimeOffset;
        public CalendarPatternType RecurFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public DateTime EndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarPatternType PatternType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong Period
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public CalendarEndType EndType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong OccurrenceCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// A single ulong, where Monthly uses an array.
        /// </summary>
        public ulong PatternTypeSpecific
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public int FirstDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong StartTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ulong EndTimeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
