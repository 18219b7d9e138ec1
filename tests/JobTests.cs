using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The real scripts on the example's scene and frames; one class, so the tests run one at a time.
public class JobTests
{
    [Fact]
    public void TitleButtonsLoadSelectAndManual()
    {
        Assert.Equal("SelectScene", Host.Press<TitleSceneManager>(m => m.OnClickButtom1()));
        Assert.Equal("ManualScene", Host.Press<TitleSceneManager>(m => m.OnClickButtom2()));
    }

    [Fact]
    public void ManualPagesLinkBackAndNext()
    {
        Assert.Equal("TitleScene", Host.Press<Manual_1>(m => m.OnClickButtomReturn()));
        Assert.Equal("ManualScene2", Host.Press<Manual_1>(m => m.OnClickButtomNext()));
        Assert.Equal("ManualScene", Host.Press<Manual_2>(m => m.OnClickButtomBack()));
        Assert.Equal("ManualScene3", Host.Press<Manual_2>(m => m.OnClickButtomNext()));
        Assert.Equal("ManualScene2", Host.Press<Manual_3>(m => m.OnClickButtomBack()));
    }

    [Fact]
    public void TimerAddsEachFrameTime()
    {
        var timer = Host.LoadLevel();
        for (int i = 0; i < 10; i++)
        {
            Host.Frame();
        }
        // Ten frames of 0.02 s sum to 0.2; the check uses 4 decimal places because float sums
        // drift.
        Assert.Equal(10 * Host.FrameTime, timer.timer, 4);
    }

    [Fact]
    public void PhasesAreOpenWindowsFromTheInspectorFields()
    {
        var timer = Host.LoadLevel();
        // Sets the timer directly without running frames. An empty string means no window is open,
        // as at t=10, between waiting and building.
        foreach (var (time, phases) in new[] { (0f, "waitingForBomb"), (10f, ""), (12f, "buildOK"), (15f, "buildOK"), (20f, "buildOK alertStart"),
            (25f, ""), (26f, "stabilityCheck"), (26.5f, ""), (27f, "levelComplete"), (27.5f, ""), (28f, "returnLevelSelect") })
        {
            timer.timer = time;
            Assert.Equal(phases, Host.Phases());
        }
        // Lowering secondsToBreak moves the build window earlier, so t=6 now reads buildOK.
        timer.secondsToBreak = 5;
        timer.timer = 6;
        Assert.Equal("buildOK", Host.Phases());
    }

    [Fact]
    public void TimeLeftCountsDownInGreenOnlyWhileBuilding()
    {
        Host.LoadLevel();
        var text = GameObject.Find("TimeLeft").GetComponent<Text>();
        Host.Frame();
        Assert.Equal(("TIME LEFT: 15 sec", Color.yellow), (text.text, text.color));
        // 12.1 + 12.9 = 25, the time at which the previous test finds the build window closed.
        Host.RunUntil(12.1f);
        Assert.Equal(("TIME LEFT: 12.9 sec", Color.green), (text.text, text.color));
        Host.RunUntil(26);
        Assert.Equal(("TIME LEFT: 0.0 sec", Color.yellow), (text.text, text.color));
    }

