namespace ElsaRio
{
    /// <summary>One point of a page's traffic line: the page, the time, the value and the value as shown.</summary>
    public class P_TLinePoint
    {
        public string Url;
        public string Time;
        public long Size;
        public string SizeText;
    }
}
