
namespace BelneRa.PublicFolder
{
    /// <summary>
    /// The values equal Windows locale IDs, so casting one to int suits CultureInfo.
    /// </summary>
    public enum LanguageType
    {
        English = 1033,
        Japanese = 1041
    }
}
