namespace NorlaVex
{
    /// <summary>
    /// The QuickPlace job configuration the worker and its report keep; no member of it is used.
    /// </summary>
    class QuickPlaceConfig
    {
    }
}
