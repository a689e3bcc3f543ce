using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using Ralmeno.Common;
using System.IO;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
	/// ArchiveReader 读取jobdir/{job id}_{job flag}.log.chk文件，
    /// 在实时归档使用
	/// </summary>
    /// <remarks>
    /// 文件格式：
    /// Y/F\t+MoreFlag\t+Name\t+Level\t+TimeLocation
    /// 
    /// 注：9-读取对象
    /// Name--对象名
    /// Level--对象级别
    /// Time--被修改时间
    /// </remarks>
    public class ArchiveReader : IEnumerable<ArchiveItemData>, System.Collections.IEnumerable, IEnumerator<ArchiveItemData>, IDisposable, System.Collections.IEnumerator
    {
        /// <summary>
        /// Log
        /// </summary>
        public static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        private StreamReader mReader;
        private string mPath;
 
        private ArchiveItemData mCurrentObject;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="path">/path/{jobid}_{jobFlag}.log.sorted</param>
        public ArchiveReader(string path)
        {
			// The file is opened at once by Reset, so a missing or locked path throws from the
			// constructor.
			mPath = path;
			Reset();

        }

        #region IDisposable 成员

        /// <summary>
        /// dispose the reader
        /// </summary>
        public void Dispose()
        {
			if (mReader != null)
			{
				mReader.Close();
				mReader = null;
			}
		}

        #endregion

        #region IEnumerator<ArchiveItemData> 成员

        /// <summary>
        /// reset the reader
        /// </summary>
        public void Reset()
        {
			// Closes any open stream, then reopens the file from the start. GetEnumerator calls it
			// after Dispose, because MoveNext uses mReader without a null check.
			Dispose();

			mReader = new StreamReader(mPath);

		}

        /// <summary>
        /// Returns this same object, not a fresh enumerator. Two loops share one read position, and
        /// foreach disposes it at the end, which closes the file; the next loop opens it again.
        /// </summary>
        IEnumerator<ArchiveItemData> IEnumerable<ArchiveItemData>.GetEnumerator()
        {
            if (mReader == null)
                Reset();
            return this;
        }

		/// <summary>
		/// enumerate all the archive items
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			if (mReader == null)
				Reset();
			return this;
		}

        /// <summary>
        /// get next object from sorted list
        /// </summary>
        /// <remarks>
        /// every object contains a bool property to explain whether the item is added to an excluded list or not
        /// </remarks>
        ArchiveItemData IEnumerator<ArchiveItemData>.Current
        {
            get { return mCurrentObject; }
        }

        /// <summary>
        /// get next object from sorted list
        /// </summary>
        /// <remarks>
        /// every object contains a bool property to explain whether the item is added to an excluded list or not
        /// </remarks>
        object System.Collections.IEnumerator.Current
        {
            get { return mCurrentObject; }
        }

		/// <summary>
		/// enumerate all the AveItemInfo of Sharepoint object
		/// </summary>
		public System.Collections.IEnumerable GetAllItems()
		{
			return this;
		}

        /// <summary>
        /// 读取下一条目录 (IEnumerator)
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
			// Returns false at end of file. It also returns false on the first line that fails to
			// parse, so the enumeration stops there instead of skipping that line.
			string line=mReader.ReadLine();
            if (line == null)
                return false;

			ParseLine(line);
			
			// down level to simple object
			return mCurrentObject != null;
		}
		
		private void ParseLine(string line)
		{
			try
			{
				// One ArchiveItemData is reused for every line. A Current kept from an earlier
				// step is overwritten, and fields not set by this line keep their earlier values.
				if (mCurrentObject == null)
					mCurrentObject = new ArchiveItemData();
				
				int begin=2; // begin of the string
				int i=2; // index to the line
				if (line[0] != 'Y' && line[0] != 'F')
					throw new Exception("line[0] is not 'Y' or 'F': " + line[0]);

				// count the tab	
				while (line[i] == '\t')
					i++;

                // The level is the count of tabs after the two flag chars. Example:
                // "Y1\t\t\tDocs\t{guid}\t1234\t" has three tabs, so level 3 (Web), name "Docs",
                // time 1234.
                mCurrentObject.Level = i - begin;
				switch (mCurrentObject.Level)
				{
					// At level 0 the rest of the line is the name. No flag, id or time is read, so
					// those fields keep the values from the previous line.
					case 0:
						mCurrentObject.Name = line.Substring(i);
                        mCurrentObject.Type = ArchiveItemTypeEnum.Agent;
						return;
					case 1:
                        mCurrentObject.Type = ArchiveItemTypeEnum.WebApplication;
						break;
					case 2:
                        mCurrentObject.Type = ArchiveItemTypeEnum.Site;
						break;
					case 3:
                        mCurrentObject.Type = ArchiveItemTypeEnum.Web;
						break;
					case 4:
						// At level 4 the first char picks list (Y) or folder (F). Every level of 5
						// and above is a folder.
						if(line[0] == 'Y') // list
							mCurrentObject.Type = ArchiveItemTypeEnum.List;
						else if(line[0] == 'F') // 5, folder
							mCurrentObject.Type = ArchiveItemTypeEnum.Folder;
                        else
                        { }
                        break;
					default: // folder
                        mCurrentObject.Type = ArchiveItemTypeEnum.Folder;
						break;
				}

                // A second char of '1' means select all. '3' turns off processing of items under
                // the folder. Any other char leaves select-all false and processing on.
                if (line[1] == '1')
                    mCurrentObject.IsSelectAll = true;
                else
                    mCurrentObject.IsSelectAll = false;

                if (line[1] == '3')
                    mCurrentObject.NeedProcessItemUnderFolder = false;
                else
                    mCurrentObject.NeedProcessItemUnderFolder = true;

				// read other fields
				begin=i;
                // Each field, including the last (the time), must end with a tab. A missing tab
                // runs past the end of the line and is caught as a parse failure.
                while (line[i] != '\t')
					i++;
                mCurrentObject.Name = line.Substring(begin, i - begin);

                begin = ++i;
                while (line[i] != '\t')
					i++;
                // A malformed id throws a FormatException here, which ends up in the catch below.
                mCurrentObject.Id = new Guid(line.Substring(begin, i - begin));

				begin = ++i;
				while (line[i] != '\t')
					i++;
                mCurrentObject.Time = Convert.ToInt64(line.Substring(begin, i - begin));
			}
			catch (Exception e)
			{
				// Nulls the current item, so MoveNext returns false and reading stops at this
				// line.
				mLog.Log(JallaZa.Error, "AR07eReader00158" /*"备份时读sorted文件: {0}"*/, e.ToString() );
                mCurrentObject = null;
			}
		}

        #endregion
	}
}
