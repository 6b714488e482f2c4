// Stand-in for the ad service, which is not rebuilt: it keeps whether a banner shows, and a rewarded
// video, while one is available, is reported as watched to the end.
public enum BannerPosition
{
    TOP,
    BOTTOM
}

public class Advertisements
{
    public static readonly Advertisements Instance = new Advertisements();
    public bool videoAvailable = true, bannerShown;

    public bool IsRewardVideoAvailable() => videoAvailable;
    public void ShowBanner(BannerPosition _position) => bannerShown = true;
    public void HideBanner() => bannerShown = false;
    public void ShowRewardedVideo(System.Action<bool> _completeMethod) => _completeMethod(videoAvailable);
}
