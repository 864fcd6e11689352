/*
 * Table loading runs as coroutines on StartCoroutineManager.inst, so that component's Awake must
 * have run first. Each BeginLoad starts Load over its stage's table types, and Load reads
 * DataInstance<T>.Instance for one table per frame, then sets the stage's GameManager flag once
 * every table is done. The Collect methods only log table names.
 */
using System;
using System.Collections;
using Shark;
using UnityEngine;

// loads the tables in the start's stages, a table a frame
public class ResourceManager
{
    static readonly Type[] s_PreGameTxt1 = { typeof(Tab_StrDictionary), typeof(Tab_UIInfo) };
    static readonly Type[] s_PreGameTxt2 = { typeof(Tab_fwqlist), typeof(Tab_gonggao), typeof(Tab_Sounds) };
    static readonly Type[] s_PreGameTxt3 = { typeof(Tab_SceneClass), typeof(Tab_StrLoading), typeof(Tab_WorldBoss), typeof(Tab_CopySceneLimit), typeof(Tab_RankBase) };

    public static void CollectDataTypeStage1()
    {
        foreach (var table in s_PreGameTxt1)
        {
            LogModule.DebugLog("ResourceManager: stage 1 table " + table.Name);
        }
    }

    public static void CollectDataTypeStage2()
    {
        foreach (var table in s_PreGameTxt3)
        {
            LogModule.DebugLog("ResourceManager: stage 2 table " + table.Name);
        }
    }

    public static void RegisterHanderForNoData()
    {
        LogModule.DebugLog("ResourceManager: missing rows are logged");
    }

    public static void BeginLoadPreGameTxt1()
    {
        StartCoroutineManager.inst.StartCoroutine(Load("PreGameTxt1", s_PreGameTxt1, () => GameManager.IsPreGameTxt1Finish = true));
    }

    public static void BeginLoadPreGameTxt2()
    {
        StartCoroutineManager.inst.StartCoroutine(Load("PreGameTxt2", s_PreGameTxt2, () => GameManager.IsPreGameTxt2Finish = true));
    }

    // the game's tables, read once before the first scene
    public static void BeginLoadPreGameTxt3()
    {
        // Once the tables are read, later calls return without loading again.
        if (GameManager.IsFinishReadTables)
        {
            return;
        }
        StartCoroutineManager.inst.StartCoroutine(Load("PreGameTxt3", s_PreGameTxt3, () => GameManager.IsFinishReadTables = true));
    }

    static IEnumerator Load(string stage, Type[] tables, Action onFinish)
    {
        foreach (var table in tables)
        {
            // The static Instance property is read through reflection because the table type is
            // known only at run time; the returned value is discarded.
            typeof(DataInstance<>).MakeGenericType(table).GetProperty("Instance").GetValue(null);
            Debug.Log(string.Format("### {0}: {1} loaded", stage, table.Name));
            // Yielding after each table spreads the loading over frames.
            yield return null;
        }
        onFinish();
    }
}
