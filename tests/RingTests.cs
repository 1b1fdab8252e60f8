using UnityEngine;
using Xunit;
using static Play;

public class RingTests
{
    [Fact]
    public void RingsCountDownInMissionFourAndCallTheirHandler()
    {
        New(3);
        int called = 0;
        for (int i = 0; i < 6; i++) Get<Checkpoint>("ring" + i).CheckpointActivated += () => called++;
        Do("touch Player teleport(Clone)", "touch Player HelliCopter", "click GameScene EnterHelli");
        Assert.Equal(4, GameScene.LevelNumber);
        for (int i = 0; i < 5; i++) Do($"touch HelliCopter ring{i}");
        Assert.Equal(1, GameManager.ringsLeft);
        Assert.Equal(new Vector3(0, 0, 500).ToString(), Find("teleport(Clone)").transform.position.ToString());
        Do("touch HelliCopter ring5");
        Assert.Equal(0, GameManager.ringsLeft);
        Assert.Equal(6, called);
        Assert.Equal(new Vector3(3000, 0, 500).ToString(), Find("teleport(Clone)").transform.position.ToString());

        New(0);
        GameManager.ringsLeft = 6;
        Find("HelliCheckPoints").SetActive(true);
        Do("touch Player ring0");
        Assert.Equal(6, GameManager.ringsLeft);
        Assert.False(GameScene.M4Support);
    }
}
