using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StoryAndTitleTests
{
    [Fact]
    public void StoryTypesEachDialogueAndJAfterTheLastLoadsTheTitle()
    {
        Game.Start();
        Assert.Equal(new[] { 1 }, Loaded);
        Assert.Equal("Cutscene", Music);
        Assert.Null(GameObject.Find("PanelCanvas"));
        var text = Get<Text>("TextBox");
        var dialogues = Field<CutScene[]>(Object.FindObjectOfType<CutSceneManager>(), "cutScenes");

        Run("wait 0.1", "J");
        Assert.Equal(dialogues[0].currentDialogue.Substring(0, 7), text.text);
        Assert.NotNull(GameObject.Find("Picture"));
        Assert.Null(GameObject.Find("JPrompt"));

        Run("wait 3");
        Assert.Equal(dialogues[0].currentDialogue, text.text);
        Assert.Equal(-150, text.transform.localPosition.y);
        Assert.NotNull(GameObject.Find("JPrompt"));

        Run("J", "wait 3");
        Assert.Equal(dialogues[1].currentDialogue, text.text);
        Assert.Null(GameObject.Find("Picture"));
        Assert.Equal(0, text.transform.localPosition.y);

        Run("J", "wait 3", "J");
        Assert.Equal(new[] { 2 }, Loaded);
    }

    [Fact]
    public void TitleShowsPanelBackgroundsJLoadsRouteSelectionAndEscapeQuits()
    {
        Game.Start();
        Run("wait 3", "J", "wait 3", "J", "wait 3", "J");
        Assert.Equal(new[] { 2 }, Loaded);
        Assert.NotNull(GameObject.Find("PanelCanvas"));
        Assert.Null(GameObject.Find("LeftPanelUI"));

        Run("Escape");
        Assert.True(Engine.quit);

        Engine.quit = false;
        Run("J");
        Assert.Equal(new[] { 3 }, Loaded);
    }
}
