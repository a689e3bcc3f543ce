namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// How a backup pass ended: Ok, Fail, or Retry when the pass may be run again.
    /// </summary>
    public enum ExitState
    {
        Ok,
        Fail,
        Retry
    }

    /// <summary>
    /// The result of a backup pass; a new one has not succeeded yet.
    /// </summary>
    public class ExitCode
    {
        public static readonly ExitCode Ok = new ExitCode(ExitState.Ok);
        public static readonly ExitCode Fail = new ExitCode(ExitState.Fail);

        private readonly ExitState mState;

        public ExitCode() : this(ExitState.Fail)
        {
        }

        public ExitCode(ExitState state)
        {
            mState = state;
        }

        public ExitState State
        {
            get { return mState; }
        }

        public bool IsOk()
        {
            return mState == ExitState.Ok;
        }

        public int GetCode()
        {
            return (int)mState;
        }
    }
}
