// Stand-in for AppLovin MAX's MaxSdkBase data types (global namespace), written for this project's build; not the maker's code.
// Only the types the game's ad code receives: the SDK configuration handed to OnSdkInitializedEvent, the reward of a
// rewarded ad, and the banner positions CreateBanner takes.
using System;

public abstract class MaxSdkBase
{
    public class SdkConfiguration
    {
        public bool IsSuccessfullyInitialized;
        public string SdkKey;

        public override string ToString()
        {
            return "[SdkConfiguration: IsSuccessfullyInitialized = " + IsSuccessfullyInitialized + "]";
        }
    }

    public class Reward
    {
        public string Label;
        public int Amount;

        public override string ToString()
        {
            return "[Reward: " + Amount + " " + Label + "]";
        }
    }

    public enum BannerPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        Centered,
        CenterLeft,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
