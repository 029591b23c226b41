// Stand-in for AppMetrica's data types (YandexAppMetricaConfig, YandexAppMetricaRevenue, YandexAppMetricaUserProfile;
// global namespace), written for this project's build; not the maker's code.
// The game's IYandexAppMetrica interface (LevelManager_GO.cs, with ConfigUpdateHandler and
// YandexAppMetricaRequestDeviceIDError) names them; they are plain data and send nothing anywhere.
using System;
using System.Collections.Generic;

public struct YandexAppMetricaConfig
{
    public struct Coordinates
    {
    }
}

public class YandexAppMetricaRevenue
{
}

public class YandexAppMetricaUserProfile
{
}
