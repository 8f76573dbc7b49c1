namespace GooglePlayGames {
public class PluginVersion
{
    public const int VersionInt = 2321;

    public const string VersionString = "0.9.11";

    /// <summary>
    /// The minimum version code of the Google Play Services client that needs
    /// to be present on the device.
    /// </summary>
    public const long MinGmsCoreVersionCode = 6111000;
}

}
