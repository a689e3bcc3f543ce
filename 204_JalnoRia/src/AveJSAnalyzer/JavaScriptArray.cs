using System.Collections.Generic;

namespace AveJSAnalyzer
{
    /// <summary>A JSON array read by JavaScriptConvert.</summary>
    public class JavaScriptArray : List<object>
    {
    }
}
