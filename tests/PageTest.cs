using System;
using System.IO;
using UnityEngine;
using Xunit;
using ZallaDexLogin;

// The pages share static state (singletons, the server stand-in), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new player, an empty server and the example's scene, with the log captured.
/// </summary>
public abstract class PageTest {
    protected readonly StringWriter log = new StringWriter();
    protected readonly Scene scene;

    protected PageTest() {
        Console.SetOut(log);
        MjSave.instance = new MjSave();
        GameServer.Missions.Clear();
        GameServer.missionQuery(0, GameServer.EmptyCallback);
        GameServer.ItemList = new ItemTable();
        GameServer.Stats.Clear();
        scene = new Scene();
    }

    protected string NoticeText() {
        GameObject notice = scene.Find("Notice");
        return notice == null ? null : notice.GetComponent<TextEffect>().m_Label.text;
    }
}
