using System.Linq;
using UnityEngine.UI;
using Xunit;

// the player drags a piece of the 3x3 board, the empty place in the last corner
public class PuzzleTests : SceneTest
{
    public PuzzleTests()
    {
        // Awake and Start must run before any drag, to set up the level manager.
        scene.Start();
    }

    // the pieces in sibling order, row by row
    string Board()
    {
        return string.Join(" ", Enumerable.Range(0, 9).Select(i => scene.board.GetChild(i).GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void APieceNextToTheEmptyPlaceMovesIntoIt()
    {
        scene.Drag(7);

        // Place 7 is beside the empty place 8, so their sprites swap; the objects keep their
        // names.
        Assert.Equal("piece0 piece1 piece2 piece3 piece4 piece5 piece6 empty piece7", Board());
        Assert.Equal("8", scene.board.GetChild(8).gameObject.name);
        Assert.Equal("7", scene.board.GetChild(7).gameObject.name);
        Assert.True(scene.levelManager.clickAudio.isPlaying);
    }

    [Fact]
    public void PiecesNotNextToTheEmptyPlaceStay()
    {
        scene.Drag(7);
        scene.Drag(6);
        string board = Board();
        Assert.Equal("piece0 piece1 piece2 piece3 piece4 piece5 empty piece6 piece7", board);

        scene.Drag(4);      //one row up, one column over
        scene.Drag(5);      //the end of the row above: no wrapping
        Assert.Equal(board, Board());
    }

    [Fact]
    public void NothingMovesOrClicksWhileASwapIsUnderWay()
    {
        // This flag is static; SceneTest resets it before every test.
        LevelManagerScript.isSwaping = true;
        scene.Drag(7);

        Assert.Equal("piece0 piece1 piece2 piece3 piece4 piece5 piece6 piece7 empty", Board());
        // A blocked move plays no click either.
        Assert.False(scene.levelManager.clickAudio.isPlaying);
    }
}
