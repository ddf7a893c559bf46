// Stand-in for the ad SDK, not the SDK: no ads are shown; each request prints what was asked.
using System;

public class Adunion4Unity
{
    public static readonly Adunion4Unity Instance = new Adunion4Unity();

    public void showBannerAd(int type) => Console.WriteLine("ad: banner " + type);
    public void showInterstitialAd(string place) => Console.WriteLine("ad: interstitial " + place);
    public void linkTo(string place) => Console.WriteLine("ad: link " + place);
    public void destroy() => Console.WriteLine("ad: destroy");
}
