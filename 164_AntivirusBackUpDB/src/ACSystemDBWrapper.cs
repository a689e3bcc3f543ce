namespace AC.Protection.Wrapper
{
  /// <summary>
  /// The add-on's system database access, held by ConnectDB; the tool calls none of it.
  /// </summary>
  public class ACSystemDBWrapper
  {
  }
}
