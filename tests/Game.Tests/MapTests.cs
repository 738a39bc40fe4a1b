/*
 * Builds level map_1001 from the test data files and checks the resulting object tree. Config and
 * level data are first copied into a fresh persistentDataPath, then ConfigManager.LoadData runs,
 * and only then MapBuilder.Build.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void LevelFileBuildsTheMap()
    {
        Application.persistentDataPath = HostRun.TempFolder();
        CopyFolder(Path.Combine(AppContext.BaseDirectory, "Data", "config"), Path.Combine(Application.persistentDataPath, "config"));
        CopyFolder(Path.Combine(AppContext.BaseDirectory, "Data", "leveldata"), MapUpdate.configPath);
        ConfigManager.LoadData();

        MapBuilder.Instance.Build("map_1001");

        Transform l_root = MapBuilder.Instance.currentMapModel.transform;
        // The root carries the level's options; the expected width is 40.
        Assert.Equal(40, l_root.GetComponent<LevelOption>().mapWidth);
        // a group holding two hiding objects, placed as the file says
        Transform l_group = l_root.GetChild(0);
        Assert.Equal(2, l_group.childCount);
        Assert.Equal(new Vector3(2, 0, 3), l_group.GetChild(0).position);
        // The y rotation is compared to 3 decimal places, since Euler angles are floating results.
        Assert.Equal(90f, l_group.GetChild(0).eulerAngles.y, 3);
        Assert.Equal(1001002, l_group.GetChild(1).GetComponent<MSBaseObject>().myConf.hide_id);
    }

    /// <summary>
    /// Copies only the top-level files of p_from; File.Copy throws if a target exists, which the
    /// fresh temp folder avoids.
    /// </summary>
    private static void CopyFolder(string p_from, string p_to)
    {
        Directory.CreateDirectory(p_to);
        foreach (string l_file in Directory.GetFiles(p_from))
        {
            File.Copy(l_file, Path.Combine(p_to, Path.GetFileName(l_file)));
        }
    }
}
