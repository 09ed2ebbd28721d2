/*
 * Loads one comma-separated level table from Resources and arranges it into a three-tier hierarchy
 * of packs, chapters and levels. GetLevelDataList parses the rows. Init sorts each tier by
 * SubjectId and links children to parents through ParentSubjectId, and the Get methods walk that
 * tree upward from a level to its chapter and pack. Init must run before any list or lookup is
 * used, since the public lists are null until then.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class GameDataController {
    /// <summary>
    /// Staging lists for the pack and chapter rows that Init collects before wrapping them.
    /// </summary>
    private List<LevelData> PackDataList = new List<LevelData>();
    private List<LevelData> ChapterDataList = new List<LevelData>();

    public GameDataController()
    {
    }

    internal List<Pack> PackList { get; private set; }
    internal List<Chapter> ChapterList { get; private set; }
    internal List<LevelData> LevelList { get; private set; }

    private List<LevelData> GetLevelDataList(string path)
    {
        List<LevelData> dataList = new List<LevelData>();
       // The path is a Resources path without extension. The file's first line is skipped as a
       // header, and blank lines are ignored.
       string text= Resources.Load<TextAsset>(path).text;
        var lines = text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (!string.IsNullOrEmpty(lines[i].Trim()))
            {
                // Each row needs nine columns, in order: degree, subject id, parent id, name,
                // description, background id, rewards, color and tone. A blank tone becomes 0.
                var parameters = lines[i].Split(',');
                LevelData data = new LevelData
                {
                    Degree = (LevelDataDegreeType) int.Parse(parameters[0]),
                    SubjectId = int.Parse(parameters[1]),
                    ParentSubjectId = int.Parse(parameters[2]),
                    Name = parameters[3],
                    Describtion = parameters[4],
                    BgResourcesId = parameters[5],
                    RewardItemList = GetRewardItems(parameters[6]),
                    Color = parameters[7],
                    Tone = int.Parse(string.IsNullOrEmpty(parameters[8].Trim())?"0":parameters[8].Trim())
                };
                dataList.Add(data);
            }
        }
        return dataList;
    }

    internal void Init(string path)
    {
        PackList = new List<Pack>();
        ChapterList = new List<Chapter>();
        LevelList = new List<LevelData>();

        List<LevelData> LevelDataList = GetLevelDataList(path);
        if (LevelDataList != null && LevelDataList.Count > 0)
        {
            for (int i = 0; i < LevelDataList.Count; i++)
            {
                // Rows with any other degree value are dropped.
                switch (LevelDataList[i].Degree)
                {
                    case LevelDataDegreeType.Pack:
                        PackDataList.Add(LevelDataList[i]);
                        break;
                    case LevelDataDegreeType.Chapter:
                        ChapterDataList.Add(LevelDataList[i]);
                        break;
                    case LevelDataDegreeType.Level:
                        LevelList.Add(LevelDataList[i]);
                        break;
                    default:
                        break;
                }
            }
        }
        // Sorting by SubjectId here fixes the order of chapters and levels in every list built
        // below.
        PackDataList.Sort((x, y) => x.SubjectId.CompareTo(y.SubjectId));
        ChapterDataList.Sort((x, y) => x.SubjectId.CompareTo(y.SubjectId));
        LevelList.Sort((x, y) => x.SubjectId.CompareTo(y.SubjectId));
        for (int i = 0; i < ChapterDataList.Count; i++)
        {
            Chapter tempChapter = new Chapter();
            tempChapter.ChapterInfo = ChapterDataList[i];
            // A chapter's levels are those whose ParentSubjectId equals its SubjectId. MinLevel
            // and MaxLevel are the first and last after sorting, so every chapter needs at least
            // one level or the index throws.
            tempChapter.LevelDataList=GetLevelListByChapterId(ChapterDataList[i].SubjectId);
            tempChapter.LevelDataList.Sort((x, y) => x.SubjectId.CompareTo(y.SubjectId));
            tempChapter.MaxLevel = tempChapter.LevelDataList[tempChapter.LevelDataList.Count - 1];
            tempChapter.MinLevel = tempChapter.LevelDataList[0];
            ChapterList.Add(tempChapter);
        }
        for (int i = 0; i < PackDataList.Count; i++)
        {
            Pack tempPack = new Pack();
            tempPack.PackInfo = PackDataList[i];
            // Chapters keep the sorted order of ChapterList.
            tempPack.ChapterDataList=GetChapterListByPackId(PackDataList[i].SubjectId, ChapterList);
            PackList.Add(tempPack);
        }
    }

    internal LevelData GetLevel(int currentLevelId)
    {
        // Level ids are offset, so level 5 is the row with SubjectId 300005; returns null when no
        // row matches.
        return LevelList.Find(t => t.SubjectId == 300000 + currentLevelId);
    }
    internal Chapter GetChapter(LevelData currentLevel)
    {
        // Walks up one tier by matching the level's ParentSubjectId to a chapter's SubjectId;
        // returns null when none matches.
        return ChapterList.Find(t => t.ChapterInfo.SubjectId == currentLevel.ParentSubjectId);
    }
    internal Pack GetPack(Chapter currentChapter)
    {
        return PackList.Find(t => t.PackInfo.SubjectId == currentChapter.ChapterInfo.ParentSubjectId);
    }

    private List<LevelData> GetLevelListByChapterId(int subjectId)
    {
        List<LevelData> tempLevelDataList = new List<LevelData>();
        for (int i = 0; i < LevelList.Count; i++)
        {
            if (LevelList[i].ParentSubjectId.Equals(subjectId))
            {
                tempLevelDataList.Add(LevelList[i]);
            }
        }
        return tempLevelDataList;
    }

    private List<Chapter> GetChapterListByPackId(int subjectId, List<Chapter> chapterList)
    {
        List<Chapter> tempChapterList = new List<Chapter>();
        for (int i = 0; i < chapterList.Count; i++)
        {
            if (chapterList[i].ChapterInfo.ParentSubjectId.Equals(subjectId))
            {
                tempChapterList.Add(chapterList[i]);
            }
        }
        return tempChapterList;
    }

    /// <summary>
    /// Parses entries like 1#5|2#10 into two items (ids 1 and 2, counts 5 and 10). Entries without
    /// # are skipped, so an empty field gives an empty list.
    /// </summary>
    private List<RewardItem> GetRewardItems(string RewardItemString)
    {
        List<RewardItem> tempRewardItemList = new List<RewardItem>();
        string[] tempRewardItemList_Strings = RewardItemString.Split('|');
        for (int i = 0; i < tempRewardItemList_Strings.Length; i++)
        {
            if (tempRewardItemList_Strings[i].Contains("#"))
            {
                string[] itemStrings = tempRewardItemList_Strings[i].Split('#');
                RewardItem tempRewardItem = new RewardItem
                {
                    ItemId = int.Parse(itemStrings[0]),
                    Count = int.Parse(itemStrings[1])
                };
                tempRewardItemList.Add(tempRewardItem);
            }
        }
        return tempRewardItemList;
    }
}
