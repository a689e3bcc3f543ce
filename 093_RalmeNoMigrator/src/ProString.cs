using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    /// <summary>
    /// One mapping entry: the Exchange name, the target field and, when needed, the target type.
    /// </summary>
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ProString
    {
        public string targetField;//I will set target field in PropertyMapper.cs
        public string name;//I will set exchange Name in PropertyMapper.cs
        public string targetType; //sometime , it neads target type
    }
}
