/*
 * Names item numbers, with two aliases: Gold shares 0 with Currency, and RemoveAdSign shares 100
 * with RemoveAds.
 */
namespace BrivaRix.Common.Enum
{
    //道具编号，与动态参数中道具列表的编号一致
    public enum ItemIDType
    {
        Currency = 0,
        Gold = Currency,
        prop1 = 1,
        prop2 = 2,
        prop3 = 3,
        prop4 = 4,
        prop7 = 7,
        prop8 = 8,
        RemoveAds = 100,
        RemoveAdSign = RemoveAds,
    }

    public enum LevelCompleteUIType
    {
        Normal,
    }
}
