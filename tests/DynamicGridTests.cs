/*
 * Tests a grid that reads a game list from a local stub file and builds one button tile per entry
 * from the itemGo template. Grid sets up the template with a Button and an Image. Frames are then
 * stepped so the download can finish and the tiles be built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DynamicGridTests : Level
{
    static GameObject Grid(string url)
    {
        GameObject tile = new GameObject("tile");
        tile.AddComponent<Button>();
        tile.AddComponent<Image>();
        GameObject grid = new GameObject("grid");
        grid.AddComponent<GridLayoutGroup>();
        DynamicGrid script = grid.AddComponent<DynamicGrid>();
        script.itemGo = tile;
        script.url = url;
        return grid;
    }

    [Fact]
    public void GridMakesATilePerGameWithItsImageAndLink()
    {
        GameObject grid = Grid("stubs/configMoreGame.txt");
        // Three frames give the download time to finish before the tiles are counted.
        for (int i = 0; i < 3; i++) Engine.Step(0.1f);
        Assert.Equal(2, grid.transform.childCount);
        Rect first = grid.transform.GetChild(0).GetComponent<Image>().sprite.rect;
        Rect second = grid.transform.GetChild(1).GetComponent<Image>().sprite.rect;
        // Image sizes of 64x32 and 48x48 show that each tile got its own loaded picture.
        Assert.Equal((64f, 32f, 48f, 48f), (first.width, first.height, second.width, second.height));
        // Clicking the second tile logs a click with its link and index 1, then opens that link.
        string log = Log(() => grid.transform.GetChild(1).GetComponent<Button>().onClick.Invoke());
        Assert.Contains("CLIC https://example.com/sky-jump, 1", log);
        Assert.Contains("OpenURL https://example.com/sky-jump", log);
    }

    [Fact]
    public void FailedDownloadIsLoggedAndMakesNoTile()
    {
        // A missing file logs an error and builds no tiles.
        GameObject grid = Grid("stubs/missing.txt");
        string log = Log(() => { for (int i = 0; i < 3; i++) Engine.Step(0.1f); });
        Assert.Contains("WWW Error", log);
        Assert.Equal(0, grid.transform.childCount);
    }
}
