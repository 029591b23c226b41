// Stand-in for the Unity engine's iOS Device (UnityEngine.iOS.Device and DeviceGeneration), written for this
// project's build; not the maker's code. The machine is no iOS device: generation is Unknown unless the
// host sets it.
using System;

namespace UnityEngine.iOS
{
    // Older devices come first; iPad1Gen sits after the first iPhones and iPod touches.
    public enum DeviceGeneration
    {
        Unknown = 0,
        iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen,
        iPad1Gen,
        iPhone4, iPodTouch4Gen, iPad2Gen, iPhone4S, iPad3Gen, iPhone5, iPodTouch5Gen, iPadMini1Gen, iPad4Gen,
        iPhone5C, iPhone5S, iPadAir1, iPadMini2Gen, iPhone6, iPhone6Plus, iPadMini3Gen, iPadAir2,
        iPhone6S, iPhone6SPlus, iPadPro1Gen, iPadMini4Gen, iPhoneSE1Gen, iPadPro10Inch1Gen,
        iPhone7, iPhone7Plus, iPodTouch6Gen, iPad5Gen, iPadPro2Gen, iPadPro10Inch2Gen,
        iPhone8, iPhone8Plus, iPhoneX, iPhoneXS, iPhoneXSMax, iPhoneXR,
        iPhoneUnknown = 10001, iPadUnknown = 10002, iPodTouchUnknown = 10003
    }

    public static class Device
    {
        static DeviceGeneration current = DeviceGeneration.Unknown;

        static Device()
        {
            Host.OnReset += () =>
            {
                current = DeviceGeneration.Unknown;
                storeReviewRequests = 0;
            };
        }

        // Host-side: a test may set the generation to act as a given device.
        public static DeviceGeneration generation
        {
            get { return current; }
            set { current = value; }
        }

        // Host-side count of store review prompts; nothing in this stand-in asks for one, so it stays 0.
        public static int storeReviewRequests { get; private set; }
    }
}
