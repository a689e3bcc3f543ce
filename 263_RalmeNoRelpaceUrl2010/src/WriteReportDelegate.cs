/*
 * Declares the three callback types that the form and the replacer classes share for reports and
 * progress.
 */
namespace RalmeNo.RelpaceUrl2010
{
	/// <summary>
	/// WriteReportDelegate 類別。
	/// </summary>
	internal delegate void WriteReportDelegate(string report);
    /// <summary>
    /// Takes a percentage and a status text.
    /// </summary>
    internal delegate void PercentProgressDelegate(int percentProgress, string status);
    internal delegate void WriteErrorReportDelegate(string errorReport);
}
