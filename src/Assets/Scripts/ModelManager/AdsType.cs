/// <summary>
/// Three ad kinds with fixed integer values: Banner, Insert, Reward.
/// </summary>
public enum AdsType
{
    Banner = 0,
    Insert = 1,
    Reward = 2,
}
