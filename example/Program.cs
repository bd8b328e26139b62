// The start: the scene, then what the editor and the player would do, printing what the scene holds.
// dotnet run --project example [-- bundle URL]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        string bundle = args.Length > 0 ? args[0] : new Uri(Path.Combine(AppContext.BaseDirectory, "bundle.json")).AbsoluteUri;
        GameScene scene = new GameScene(bundle);
        scene.Start();

        Console.WriteLine("== cross-promotion, button " + (scene.getBundle.crossPromoButton.activeSelf ? "on" : "off"));
        Print(scene.getBundle.buttonParent);

        scene.importer.ImportAnimalApp();
        Console.WriteLine("== menu of " + scene.assetsScript.importedSet.name);
        Print(scene.buttonParent);

        Console.WriteLine("== board");
        PrintBoard(scene.board);
        Console.WriteLine("== drag place 5, next to the empty place");
        scene.Drag(5);
        PrintBoard(scene.board);
        Console.WriteLine("== drag place 0, not next to it");
        scene.Drag(0);
        PrintBoard(scene.board);

        if (scene.getBundle.buttonParent.childCount > 0)
        {
            Transform promotion = scene.getBundle.buttonParent.GetChild(0);
            Console.WriteLine("== click promotion " + promotion.gameObject.name);
            promotion.GetComponent<Button>().onClick.Invoke();
        }
    }

    // each button: its name, the sprite of child 0, and its label if kept
    static void Print(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform icon = parent.GetChild(i).GetChild(0);
            Console.WriteLine(parent.GetChild(i).gameObject.name + ": " + icon.GetComponent<Image>().sprite?.name + (icon.childCount > 0 ? ", label" : ""));
        }
    }

    // the pieces in their places, row by row
    static void PrintBoard(Transform board)
    {
        for (int i = 0; i < board.childCount; i++)
        {
            Console.Write(board.GetChild(i).GetComponent<Image>().sprite.name.PadRight(8) + (i % 3 == 2 ? "\n" : ""));
        }
    }
}
