namespace Ralmeno.Matrix
{
    /// <summary>
    /// Pairs two long bounds, min and max, as public fields with no checks.
    /// </summary>
    public class Scope
    {
        public long min;
        public long max;
    }

}