    [Fact]
    public void BombFlashesAndGrowsWhileWaitingThenHides()
    {
        Host.LoadLevel();
        var square = GameObject.Find("Square");
        var sprite = square.GetComponent<SpriteRenderer>();
        // The next 15 frames last 0.3 s. Over them the scale must grow by 0.15, and the colour
        // must flip two or three times.
        Host.RunUntil(1);
        float scale = square.transform.localScale.x;
        var colors = new List<Color>();
        for (int i = 0; i < 15; i++)
        {
            Host.Frame();
            colors.Add(sprite.color);
        }
        Assert.Equal(SquareManager.eOBJ_STATE.SCALE_UP, square.GetComponent<SquareManager>().state);
        Assert.Equal(scale + 0.15f, square.transform.localScale.x, 3);
        Assert.InRange(colors.Zip(colors.Skip(1), (a, b) => !a.Equals(b)).Count(c => c), 2, 3);
        // Distinct keeps colours in order of first appearance; sorting by g puts red (g 0) before
        // white (g 1) whichever came first.
        Assert.Equal(new[] { Color.red, Color.white }, colors.Distinct().OrderBy(c => c.g));
        Host.RunUntil(10.1f);
        Assert.Equal(SquareManager.eOBJ_STATE.BOMB, square.GetComponent<SquareManager>().state);
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void DragMovesBlockOnlyWhileBuildingAndRightClickTurnsIt()
    {
        Host.LoadLevel();
        var block = GameObject.Find("Block1").transform;
        Host.RunUntil(5);
        // At t=5 the drag leaves Block1 at the origin; at t=11 the same drag moves it by the
        // pointer's (1, 2).
        Host.Drag(new Vector3(0.25f, 0.25f, 0), new Vector3(1.25f, 2.25f, 0));
        Assert.Equal((0f, 0f), (block.position.x, block.position.y));
        Host.RunUntil(11);
        Host.Drag(new Vector3(0.25f, 0.25f, 0), new Vector3(1.25f, 2.25f, 0));
        Assert.Equal((1f, 2f), (block.position.x, block.position.y));
        // Quaternion.Euler wraps 360 to 0, so the fourth click reads 0 and the fifth reads 90
        // again.
        foreach (var angle in new[] { 90f, 180f, 270f, 0f, 90f })
        {
            Host.Click(1, block.position);
            Assert.Equal(angle, block.rotation.eulerAngles.z);
        }
    }

    [Fact]
    public void TouchSendsOnMouseDownToBlockUnderPointer()
    {
        Host.LoadLevel();
        Host.RunUntil(11);
        var block = GameObject.Find("Block2");
        // Touch leaves buttonsDown unset, so Host sends no OnMouseDown itself; the block still
        // follows the pointer's (1, 1) move to (4, 1).
        Host.Touch(new Vector3(3.5f, 0.5f, 0));
        Input.mousePosition = new Vector3(4.5f, 1.5f, 0);
        block.SendMessage("OnMouseDrag");
        Assert.Equal((4f, 1f), (block.transform.position.x, block.transform.position.y));
    }

    [Fact]
    public void StabilityWindowSimulatesEveryPartUnderGravity()
    {
        Host.LoadLevel();
        var bodies = GameObject.FindGameObjectsWithTag("BuildingPart").Select(b => b.GetComponent<Rigidbody2D>()).ToArray();
        Host.RunUntil(24.9f);
        // LoadLevel sets every body unsimulated with zero gravity; half a second later all must be
        // simulated at gravityScale 1.
        Assert.All(bodies, b => Assert.False(b.simulated || b.gravityScale == 1));
        Host.RunUntil(25.5f);
        Assert.All(bodies, b => Assert.True(b.simulated && b.gravityScale == 1));
    }

    [Fact]
    public void ScoreSumsNinetyLessEachAngle()
    {
        Host.LoadLevel();
        Host.RunUntil(11);
        // One right click turns Block1 to 90° and leaves Block2 at 0° before the score is read.
        Host.Click(1, GameObject.Find("Block1").transform.position);
        Host.RunUntil(27);
        Assert.Equal("90★/180★", GameObject.Find("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void PastLastPhaseFadesToSelectSceneOnce()
    {
        Host.LoadLevel();
        Host.RunUntil(27.5f);
        int before = SceneManager.loaded.Count;
        var alphas = new List<float>();
        // 60 frames cover 1.2 s: SelectScene must be recorded exactly once, alpha must reach 1,
        // and alpha must be back to 0 by the last frame.
        for (int i = 0; i < 60; i++)
        {
            Host.Frame();
            alphas.Add(GUI.color.a);
        }
        Assert.Equal(new[] { "SelectScene" }, SceneManager.loaded.Skip(before));
        Assert.Equal((1f, 0f), (alphas.Max(), alphas.Last()));
    }

    [Fact]
    public void SoundSwitchesClipsByPhase()
    {
        Host.LoadLevel();
        // Each string lists the scene's AudioSource first and the added one second, with "-" for
        // one that is not playing.
        foreach (var (time, sounds) in new[] { (0.1f, "waiting_for_bomb, -"), (12f, "bomb, -"), (16f, "bomb, alert"), (25.5f, "bomb, -"), (27f, "bomb, end") })
        {
            Host.RunUntil(time);
            Assert.Equal(sounds, Host.Sounds());
        }
    }
}
