/*
 * Drives Example with Play lines and checks the returned state text or object fields, each test
 * starting from a freshly loaded GameScene. Pass reads the state without running a frame, picks a
 * direction from whether any poster is flipped, then walks with shift held until the player jumps
 * back along the corridor. The stage tests then count stage numbers across many such passes.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    Example game = new Example();

    // Makes a right or a wrong call: walks until the corridor loops.
    string Pass(bool rightCall)
    {
        // Walks right when "no poster flipped" matches rightCall, and left otherwise.
        string keys = game.Play("0").Contains("flipped []") == rightCall ? "right shift" : "left shift";
        for (int i = 0; ; i++)
        {
            float x = game.player.transform.position.x;
            string state = game.Play(keys);
            // A move of over 35 units in one frame means the scene looped the player; 900 frames
            // caps the walk.
            if (i > 900 || Math.Abs(game.player.transform.position.x - x) > 35)
            {
                return state;
            }
        }
    }

    [Fact]
    public void ArrowsMoveAndTurnThePlayer()
    {
        Assert.Contains("velocity 5 facing right", game.Play("right 2"));
        Assert.Contains("velocity -10 facing left", game.Play("left shift 2"));
        // Speed keeps the size of the velocity, 10, though the velocity is -10.
        Assert.Equal(10, game.player.GetComponent<Animator>().floats["Speed"]);
        Assert.Contains("velocity 0 facing left", game.Play("1"));
    }

    [Fact]
    public void CameraFollowsX()
    {
        game.Play("right 30");
        // The backreference needs the camera x to equal the player x to two decimals.
        Assert.Matches(@" x (\S+) .* camera \1 ", game.Play("1"));
        Assert.Equal(-10, game.camera.transform.position.z);
    }

    [Fact]
    public void CallsRaiseOrResetTheStage()
    {
        for (int i = 0; i < 20; i++)
        {
            for (int stage = 1; stage <= 9; stage++)
            {
                // Each right call raises the stage by one, from 1 to 9, with at most one poster
                // flipped.
                Assert.Matches($@"stage {stage} flipped \[\d?]", Pass(true));
            }
            Assert.Contains("stage 0 ", Pass(false));
        }
    }

    [Fact]
    public void StageNineLeadsToTheGoal()
    {
        // Passes until one returns the clear scene, giving up after 40.
        for (int i = 0; i < 40 && Pass(true) != "ClearScene"; i++)
        {
        }
        Assert.Equal("ClearScene", game.Play("0"));
    }

    [Fact]
    public void HelpPauses()
    {
        // The first help opens the panel and the player stays at x 0 with velocity 0; a second
        // help closes it and movement resumes.
        Assert.Matches("x 0.00 velocity 0 .* help True", game.Play("help right 5"));
        Assert.Matches("velocity 5 .* help False", game.Play("help right 2"));
    }

    [Fact]
    public void ClickPlaysAgain()
    {
        game.Load("ClearScene");
        Assert.Equal("ClearScene", game.Play("30"));
        // One click on the clear scene reloads the game at x 0 on stage 0.
        Assert.Matches("GameScene x 0.00 .* stage 0 ", game.Play("click"));
    }
}
