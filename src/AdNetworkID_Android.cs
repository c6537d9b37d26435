/****************** The publisher's ad network ids on Android ******************/
public class AdNetworkID_Android {
    // The publisher's own Heyzap id goes here; empty until it is filled in.
    public const string HEYZAP_PUBLISHER_ID = "";
}
