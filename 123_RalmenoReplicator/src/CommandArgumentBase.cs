/*
 * Abstract base for command-line arguments: each derived class implements Parse over the argument
 * array, and callers then read IsExist and IsError.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    abstract class CommandArgumentBase
    {
        public bool IsOptional
        {
            get;
        }

        public string Name
        {
            get;
        }

        public bool IsExist
        {
            get { return mIsExist; }
        }

        public bool IsError
        {
            get { return mIsError; }
        }

        /// <summary>
        /// IsExist and IsError return the protected mIsExist and mIsError as they stand, so only a
        /// derived class, typically here, can change what they report.
        /// </summary>
        public abstract void Parse(string[] arguments);

        private bool mIsOptional;

        private string mName;

        protected bool mIsExist;

        protected bool mIsError;
    }
}
