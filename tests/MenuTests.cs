/*
 * Checks that importing a picture set fills the menu with one button per picture, each named
 * Picture plus its index and showing that picture's menu icon on a color from randomColors. Also
 * checks that DeleteAll empties the menu so the next set's buttons stand alone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the importers that the editor calls
public class MenuTests : SceneTest
{
    [Fact]
    public void ImportFillsTheMenuWithOneButtonAPicture()
    {
        scene.importer.ImportAnimalApp();

        Set set = scene.importer.animalSet;
        // Twelve is the size of the animal set that GameScene builds.
        Assert.Equal(12, scene.buttonParent.childCount);
        for (int n = 0; n < 12; n++)
        {
            Transform button = scene.buttonParent.GetChild(n);
            Transform icon = button.GetChild(0);
            Assert.Equal("Picture" + n, button.gameObject.name);
            Assert.Same(set.menuIcons[n], icon.GetComponent<Image>().sprite);
            Assert.Contains(button.GetComponent<Image>().color, scene.importer.randomColors);
            Assert.Equal(Vector3.one, button.localScale);
            Assert.Equal(n < 10 ? 0 : 1, icon.childCount);      //the label is kept after the first 10
        }
        Assert.Same(set, scene.assetsScript.importedSet);
    }

    [Fact]
    public void DeleteAllClearsTheMenuForTheNextSet()
    {
        scene.importer.ImportAnimalApp();
        scene.importer.DeleteAll();
        Assert.Equal(0, scene.buttonParent.childCount);

        scene.importer.ImportFlowerApp();
        // The flower set has three pictures, so only its three icons should remain, in order.
        Assert.Equal(new[] { "flowerIcon0", "flowerIcon1", "flowerIcon2" },
            Enumerable.Range(0, scene.buttonParent.childCount).Select(i => scene.buttonParent.GetChild(i).GetChild(0).GetComponent<Image>().sprite.name));
    }
}
