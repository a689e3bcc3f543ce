namespace AC.Protection.Wrapper
{
  /// <summary>
  /// The add-on's licence access, held by ConnectDB for its pages; the tool calls none of it.
  /// </summary>
  public class LicenseWrapper
  {
  }
}
