// Stand-in for the ad services: each call prints its name and shows no ad.
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static readonly AdsManager Instance = new();
    static void Print([CallerMemberName] string member = "") => Console.WriteLine("ad: " + member);
    public void ShowBannerAtTop() => Print();
    public void HideBanner() => Print();
    public void ShowInterstitial() => Print();
    public void nativeaddLarge() => Print();
    public void Nativealargedestroy() => Print();
    public void newbackpress() => Print();
    public void newlevelquit() => Print();
}

namespace UnityEngine.Advertisements
{
    public class Advertisement { }
}
