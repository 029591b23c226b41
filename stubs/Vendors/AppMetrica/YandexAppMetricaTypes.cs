// Stand-in for AppMetrica's data types (YandexAppMetricaConfig, YandexAppMetricaRevenue, YandexAppMetricaUserProfile;
// global namespace), written for this project's build; not the maker's code.
// The game's IYandexAppMetrica interface (LevelManager_GO.cs, with ConfigUpdateHandler and
// YandexAppMetricaRequestDeviceIDError) names them; they are plain data and send nothing anywhere.
using System;
using System.Collections.Generic;

/// <summary>Activation settings. A struct: the game's interface uses YandexAppMetricaConfig? (nullable).</summary>
public struct YandexAppMetricaConfig
{
    /// <summary>A location (nullable in the game's SetLocation).</summary>
    public struct Coordinates
    {
        public double Latitude;
        public double Longitude;

        public Coordinates(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }

    public string ApiKey;
    public string AppVersion;
    public Coordinates? Location;
    public bool? LocationTracking;
    public bool? StatisticsSending;
    public bool? Logs;

    public YandexAppMetricaConfig(string apiKey)
    {
        ApiKey = apiKey;
        AppVersion = null;
        Location = null;
        LocationTracking = null;
        StatisticsSending = null;
        Logs = null;
    }
}

/// <summary>A revenue report: price, currency, quantity and product.</summary>
public class YandexAppMetricaRevenue
{
    public decimal Price;
    public string Currency;
    public int? Quantity;
    public string ProductID;
    public string Payload;

    public YandexAppMetricaRevenue(decimal price, string currency)
    {
        Price = price;
        Currency = currency;
    }
}

/// <summary>A user profile report: named attribute values, kept in the order they were applied.</summary>
public class YandexAppMetricaUserProfile
{
    private readonly List<KeyValuePair<string, object>> updates = new List<KeyValuePair<string, object>>();

    public YandexAppMetricaUserProfile Apply(string attribute, object value)
    {
        updates.Add(new KeyValuePair<string, object>(attribute, value));
        return this;
    }

    public IList<KeyValuePair<string, object>> Updates
    {
        get { return updates.AsReadOnly(); }
    }
}
