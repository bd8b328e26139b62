// The start does Unity's part and no more: this builds in code what the game's scene would hold,
// and calls Awake and Start as Unity does. Sprites are blank, named placeholders.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameScene
{
    public LevelManagerScript levelManager;
    public Transform buttonParent;
    public AssetsScript assetsScript;
    public AssetImporter importer;
    public Transform board;
    public GetBundle getBundle;

    public GameScene(string bundleWebLocation)
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        // The click sound lives on the camera with the level manager; tests read
        // clickAudio.isPlaying to tell that a click or a move played it.
        levelManager = mainCamera.AddComponent<LevelManagerScript>();
        levelManager.clickAudio = mainCamera.AddComponent<AudioSource>();

        // the menu and the importer that the editor calls
        buttonParent = new GameObject("ButtonParent").AddComponent<RectTransform>();
        assetsScript = new GameObject("AssetsScript").AddComponent<AssetsScript>();
        importer = new GameObject("AssetImporter").AddComponent<AssetImporter>();
        // MenuTests expects every menu button's colour to be one of these three.
        importer.randomColors = new[] { new Color(1f, 0.6f, 0.6f), new Color(0.6f, 1f, 0.6f), new Color(0.6f, 0.6f, 1f) };
        // Child 0 of each menu button must carry the Image that takes the set's icon, as MenuTests
        // reads it there.
        importer.menuPrefab = ButtonPrefab("MenuButton");
        // Twelve pictures, so MenuTests can check that the label under the icon stays only after
        // the first ten.
        importer.animalSet = PictureSet("animal", 12);
        importer.flowerSet = PictureSet("flower", 3);

        // a 3x3 board, the empty place in the last corner
        board = new GameObject("Board").AddComponent<RectTransform>();
        for (int i = 0; i < 9; i++)
        {
            // The name is the place, 0 to 8, and it stays with the place: a move swaps sprites,
            // not objects, so PuzzleTests finds "7" and "8" where they were.
            GameObject piece = new GameObject(i.ToString());
            piece.AddComponent<Image>().sprite = new Sprite { name = i < 8 ? "piece" + i : "empty" };
            piece.AddComponent<DragScript>();
            piece.transform.SetParent(board);
        }
        levelManager.board = board;
        levelManager.columns = 3;
        // This must be the place whose sprite is "empty", the last of the nine.
        levelManager.emptyIndex = 8;

        // the cross-promotion
        getBundle = new GameObject("GetBundle").AddComponent<GetBundle>();
        // The tests pass null here; without a cached bundle the download then fails.
        getBundle.bundleWebLocation = bundleWebLocation;
        // Shown only when promotions load; the tests check activeSelf after a good or failed load.
        getBundle.crossPromoButton = new GameObject("CrossPromoButton");
        getBundle.buttonParent = new GameObject("CrossPromoParent").AddComponent<RectTransform>();
        getBundle.crossPrefab = ButtonPrefab("CrossPromoButton");
    }

    // an Image and a Button, child 0 an Image, and under that a label
    static GameObject ButtonPrefab(string name)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        GameObject icon = new GameObject("Icon");
        icon.AddComponent<Image>();
        icon.transform.SetParent(button.transform);
        // MenuTests expects this label removed from the first ten buttons and kept on the rest.
        new GameObject("NewImage").transform.SetParent(icon.transform);
        return button;
    }

    static Set PictureSet(string name, int count)
    {
        Set set = new Set { name = name, images = new Sprite[count], menuIcons = new Sprite[count] };
        for (int i = 0; i < count; i++)
        {
            set.images[i] = new Sprite { name = name + i };
            set.menuIcons[i] = new Sprite { name = name + "Icon" + i };
        }
        return set;
    }

    /// <summary>
    /// Every Awake runs before any Start, as in Unity, so a Start can rely on what another script
    /// set up in Awake.
    /// </summary>
    public void Start()
    {
        Component[] scripts = { levelManager, assetsScript, importer, getBundle };
        foreach (Component script in scripts)
        {
            script.SendMessage("Awake");
        }
        foreach (Component script in scripts)
        {
            script.SendMessage("Start");
        }
    }

    // the player drags the piece at this place, as the EventSystem hands it on
    public void Drag(int place)
    {
        DragScript piece = board.GetChild(place).GetComponent<DragScript>();
        // One event object serves the whole drag; it carries no pointer position, so a drag is
        // only begin, drag and end on one piece.
        PointerEventData data = new PointerEventData();
        piece.OnBeginDrag(data);
        piece.OnDrag(data);
        piece.OnEndDrag(data);
    }
}
