/*
 * Holds the level catalogue in three tiers. Degree tags each LevelData row as a pack, chapter or
 * level. A Chapter gathers level rows along with its lowest and highest, and a Pack gathers
 * chapters. A reward is an item number with a count.
 */
using System.Collections.Generic;

public enum LevelDataDegreeType
{
    Pack = 1,
    Chapter = 2,
    Level = 3,
}

public class LevelData
{
    public LevelDataDegreeType Degree;
    public int SubjectId;
    public int ParentSubjectId;
    public string Name;
    public string Describtion;
    public string BgResourcesId;
    public List<RewardItem> RewardItemList;
    public string Color;
    public int Tone;
}

public class Chapter
{
    public LevelData ChapterInfo;
    public List<LevelData> LevelDataList;
    public LevelData MinLevel;
    public LevelData MaxLevel;
}

public class Pack
{
    public LevelData PackInfo;
    public List<Chapter> ChapterDataList;
}

public class RewardItem
{
    public int ItemId;
    public int Count;
}
