namespace ElsaRio
{
    /// <summary>One point of a site's storage trend line: the time, its size and the size as shown.</summary>
    public class S_TLinePoint
    {
        public string Time;
        public long Size;
        public string SizeText;
    }
}
