namespace AC.Protection.GlobalSetting.Utility
{
  /// <summary>
  /// The add-on's logger, held by Program and ConnectDB; the tool calls none of it.
  /// </summary>
  public class ACLogger
  {
  }
}
