using UnityEngine;
using System;

namespace AudienceNetwork.Utility
{
    /// <summary>
    /// Screen metrics for ad layout. Device* gives raw pixels and Width/Height the usable area.
    /// Convert maps device pixels to dp. Call Prepare before use.
    /// </summary>
    internal interface IAdUtilityBridge
    {
        /// <summary>
		/// The device's full width (raw pixel width).
		/// <summary>
		double DeviceWidth();

		/// <summary>
		/// The device's full height (raw pixel height).
		/// <summary>
		double DeviceHeight();

		/// <summary>
		/// The device's width that the app can use (adjusted pixel width).
		/// <summary>
		double Width();

		/// <summary>
		/// The device's height that the app can use (adjusted pixel height).
		/// <summary>
		double Height();

		/// <summary>
		/// Smallest unit of density that is regarded equivalent and
		///   return the corresponding adjusted pixel size (dp = density-independent pixels).
		/// <summary>
		double Convert(double deviceSize);

        /// <summary>
		/// Setup things before use.
		/// <summary>
        void Prepare();
    }
}
