// Stand-in for the AdMob plug-in (GoogleMobileAds.Api). There is no ad network here: a load gives a
// blank ad at once, and Show only marks it shown.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd
    {
        private bool _loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public bool Shown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            Shown = true;
        }
    }
}
